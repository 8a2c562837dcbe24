using UnityEngine;

/// <summary>
/// Holds the obstacles (children tagged "Obstacle").
/// </summary>
public class Obstacles : MonoBehaviour {
	public static Obstacles i;

	void Awake(){
		i = this;
	}

	//장애물을 모두 숨긴다
	public void ResetObst(){
		foreach(Transform t in transform)
			t.gameObject.SetActive(false);
	}
}

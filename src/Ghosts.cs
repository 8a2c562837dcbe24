using UnityEngine;

/// <summary>
/// Holds the ghosts (its children).
/// </summary>
public class Ghosts : MonoBehaviour {
	public static Ghosts i;

	void Awake(){
		i = this;
	}

	//유령을 모두 숨긴다
	public void ResetGhosts(){
		foreach(Transform t in transform)
			t.gameObject.SetActive(false);
	}
}

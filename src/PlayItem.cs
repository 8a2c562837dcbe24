using UnityEngine;

/// <summary>
/// One road item (shield, booster, ...).
/// </summary>
public class PlayItem : MonoBehaviour {
	//도로 위 높이 떠 있게 치운다 (RotateItems는 높이 5 아래만 돌린다)
	public void Reset(){
		transform.position = new Vector3(0, 100, 0);
	}
}

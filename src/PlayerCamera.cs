using UnityEngine;

/// <summary>
/// The game camera; ResetCamera puts it back where it was at Awake.
/// </summary>
public class PlayerCamera : MonoBehaviour {
	public static PlayerCamera i;

	Vector3 startPos;
	Vector3 startAngles;

	void Awake(){
		i = this;
		startPos = transform.position;
		startAngles = transform.eulerAngles;
	}

	public void ResetCamera(){
		transform.position = startPos;
		transform.eulerAngles = startAngles;
	}
}

using UnityEngine;

/// <summary>
/// The chaser: its dark effect and whether it is catching the player.
/// </summary>
public class DeadSun : MonoBehaviour {
	public static DeadSun i;

	public bool darkEffect;
	public bool catching;

	void Awake(){
		i = this;
	}

	public void Prepare(){
		darkEffect = false;
		catching = false;
	}

	public void ResetDeadSun(){
		Prepare();
	}
}

// Small working replacement for iTween.Init: a warm-up with nothing to do.
using UnityEngine;

public class iTween {
	// iTween warms up its tweening on the target; nothing is tweened without a renderer
	public static void Init(GameObject target){
	}
}

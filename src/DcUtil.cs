using UnityEngine;

/// <summary>
/// Small helpers for showing, hiding and clearing objects.
/// </summary>
public static class DcUtil {
	public static void setActivePos(bool active, GameObject target){
		target.SetActive(active);
	}

	//자식을 모두 지운다 (먼저 떼어내서 childCount가 바로 줄어든다)
	public static void removeAllChild(GameObject parent){
		while(parent.transform.childCount > 0){
			Transform child = parent.transform.GetChild(0);
			child.parent = null;
			Object.Destroy(child.gameObject);
		}
	}
}

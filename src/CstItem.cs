/*
 * A selectable costume slot that sends clicks to a receiver only after unLock; the lock and cursor
 * sprites are shown or hidden through their alpha.
 */
using UnityEngine;

public class CstItem : MonoBehaviour {

	public GameObject eventReceiver;
	public UISprite imgLock;
	public UISprite imgCousor;

	private bool isEnabled;
	private int cstID;

	public bool IsEnabled {
		get {
			return isEnabled;
		}
		set {
			isEnabled = value;
		}
	}

	public int CstID {
		get {
			return cstID;
		}
		set {
			cstID = value;
		}
	}

	void OnClick(){
		if (isEnabled) {
			// The receiver must handle selectCostume, which gets this slot's ID as an int.
			eventReceiver.SendMessage ("selectCostume", cstID);
		}
	}

	public void unLock(){
		imgLock.alpha = 0;
		isEnabled = true;
	}

	public void setSelect(){
		imgCousor.alpha = 1;
	}
	public void setUnSelect(){
		imgCousor.alpha = 0;
	}
}

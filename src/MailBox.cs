/*
 * Shows the number of pending presents in a badge, refreshed on Start and on every enable; the
 * badge is hidden when the list is null or empty.
 */
using UnityEngine;

public class MailBox : MonoBehaviour {
	public UILabel count;
	public UISprite countRoot;

	// Use this for initialization
	void Start () {
		setCount ();
	}

	void OnEnable(){
		setCount ();
	}

	public void setCount(){
		if (DataManager.i.MbPresents == null) {
			countRoot.alpha = 0;
			return;		
		}
		count.text = DataManager.i.MbPresents.Count.ToString ();
		if (DataManager.i.MbPresents.Count == 0) {
			countRoot.alpha = 0;				
		}else{
			countRoot.alpha = 1;					
		}
	}
}

/*
 * Displays one leaderboard row: name, score, rank and a profile picture downloaded from a URL.
 * Start attaches the row to the scroll view on the object named RankPannel, which must exist.
 * requestToFriend disables the soul button before sending the user ID to the event receiver.
 */
using UnityEngine;
using System.Collections;

public class RankItem : MonoBehaviour {

	public UILabel userName;
	public UILabel userScore;
	public UILabel userRank;
	public UISprite userIconRank;
	public UITexture picture;
	public GameObject btnSoul;

	private GameObject eventReceiver;
	private string userID = "12345";

	public string UserID {
		get {
			return userID;
		}
		set {
			userID = value;
		}
	}
	public GameObject EventReceiver {
		get {
			return eventReceiver;
		}
		set {
			eventReceiver = value;
		}
	}

	// Use this for initialization
	void Start () {
		GameObject panel = GameObject.Find ("RankPannel");
		UIScrollView uiScrollView = panel.GetComponent<UIScrollView> ();
		gameObject.GetComponent<UIDragScrollView>().scrollView = uiScrollView;
	}
	
	public void setName(string name){
		userName.text = name;
	}

	/// <summary>
	/// Ranks 1 to 3 show an icon sprite named by the number, so rank 2 uses sprite 2. Higher ranks
	/// show text, and zero or below changes nothing.
	/// </summary>
	public void setRank(int rank){
		if (rank > 3) {
			userRank.alpha = 1;
			userIconRank.alpha = 0;
			userRank.text = rank.ToString();	
		}else if(rank > 0){
			userRank.alpha = 0;
			userIconRank.alpha = 1;
			userIconRank.spriteName = rank.ToString();		
		}
	}

	public void setScore(int score){
		userScore.text = score.ToString ();
	}

	public void setPicture(string url){
		if (url == null)
			return;

		if (url.CompareTo (string.Empty) == 0)
			return;
		
		StartCoroutine (setProfileTexture (url));
	}
	
	public IEnumerator setProfileTexture(string path)
	{
		WWW tLoad = new WWW(path);
		yield return tLoad;
		Texture2D tDynamicTx = new Texture2D(115, 115);
		tLoad.LoadImageIntoTexture(tDynamicTx);
		picture.mainTexture = (Texture) tDynamicTx;
	}

	public void requestToFriend(){
		// With the collider off the button takes no more clicks, and the grey colour marks it as
		// used.
		btnSoul.GetComponent<BoxCollider> ().enabled = false;
		btnSoul.GetComponent<UIButtonColor> ().defaultColor = new Color (0.39f, 0.39f, 0.39f);
		
		eventReceiver.SendMessage("requestToFriend", userID);
	}
}

/*
 * Shows one reward until its button is pressed. setReward fills the labels and sprites and keeps
 * the receiver, type and amount. receive then hands the amount to the receiver's receivedSoul, or
 * to MenuControl's receivedSoul when no receiver was given.
 */
using UnityEngine;

// 보상 팝업: showRewardPopup이 채우고, 버튼을 누르면 보상을 지급하고 닫힌다
public class PopupReward : MonoBehaviour {
	public enum RewardType {
		Reward_FBLogin_Soul
	}

	public UILabel title, valueText, buttonText;
	public UISprite icon, button;

	GameObject receiver;
	RewardType type;
	int value;

	public void setReward(GameObject _receiver, RewardType _type, int _value, string _title, string _iconSprite, string _valueText, string _buttonSprite, string _buttonText){
		receiver = _receiver;
		type = _type;
		value = _value;
		title.text = _title;
		icon.spriteName = _iconSprite;
		valueText.text = _valueText;
		button.spriteName = _buttonSprite;
		buttonText.text = _buttonText;
	}

	// 보상받기 버튼
	public void receive(){
		if(receiver != null)
			receiver.SendMessage("receivedSoul", value);
		else
			MenuControl.i.receivedSoul(value);
		// Only the Reward_FBLogin_Soul type sets and saves DataManager's RcvFBLoginCps flag.
		if(type == RewardType.Reward_FBLogin_Soul){
			DataManager.i.RcvFBLoginCps = true;
			DataManager.i.SaveRewardData();
		}
		gameObject.SetActive(false);
	}
}

/*
 * Drives the Game scene's menu. It switches between the four main panels, copies values from
 * DataManager and DataControl into labels, sprites and lock objects, and opens popups, the shop
 * and the mailbox. Start wires up the costume items, applies each kind of saved data and ends on
 * the title panel, so DataManager.i and DataControl.i must already be set by then. Labels change
 * only when an Apply method runs, as receivedSoul and selectCostume do; distance and score are the
 * exception, since Update rewrites them each frame during play.
 */
using UnityEngine;

// 게임 씬의 메뉴: 패널 전환, 재화/아이템/업그레이드/코스튬 표시, 팝업, 상점과 우편함
public class MenuControl : MonoBehaviour {
	public static MenuControl i;

	public GameObject titlePanel, playPanel, pausePanel, overPanel, popupPanel;
	public UILabel soulQty, bloodQty;
	public UISprite playItem1, playItem2, playItem3;
	public UISprite gaugeA, gaugeB, gaugeC, gaugeD;
	public UISlider soulGauge;
	public UILabel[] itemQty = new UILabel[6];
	public GameObject slot2Lock, slot3Lock;
	/// <summary>
	/// ApplyCharacterData never touches index 0.
	/// </summary>
	public GameObject[] characterLock = new GameObject[4];	// 0: 다래 (항상 열림)
	public UILabel upgradeLevel, upgradePrice;
	/// <summary>
	/// 20 = four characters × five costumes.
	/// </summary>
	public CstItem[] cstItems = new CstItem[20];	// character * 5 + costume
	public GameObject costumeBuyButton;
	public UILabel costumePrice;
	public GameObject askSoulPopup, askBloodPopup, sunPurchasePopup, missionPopup, pushPopup, bonusSoulEffect;
	public UILabel missionText, pushText;
	public PopupReward rewardPopup;
	public GameObject shopPrefab, mailBoxPrefab;
	public MailBox mailBox;	// 타이틀 패널의 우편함 배지
	public UILabel overScore;
	public UILabel distanceQty, scoreQty;	// 플레이 중 거리와 점수
	public int dieType;
	public bool noticeSeolShowed;

	/// <summary>
	/// Hold the most recently opened copies, which the close methods destroy.
	/// </summary>
	GameObject shop;
	GameObject mailBoxPanel;

	void Awake(){
		i = this;
	}

	void Start(){
		for(int k = 0; k < cstItems.Length; k++){
			// k % 5 gives each item its costume number within its character, so item 13 is
			// character 2, costume 3. Every item reports back to this object.
			cstItems[k].CstID = k % 5;
			cstItems[k].eventReceiver = gameObject;
		}
		DataControl.i.ApplyMissionTexts();
		CheckViewMission();
		ApplySoulData();
		ApplyItemData();
		ApplySlotData();
		ApplyCharacterData();
		ApplyUpgradeData(DataControl.i.selectedUpgrade);
		ApplyCostumeData();
		SetCostumePurchaseButton();
		ToTitlePanel();
	}

	void Update(){
		if(MainControl.i.playing){
			distanceQty.text = ((int)DataControl.i.distance).ToString();
			scoreQty.text = DataControl.i.Score().ToString();
		}
	}

	//Panels
	void ShowPanel(GameObject panel){
		// Exactly one of the four panels stays active; popups are left as they are.
		titlePanel.SetActive(panel == titlePanel);
		playPanel.SetActive(panel == playPanel);
		pausePanel.SetActive(panel == pausePanel);
		overPanel.SetActive(panel == overPanel);
	}

	public void ToTitlePanel(){
		ShowPanel(titlePanel);
	}

	public void ToPlayPanel(){
		ShowPanel(playPanel);
	}

	public void ToPausePanel(){
		ShowPanel(pausePanel);
	}

	public void ToOverPanel(){
		// CheckData runs before Score is read for the final label.
		DataControl.i.CheckData();
		overScore.text = DataControl.i.Score().ToString();
		ShowPanel(overPanel);
	}

	//Apply data
	public void ApplySoulData(){
		soulQty.text = DataManager.i.TotalSoul.ToString();
		bloodQty.text = DataManager.i.TotalBlood.ToString();
	}

	public void reFreshCoinsUI(){
		ApplySoulData();
	}

	public void ApplyItemData(){
		itemQty[0].text = DataManager.i.Item1.ToString();
		itemQty[1].text = DataManager.i.Item2.ToString();
		itemQty[2].text = DataManager.i.Item3.ToString();
		itemQty[3].text = DataManager.i.Item4.ToString();
		itemQty[4].text = DataManager.i.Item5.ToString();
		itemQty[5].text = DataManager.i.Item6.ToString();
	}

	public void ApplySlotData(){
		slot2Lock.SetActive(!DataManager.i.Slot2Unlock);
		slot3Lock.SetActive(!DataManager.i.Slot3Unlock);
	}

	public void ApplyCharacterData(){
		characterLock[1].SetActive(!DataManager.i.SomiUnlocked);
		characterLock[2].SetActive(!DataManager.i.KimUnlocked);
		characterLock[3].SetActive(!DataManager.i.SunUnlocked);
	}

	public void ApplyUpgradeData(int n){
		int[][] upgrades = {DataManager.i.Upgrade1, DataManager.i.Upgrade2, DataManager.i.Upgrade3, DataManager.i.Upgrade4,
			DataManager.i.Upgrade5, DataManager.i.Upgrade6, DataManager.i.Upgrade7};
		int[][] prices = {DataControl.i.upgrade1Price, DataControl.i.upgrade2Price, DataControl.i.upgrade3Price, DataControl.i.upgrade4Price,
			DataControl.i.upgrade5Price, DataControl.i.upgrade6Price, DataControl.i.upgrade7Price};
		// n is the 1-based upgrade number, and each character has its own level. The price list is
		// indexed by level, and levels of 5 or more show "MAX". For example, n = 3 with character
		// 1 at level 2 shows upgrade3Price[2].
		int level = upgrades[n - 1][DataControl.i.selectedCharacter];
		upgradeLevel.text = level.ToString();
		upgradePrice.text = level < 5 ? prices[n - 1][level].ToString() : "MAX";
	}

	public void ApplyCostumeData(){
		int c = DataControl.i.selectedCharacter;
		// Owned items are unlocked, but nothing is relocked here. Exactly one of the character's
		// five items is marked selected.
		for(int n = 0; n < 5; n++){
			CstItem item = cstItems[c * 5 + n];
			if(DataManager.i.CostumeOwned(c, n))
				item.unLock();
			if(n == DataControl.i.selectedCostume[c])
				item.setSelect();
			else
				item.setUnSelect();
		}
	}

	public void SetCostumePurchaseButton(){
		int c = DataControl.i.selectedCharacter;
		int n = DataControl.i.selectedLockedCostume[c];
		// Costume 0 never gets a buy button because it always counts as owned. If character 1 is
		// looking at unowned costume 2, the button shows costumePrice[1, 2].
		bool show = n > 0 && !DataManager.i.CostumeOwned(c, n);
		costumeBuyButton.SetActive(show);
		if(show)
			costumePrice.text = DataControl.i.costumePrice[c, n].ToString();
	}

	public void selectCostume(int id){
		Player.i.SelectCostume(id);
		ApplyCostumeData();
	}

	//Missions
	public void CheckViewMission(){
		DataControl.i.CheckStoryMission();
		DataManager.i.SaveMissionData();
	}

	public void PopUpMissionAchieved(int character, int mission){
		// character 0 to 3 picks the text list, and mission indexes into it.
		string[][] texts = {TextControl.i.daraeMission, TextControl.i.somiMission, TextControl.i.kimMission, TextControl.i.sunMission};
		missionText.text = texts[character][mission];
		missionPopup.SetActive(true);
	}

	//Popups
	public void AskSoulPopup(){
		askSoulPopup.SetActive(true);
	}

	public void AskBloodPopup(){
		askBloodPopup.SetActive(true);
	}

	public void SunPurchasePopup(){
		sunPurchasePopup.SetActive(true);
	}

	public void PopUpPushReward(int type, int value){
		// Type 0 means souls and any other value means blood, so (1, 300) shows "300 blood".
		pushText.text = value + (type == 0 ? " soul" : " blood");
		pushPopup.SetActive(true);
	}

	public void showRewardPopup(GameObject receiver, PopupReward.RewardType type, int rewardValue, string title, string iconSprite, string valueText, string buttonSprite, string buttonText){
		rewardPopup.setReward(receiver, type, rewardValue, title, iconSprite, valueText, buttonSprite, buttonText);
		rewardPopup.gameObject.SetActive(true);
	}

	public void receivedSoul(int rewardValue){
		// SaveSoulData writes locally and also uploads to cloud slot 0.
		DataManager.i.TotalSoul += rewardValue;
		DataManager.i.SaveSoulData();
		ApplySoulData();
	}

	public void ResetBonusSoulEffect(){
		bonusSoulEffect.SetActive(false);
	}

	//Shop, MailBox
	public void openShop(){
		// NGUITools.AddChild makes a copy of the prefab under this object. The receiver is set so
		// the shop's messages come back here.
		shop = NGUITools.AddChild(gameObject, shopPrefab);
		shop.GetComponent<ShopControl>().setReceiver(gameObject);
		shop.GetComponent<ShopControl>().setSoulStore();
	}

	public void closeShop(){
		Destroy(shop);
		// The title panel's mailbox badge is recounted once the panel is gone.
		mailBox.setCount();
	}

	public void openMailBox(){
		mailBoxPanel = NGUITools.AddChild(gameObject, mailBoxPrefab);
		mailBoxPanel.GetComponent<MailBoxControl>().setReceiver(gameObject);
	}

	public void closeMailBox(){
		Destroy(mailBoxPanel);
		mailBox.setCount();
	}
}

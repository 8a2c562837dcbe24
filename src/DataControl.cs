/*
 * Keeps the per-run score values and the lifetime mission counters for a Unity runner game, and
 * carries out shop purchases against the soul and blood balances held by DataManager. Start loads
 * saved options, counters and selections through ES2 and then refreshes the menu through
 * MenuControl. During play, Update runs the story-mission and achievement checks every frame.
 * CheckStoryMission turns the saved per-mission flags into per-chapter flags, and those chapter
 * flags gate which missions AchieveMenuMission and AchievePlayMission may award. Purchases deduct
 * currency, save through DataManager, then re-run the menu mission checks. ResetPlayData zeroes
 * the per-run values and saves the mission state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class DataControl : MonoBehaviour
{
	/// <summary>
	/// Static handle to the live instance, set in Awake; the static HandleNotification callback and
	/// the code below (for example i.catched) reach the instance through it.
	/// </summary>
	public static DataControl i;
	/// <summary>
	/// Per-run values; Start and ResetPlayData zero gainedSoul, tempSoul and distance. ObscuredInt
	/// converts implicitly to and from int, so the arithmetic in Score and the threshold
	/// comparisons read like plain int code.
	/// </summary>
	public ObscuredInt gainedSoul;
	public ObscuredInt tempSoul;
	public ObscuredInt distance;
	public ObscuredInt playScore;
	/// <summary>
	/// scorePlus grows in Update while the score-plus item is active, and ResetPlayData sets it
	/// back to 0; soulMultiply is set back to 1 there.
	/// </summary>
	public ObscuredInt scorePlus = 0;
	public ObscuredInt soulMultiply = 1;
	/// <summary>
	/// Row is the character index (0 to 3, as in selectedCharacter) and column is the costume slot
	/// chosen by selectedLockedCostume. Column 0 is never charged by PurchaseCostume. Columns 1 and
	/// 4 are paid in soul and columns 2 and 3 in blood, so row 2 column 1 costs 135000 soul and row
	/// 0 column 2 costs 200 blood.
	/// </summary>
	public int[,] costumePrice = new int[,]	{{0,75000,200,200,300000},
											{0,120000,250,200,300000},
											{0,135000,300,200,300000}, 
											{0,150000,350,200,300000}};
	/// <summary>
	/// Indexed by the same character number as selectedLockedCharacter: Somi (1) costs 75000, Kim
	/// (2) 100000 and Sun (3) 150000 soul. Entry 0 is not read by PurchaseCharacter.
	/// </summary>
	public int[] characterPrice = {0,75000,100000,150000};
	/// <summary>
	/// Character index 0 to 3. It picks the case in AchieveMenuMission and AchievePlayMission, the
	/// row of the Upgrade arrays in PurchaseUpgrade and the row of costumePrice. It is persisted by
	/// SaveSelectedCharacterData.
	/// </summary>
	public int selectedCharacter;
	/// <summary>
	/// Indexed by character; AchievePlayMission reads entry 3 for Sun's last mission. This class
	/// gives it no initializer, and LoadSelectedCharacterData replaces it wholesale when a saved
	/// copy exists.
	/// </summary>
	public int[] selectedCostume;
	public int selectedLockedCharacter;
	/// <summary>
	/// Indexed by selectedCharacter in PurchaseCostume; the stored value 1 to 4 is the costume slot
	/// to buy and also the column of costumePrice.
	/// </summary>
	public int[] selectedLockedCostume;
	/// <summary>
	/// Selects which of the seven upgrade tracks PurchaseUpgrade works on. Valid values are 1 to 7;
	/// any other value matches no case there.
	/// </summary>
	public int selectedUpgrade = 1;
	/// <summary>
	/// Each upgrade price table is indexed by the current level 0 to 4. Level 5 is the cap in
	/// PurchaseUpgrade, so five entries cover every step that can be bought. For example, level 3
	/// buys level 4 for 5000 soul.
	/// </summary>
	public int[] upgrade1Price = {500,1000,2500,5000,10000};
	public int[] upgrade2Price = {500,1000,2500,5000,10000};
	public int[] upgrade3Price = {500,1000,2500,5000,10000};
	public int[] upgrade4Price = {500,1000,2500,5000,10000};
	public int[] upgrade5Price = {500,1000,2500,5000,10000};
	public int[] upgrade6Price = {500,1000,2500,5000,10000};
	public int[] upgrade7Price = {500,1000,2500,5000,10000};
	/// <summary>
	/// Indexed by item type minus one in PurchaseItem, so type 1 costs 2000 soul and type 6 costs
	/// 5000.
	/// </summary>
	public int[] itemPrice = {2000,4000,3000,3000,4000,5000};
	public bool slot1Item;
	public bool slot2Item;
	public bool slot3Item;
	public readonly int n0 = 0;
	public readonly int n1 = 1;
	public readonly int n2 = 2;
	public readonly int n3 = 3;
	public readonly int n4 = 4;
	public readonly int n5 = 5;
	public readonly int n6 = 6;
	public readonly int n7 = 7;
	public readonly int n8 = 8;
	public readonly int n9 = 9;
	public readonly int n10 = 10;
	public readonly int n11 = 11;
	/// <summary>
	/// Mission text labels filled by ApplyMissionTexts: twelve chapter titles per character, 34
	/// mission lines for Darae and 36 for each of the others. These sizes must match the loop
	/// bounds there and in CheckStoryMission.
	/// </summary>
	public UILabel[] daraeTitle = new UILabel[12];
	public UILabel[] daraeMission = new UILabel[34];
	public UILabel[] somiTitle = new UILabel[12];
	public UILabel[] somiMission = new UILabel[36];
	public UILabel[] kimTitle = new UILabel[12];
	public UILabel[] kimMission = new UILabel[36];
	public UILabel[] sunTitle = new UILabel[12];
	public UILabel[] sunMission = new UILabel[36];
	public int[] missionPrice = {10000,10000,10000};
	/// <summary>
	/// Chapter-complete flags, twelve per character. CheckStoryMission sets them, and they gate
	/// missions in both Achieve methods and the Sun purchase. No code in this class clears them.
	/// </summary>
	public bool[] daraeM12 = new bool[12];
	public bool[] somiM12 = new bool[12];
	public bool[] kimM12 = new bool[12];
	public bool[] sunM12 = new bool[12];
	/// <summary>
	/// Check-mark sprites, one per mission. CheckStoryMission enables each one to mirror the saved
	/// mission flag with the same index.
	/// </summary>
	public UISprite[] daraeMCheck = new UISprite[34];
	public UISprite[] somiMCheck = new UISprite[36];
	public UISprite[] kimMCheck = new UISprite[36];
	public UISprite[] sunMCheck = new UISprite[36];

	/// <summary>
	/// Per-run counts zeroed by ResetPlayData. itemsEquipped is filled by CheckPlayItems; Darae
	/// mission 25 needs more than one equipped item and exactly two used.
	/// </summary>
	public int itemsEquipped;
	public int itemsUsed;
	/// <summary>
	/// Revives used this run. Missions and achievements test it at greater than 0, 1 and 2, so the
	/// first, second and third revive of a single run each count.
	/// </summary>
	public int usedBlood;
	/// <summary>
	/// Four slots indexed by character. CheckGoogleMissionOnStart reads these for the item_power
	/// achievement. They are saved and loaded, but ResetPlayData does not clear them.
	/// </summary>
	public int[] gUsedShield = new int[4];
	public int[] gUsedBoost = new int[4];
	public int[] gUsedMagnet = new int[4];
	public int[] gUsedSlow = new int[4];
	public int[] gUsedSoulPlus = new int[4];
	public int[] gUsedScorePlus = new int[4];
	/// <summary>
	/// Per-character lifetime counters that AchievePlayMission reads at the index of the
	/// character's own case. ResetPlayData does not clear them, so thresholds such as
	/// avoidedShutter[1] &gt; 1 can be reached across several runs; SaveMissionConditionData
	/// persists them.
	/// </summary>
	public int[] usedShield = new int[4];
	public int[] usedBoost = new int[4];
	public int[] usedMagnet = new int[4];
	public int[] usedSlow = new int[4];
	public int[] usedSoulPlus = new int[4];
	public int[] usedScorePlus = new int[4];
	public int[] avoidedShutter = new int[4];
	public int[] avoidedPot = new int[4];
	public int[] avoidedStove = new int[4];
	public int[] avoidedStatue = new int[4];
	public int[] avoidedRoot = new int[4];
	public int[] avoidedOrgan = new int[4];
	public int[] avoidedEasel = new int[4];
	public int[] avoidedDesk = new int[4];
	public int[] avoidedLight = new int[4];
	public int[] dieByShutter = new int[4];
	public int[] dieByEasel = new int[4];
	public int[] dieByDesk = new int[4];
	public int[] dieByPot = new int[4];
	public int[] dieByFall = new int[4];
	public int[] dieByStove = new int[4];
	public int[] dieByOrgan = new int[4];
	public int[] dieByLight = new int[4];
	/// <summary>
	/// Per-run pickup counts for the six item types, zeroed by ResetPlayData and tested by the
	/// Somi, Kim and Sun play missions.
	/// </summary>
	public int gainedItem1;
	public int gainedItem2;
	public int gainedItem3;
	public int gainedItem4;
	public int gainedItem5;
	public int gainedItem6;
	/// <summary>
	/// Per-run distance credited while four gauges are active. Missions compare it with
	/// strictly-greater tests, so a threshold of 500 needs at least 501.
	/// </summary>
	public int distanceWith4Gauges;
	/// <summary>
	/// catched above zero awards Somi's first mission, and gCatched above 9 (ten or more) awards an
	/// achievement. Both are saved lifetime values and are not cleared per run.
	/// </summary>
	public int catched;
	public int gCatched;
	public bool facedGhost;
	/// <summary>
	/// These option values are the defaults until LoadOptionData finds a saved value for each tag.
	/// </summary>
	public float tiltSensitivity = 0.5f;
	public bool bgmOn = true;
	public bool soundOn = true;
	public bool vibrationOn = true;
	public bool tutorialOn = true;
	public bool pushOn = true;

	void Awake()
	{
		// Awake runs before any Start, so Start and the callbacks can use i. A second instance
		// would overwrite the handle with itself.
		i = this;
	}

	// Use this for initialization
	void Start()
	{
		// Loading comes first so the saved selection, options and counters are in place before
		// MenuControl redraws. The per-run counters are then cleared, so the first run starts from
		// zero whatever values the scene holds.
		LoadData();
		MenuControl.i.ApplySoulData();
		MenuControl.i.ApplyItemData();
		MenuControl.i.ApplySlotData();
		gainedSoul = 0;
		tempSoul = 0;
		distance = 0;
		// Registers HandleNotification as the GameThrive callback for incoming push notifications.
		GameThrive.Init("YOUR_GAMETHRIVE_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
	}

	/// <summary>
	/// Static because it is passed as a callback; it reaches the instance through i. A null payload
	/// is ignored. If the payload has a "soul" key, the "blood" key is not read. The value is
	/// parsed with int.Parse, which throws a FormatException on non-integer text. Popup kind 0
	/// means soul and 1 means blood.
	/// </summary>
	private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
		if (additionalData != null) {
			if (additionalData.ContainsKey("soul")) {
				i.GetBonusSoul(int.Parse(additionalData["soul"].ToString()));
				MenuControl.i.PopUpPushReward(0,int.Parse(additionalData["soul"].ToString()));
			}
			else if (additionalData.ContainsKey("blood")) {
				i.GetBonusBlood(int.Parse(additionalData["blood"].ToString()));
				MenuControl.i.PopUpPushReward(1,int.Parse(additionalData["blood"].ToString()));
			}
		}
	}
	// Update is called once per frame
	void Update()
	{
		// Mission checks run every frame while MainControl.i.playing is true. AchievePlayMission
		// runs before CheckPlayGoogleMission, so the playScore it compares is the one last stored
		// by Score(), normally during the previous frame's achievement check.
		if(MainControl.i.playing){AchievePlayMission();
			CheckPlayGoogleMission();
		}
		// The score bonus accrues per frame, not per second. At 60 frames a second that adds 600 a
		// second, and it stops while Time.timeScale is 0.
		if(Player.i.usingScorePlus && Time.timeScale > 0)
			scorePlus += 10;
		else
			scorePlus = scorePlus;
	}

	public int Score()
	{
		// Example: distance 1200, gainedSoul 350 and scorePlus 500 give 120000 + 3500 + 500 =
		// 124000. The result is also stored in playScore, which the play missions read.
		playScore = distance * 100 + gainedSoul * 10 + scorePlus;
		return playScore;
	}
	
	public void CheckData()
	{
		// Each call adds the run's gainedSoul to the bank again. It must run exactly once per
		// finished run and before ResetPlayData zeroes gainedSoul; otherwise it adds twice or adds
		// nothing.
		DataManager.i.TotalSoul += gainedSoul;
		MenuControl.i.ApplySoulData();
		MenuControl.i.ApplyItemData();
		MenuControl.i.ApplySlotData();
		DataManager.i.SaveDataInLocal();
	}

	public void SelectUpgrade(int n)
	{
		// Plays the tap sound, records the track for PurchaseUpgrade and redraws that track's
		// level and price.
		SoundControl.i.bTap.Play();
		selectedUpgrade = n;
		MenuControl.i.ApplyUpgradeData(n);
	}

	public void PurchaseUpgrade()
	{
		// The seven cases differ only in which Upgrade array and price table they use, and each
		// array is indexed by selectedCharacter. A track already at level 5 returns at once,
		// skipping the refresh, saves and mission checks below.
		switch(selectedUpgrade){
		case 1:
			if(DataManager.i.Upgrade1[selectedCharacter] < 5)
			{
				// The current level is both the price index and the level to raise. For example,
				// Upgrade3 at 2 costs upgrade3Price[2] = 2500 and becomes 3. When the balance is
				// short, a popup is shown instead.
				if(DataManager.i.TotalSoul >= upgrade1Price[DataManager.i.Upgrade1[selectedCharacter]])
				{
					DataManager.i.TotalSoul -= upgrade1Price[DataManager.i.Upgrade1[selectedCharacter]];
					DataManager.i.Upgrade1[selectedCharacter]++;
				}
				else
					MenuControl.i.AskSoulPopup();
			}
			else
				return;
			break;
		case 2:
			if(DataManager.i.Upgrade2[selectedCharacter] < 5)
			{
				if(DataManager.i.TotalSoul >= upgrade2Price[DataManager.i.Upgrade2[selectedCharacter]])
				{
					DataManager.i.TotalSoul -= upgrade2Price[DataManager.i.Upgrade2[selectedCharacter]];
					DataManager.i.Upgrade2[selectedCharacter]++;
				}
				else
					MenuControl.i.AskSoulPopup();
			}
			else
				return;
			break;
		case 3:
			if(DataManager.i.Upgrade3[selectedCharacter] < 5)
			{
				if(DataManager.i.TotalSoul >= upgrade3Price[DataManager.i.Upgrade3[selectedCharacter]])
				{
					DataManager.i.TotalSoul -= upgrade3Price[DataManager.i.Upgrade3[selectedCharacter]];
					DataManager.i.Upgrade3[selectedCharacter]++;
				}
				else
					MenuControl.i.AskSoulPopup();
			}
			else
				return;
			break;
		case 4:
			if(DataManager.i.Upgrade4[selectedCharacter] < 5)
			{
				if(DataManager.i.TotalSoul >= upgrade4Price[DataManager.i.Upgrade4[selectedCharacter]])
				{
					DataManager.i.TotalSoul -= upgrade4Price[DataManager.i.Upgrade4[selectedCharacter]];
					DataManager.i.Upgrade4[selectedCharacter]++;
				}
				else
					MenuControl.i.AskSoulPopup();
			}
			else
				return;
			break;
		case 5:
			if(DataManager.i.Upgrade5[selectedCharacter] < 5)
			{
				if(DataManager.i.TotalSoul >= upgrade5Price[DataManager.i.Upgrade5[selectedCharacter]])
				{
					DataManager.i.TotalSoul -= upgrade5Price[DataManager.i.Upgrade5[selectedCharacter]];
					DataManager.i.Upgrade5[selectedCharacter]++;
				}
				else
					MenuControl.i.AskSoulPopup();
			}
			else
				return;
			break;
		case 6:
			if(DataManager.i.Upgrade6[selectedCharacter] < 5)
			{
				if(DataManager.i.TotalSoul >= upgrade6Price[DataManager.i.Upgrade6[selectedCharacter]])
				{
					DataManager.i.TotalSoul -= upgrade6Price[DataManager.i.Upgrade6[selectedCharacter]];
					DataManager.i.Upgrade6[selectedCharacter]++;
				}
				else
					MenuControl.i.AskSoulPopup();
			}
			else
				return;
			break;
		case 7:
			if(DataManager.i.Upgrade7[selectedCharacter] < 5)
			{
				if(DataManager.i.TotalSoul >= upgrade7Price[DataManager.i.Upgrade7[selectedCharacter]])
				{
					DataManager.i.TotalSoul -= upgrade7Price[DataManager.i.Upgrade7[selectedCharacter]];
					DataManager.i.Upgrade7[selectedCharacter]++;
				}
				else
					MenuControl.i.AskSoulPopup();
			}
			else
				return;
			break;
		}
		// Reached after a purchase and also after a short balance or a selectedUpgrade outside 1
		// to 7. In those cases the UI is redrawn and data saved with nothing changed.
		MenuControl.i.ApplyUpgradeData(selectedUpgrade);
		MenuControl.i.ApplySoulData();
		DataManager.i.SaveUpgradeData();
		DataManager.i.SaveSoulData();
		// Menu missions (upgrade-level goals) are awarded before CheckViewMission redraws the
		// mission view. CheckMenuGoogleMission then reports the basic_power and super_power
		// achievements.
		AchieveMenuMission();
		MenuControl.i.CheckViewMission();
		CheckMenuGoogleMission();
	}

	public void PurchaseItem(int type)
	{
		// Each item stack is capped at 10; at the cap nothing is bought and no popup appears. A
		// type outside 1 to 6 buys nothing but still reaches the refresh and saves. Unlike the
		// other purchases, this one does not call CheckMenuGoogleMission.
		if(type == 1)
		{
			if(DataManager.i.Item1 < 10)
			{
				if(DataManager.i.TotalSoul >= itemPrice[type - 1])
				{
					DataManager.i.Item1 += 1;
					DataManager.i.TotalSoul -= itemPrice[type - 1];
					SoundControl.i.itemBuy.Play();
				}
				else
					MenuControl.i.AskSoulPopup();
			}
		}
		if(type == 2)
		{
			if(DataManager.i.Item2 < 10)
			{
				if(DataManager.i.TotalSoul >= itemPrice[type - 1])
				{
					DataManager.i.Item2 += 1;
					DataManager.i.TotalSoul -= itemPrice[type - 1];
					SoundControl.i.itemBuy.Play();
				}
				else
					MenuControl.i.AskSoulPopup();
			}
		}
		if(type == 3)
		{
			if(DataManager.i.Item3 < 10)
			{
				if(DataManager.i.TotalSoul >= itemPrice[type - 1])
				{
					DataManager.i.Item3 += 1;
					DataManager.i.TotalSoul -= itemPrice[type - 1];
					SoundControl.i.itemBuy.Play();
				}
				else
					MenuControl.i.AskSoulPopup();
			}
		}
		if(type == 4)
		{
			if(DataManager.i.Item4 < 10)
			{
				if(DataManager.i.TotalSoul >= itemPrice[type - 1])
				{
					DataManager.i.Item4 += 1;
					DataManager.i.TotalSoul -= itemPrice[type - 1];
					SoundControl.i.itemBuy.Play();
				}
				else
					MenuControl.i.AskSoulPopup();
			}
		}
		if(type == 5)
		{
			if(DataManager.i.Item5 < 10)
			{
				if(DataManager.i.TotalSoul >= itemPrice[type - 1])
				{
					DataManager.i.Item5 += 1;
					DataManager.i.TotalSoul -= itemPrice[type - 1];
					SoundControl.i.itemBuy.Play();
				}
				else
					MenuControl.i.AskSoulPopup();
			}
		}
		if(type == 6)
		{
			if(DataManager.i.Item6 < 10)
			{
				if(DataManager.i.TotalSoul >= itemPrice[type - 1])
				{
					DataManager.i.Item6 += 1;
					DataManager.i.TotalSoul -= itemPrice[type - 1];
					SoundControl.i.itemBuy.Play();
				}
				else
					MenuControl.i.AskSoulPopup();
			}
		}
		MenuControl.i.ApplySoulData();
		MenuControl.i.ApplyItemData();
		DataManager.i.SaveItemData();
		DataManager.i.SaveSoulData();
		AchieveMenuMission();
		MenuControl.i.CheckViewMission();
	}

	public void CheckPlayItems()
	{
		// Counts item slots whose sprite is not "blank". The count is added to itemsEquipped
		// rather than assigned, so it should run once per run after ResetPlayData has zeroed the
		// counter.
		if(MenuControl.i.playItem1.spriteName != "blank")
			itemsEquipped += 1;
		if(MenuControl.i.playItem2.spriteName != "blank")
			itemsEquipped += 1;
		if(MenuControl.i.playItem3.spriteName != "blank")
			itemsEquipped += 1;
	}

	//Purchase Character
	public void PurchaseCharacter()
	{
		// The character number picks the price from characterPrice. A purchase is refused if that
		// character is already unlocked.
		if(i.selectedLockedCharacter == 1)//Somi
		{
			if(DataManager.i.TotalSoul >= characterPrice[1] && !DataManager.i.SomiUnlocked)
			{
				DataManager.i.TotalSoul -= characterPrice[1];
				DataManager.i.SomiUnlocked = true;
				// AchieveMenuMission runs before Player.i.SelectCharacter, so its switch uses
				// selectedCharacter as it stood before this purchase. Its trailing checks award
				// Darae mission 33 now that SomiUnlocked is true.
				MenuControl.i.ApplySoulData();
				MenuControl.i.ApplyCharacterData();
				AchieveMenuMission();
				MenuControl.i.CheckViewMission();

				Player.i.SelectCharacter(1);
				DataManager.i.SaveCharacterData();
				DataManager.i.SaveSoulData();
			}
			else
				MenuControl.i.AskSoulPopup();
		}
		if(i.selectedLockedCharacter == 2)//Kim
		{
			if(DataManager.i.TotalSoul >= characterPrice[2] && !DataManager.i.KimUnlocked)
			{
				DataManager.i.TotalSoul -= characterPrice[2];
				DataManager.i.KimUnlocked = true;
				MenuControl.i.ApplySoulData();
				MenuControl.i.ApplyCharacterData();
				AchieveMenuMission();
				MenuControl.i.CheckViewMission();

				Player.i.SelectCharacter(2);
				DataManager.i.SaveCharacterData();
				DataManager.i.SaveSoulData();
			}
			else
				MenuControl.i.AskSoulPopup();
		}
		if(i.selectedLockedCharacter == 3)//Sun
		{
			// Sun needs both other characters, Darae's and Somi's final chapter flags, and Kim
			// missions 33 and 34. Without all six, SunPurchasePopup is shown and no soul is spent.
			// daraeM12 and somiM12 reflect the last CheckStoryMission call, not flags set since
			// then.
			if(DataManager.i.SomiUnlocked && 
			   DataManager.i.KimUnlocked &&
			   i.daraeM12[11] &&
			   i.somiM12[11] &&
			   DataManager.i.KimM[33] &&
			   DataManager.i.KimM[34])
			{
				if(DataManager.i.TotalSoul >= characterPrice[3] && !DataManager.i.SunUnlocked)
				{
					DataManager.i.TotalSoul -= characterPrice[3];
					DataManager.i.SunUnlocked = true;
					MenuControl.i.ApplySoulData();
					MenuControl.i.ApplyCharacterData();
					AchieveMenuMission();
					MenuControl.i.CheckViewMission();
					
					Player.i.SelectCharacter(3);
					DataManager.i.SaveCharacterData();
					DataManager.i.SaveSoulData();
				}
				else
					MenuControl.i.AskSoulPopup();
			}
			else
				MenuControl.i.SunPurchasePopup();
		}
	}

	//Purchase Costume
	public void PurchaseCostume()
	{
		// The slot to buy is selectedLockedCostume[selectedCharacter], and the price is
		// costumePrice[selectedCharacter, slot]. Example: character 3 with slot 4 costs 300000
		// soul and sets SunCostume4.
		if(selectedLockedCostume[selectedCharacter] == 1)
		{
			if(DataManager.i.TotalSoul >= costumePrice[selectedCharacter,1])
			{
				DataManager.i.TotalSoul -= costumePrice[selectedCharacter,1];
				if(selectedCharacter == 0)
					DataManager.i.DaraeCostume1 = true;
				if(selectedCharacter == 1)
					DataManager.i.SomiCostume1 = true;
				if(selectedCharacter == 2)
					DataManager.i.KimCostume1 = true;
				if(selectedCharacter == 3)
					DataManager.i.SunCostume1 = true;

				// Ownership is recorded before the costume is worn, and then character and
				// currency data are saved.
				Player.i.SelectCostume(1);
				DataManager.i.SaveCharacterData();
				DataManager.i.SaveSoulData();
			}
			else
				MenuControl.i.AskSoulPopup();
		}
		if(selectedLockedCostume[selectedCharacter] == 2)
		{
			// Slots 2 and 3 are paid in blood, and a short balance opens the blood popup instead
			// of the soul one.
			if(DataManager.i.TotalBlood >= costumePrice[selectedCharacter,2])
			{
				DataManager.i.TotalBlood -= costumePrice[selectedCharacter,2];
				if(selectedCharacter == 0)
					DataManager.i.DaraeCostume2 = true;
				if(selectedCharacter == 1)
					DataManager.i.SomiCostume2 = true;
				if(selectedCharacter == 2)
					DataManager.i.KimCostume2 = true;
				if(selectedCharacter == 3)
					DataManager.i.SunCostume2 = true;
				
				Player.i.SelectCostume(2);
				DataManager.i.SaveCharacterData();
				// SaveSoulData is called after a blood purchase too; GetBonusBlood also relies on
				// it to persist TotalBlood.
				DataManager.i.SaveSoulData();
			}
			else
				MenuControl.i.AskBloodPopup();
		}
		if(selectedLockedCostume[selectedCharacter] == 3)
		{
			if(DataManager.i.TotalBlood >= costumePrice[selectedCharacter,3])
			{
				DataManager.i.TotalBlood -= costumePrice[selectedCharacter,3];
				if(selectedCharacter == 0)
					DataManager.i.DaraeCostume3 = true;
				if(selectedCharacter == 1)
					DataManager.i.SomiCostume3 = true;
				if(selectedCharacter == 2)
					DataManager.i.KimCostume3 = true;
				if(selectedCharacter == 3)
					DataManager.i.SunCostume3 = true;
				Player.i.SelectCostume(3);
				DataManager.i.SaveCharacterData();
				DataManager.i.SaveSoulData();
			}
			else
				MenuControl.i.AskBloodPopup();
		}
		if(selectedLockedCostume[selectedCharacter] == 4)
		{
			if(DataManager.i.TotalSoul >= costumePrice[selectedCharacter,4])
			{
				DataManager.i.TotalSoul -= costumePrice[selectedCharacter,4];
				if(selectedCharacter == 0)
					DataManager.i.DaraeCostume4 = true;
				if(selectedCharacter == 1)
					DataManager.i.SomiCostume4 = true;
				if(selectedCharacter == 2)
					DataManager.i.KimCostume4 = true;
				if(selectedCharacter == 3)
					DataManager.i.SunCostume4 = true;

				Player.i.SelectCostume(4);
				DataManager.i.SaveCharacterData();
				DataManager.i.SaveSoulData();
			}
			else
				MenuControl.i.AskSoulPopup();
		}
		// The costume view, buy button, balance and missions are refreshed whether or not a
		// purchase happened. CheckMenuGoogleMission then reports the first-costume achievements.
		MenuControl.i.ApplyCostumeData();
        MenuControl.i.SetCostumePurchaseButton();
		MenuControl.i.ApplySoulData();
		AchieveMenuMission();
		MenuControl.i.CheckViewMission();
		CheckMenuGoogleMission();
	}

	public void Purchased(int n)
	{
		// Credits a blood pack by index: 1 gives 5, 2 gives 50, 3 gives 150 and 4 gives 500. Any
		// other n adds nothing but still runs the refresh, save and trailing calls.
		switch(n)
		{
		case 1:
			DataManager.i.TotalBlood += 5;
			SoundControl.i.bonusSoul.Play();
		break;
		case 2:
			DataManager.i.TotalBlood += 50;
			SoundControl.i.bonusSoul.Play();
		break;
		case 3:
			DataManager.i.TotalBlood += 150;
			SoundControl.i.bonusSoul.Play();
		break;
		case 4:
			DataManager.i.TotalBlood += 500;
			SoundControl.i.bonusSoul.Play();
		break;
		}
		MenuControl.i.ApplySoulData();
		DataManager.i.SaveSoulData();
		
		// Registers this object as DataManager's GGcEventReceiver and sets ReceiveGGCSlot0Failed
		// before calling SaveGGCSlot0.
		DataManager.i.GGcEventReceiver = gameObject;
        DataManager.i.ReceiveGGCSlot0Failed = true;
        DataManager.i.SaveGGCSlot0();
	}

	public void GetBonusSoul(int n)
	{
		// n is added without checks, so a negative n lowers the balance. HandleNotification calls
		// this with the pushed amount.
		DataManager.i.TotalSoul += n;
		MenuControl.i.ApplySoulData();
		DataManager.i.SaveSoulData();
	}

	public void GetBonusBlood(int n)
	{
		// Same as GetBonusSoul but for blood; SaveSoulData persists this balance as well.
		DataManager.i.TotalBlood += n;
		MenuControl.i.ApplySoulData();
		DataManager.i.SaveSoulData();
	}

	public void CheckStoryMission()
	{
		// Darae has 34 missions: chapter 0 needs only mission 0, and each later chapter k needs
		// missions 3k-2 to 3k plus chapter k-1. For example, chapter 2 needs missions 4, 5 and 6.
		// The chapters are checked in ascending order, so one call can cascade through every
		// finished chapter.
		if(DataManager.i.DaraeM[0])
			daraeM12[0] = true;
		if(DataManager.i.DaraeM[1] && DataManager.i.DaraeM[2] && DataManager.i.DaraeM[3] && daraeM12[0])
			daraeM12[1] = true;
		if(DataManager.i.DaraeM[4] && DataManager.i.DaraeM[5] && DataManager.i.DaraeM[6] && daraeM12[1])
			daraeM12[2] = true;
		if(DataManager.i.DaraeM[7] && DataManager.i.DaraeM[8] && DataManager.i.DaraeM[9] && daraeM12[2])
			daraeM12[3] = true;
		if(DataManager.i.DaraeM[10] && DataManager.i.DaraeM[11] && DataManager.i.DaraeM[12] && daraeM12[3])
			daraeM12[4] = true;
		if(DataManager.i.DaraeM[13] && DataManager.i.DaraeM[14] && DataManager.i.DaraeM[15] && daraeM12[4])
			daraeM12[5] = true;
		if(DataManager.i.DaraeM[16] && DataManager.i.DaraeM[17] && DataManager.i.DaraeM[18] && daraeM12[5])
			daraeM12[6] = true;
		if(DataManager.i.DaraeM[19] && DataManager.i.DaraeM[20] && DataManager.i.DaraeM[21] && daraeM12[6])
			daraeM12[7] = true;
		if(DataManager.i.DaraeM[22] && DataManager.i.DaraeM[23] && DataManager.i.DaraeM[24] && daraeM12[7])
			daraeM12[8] = true;
		if(DataManager.i.DaraeM[25] && DataManager.i.DaraeM[26] && DataManager.i.DaraeM[27] && daraeM12[8])
			daraeM12[9] = true;
		if(DataManager.i.DaraeM[28] && DataManager.i.DaraeM[29] && DataManager.i.DaraeM[30] && daraeM12[9])
			daraeM12[10] = true;
		if(DataManager.i.DaraeM[31] && DataManager.i.DaraeM[32] && DataManager.i.DaraeM[33] && daraeM12[10])
			daraeM12[11] = true;
		
		// Somi, Kim and Sun have 36 missions each: chapter k needs missions 3k to 3k+2 plus the
		// previous chapter. For example, chapter 11 needs missions 33, 34 and 35. Flags are only
		// ever set here, never cleared.
		if(DataManager.i.SomiM[0] && DataManager.i.SomiM[1] && DataManager.i.SomiM[2])
			somiM12[0] = true;
		if(DataManager.i.SomiM[3] && DataManager.i.SomiM[4] && DataManager.i.SomiM[5] && somiM12[0])
			somiM12[1] = true;
		if(DataManager.i.SomiM[6] && DataManager.i.SomiM[7] && DataManager.i.SomiM[8] && somiM12[1])
			somiM12[2] = true;
		if(DataManager.i.SomiM[9] && DataManager.i.SomiM[10] && DataManager.i.SomiM[11] && somiM12[2])
			somiM12[3] = true;
		if(DataManager.i.SomiM[12] && DataManager.i.SomiM[13] && DataManager.i.SomiM[14] && somiM12[3])
			somiM12[4] = true;
		if(DataManager.i.SomiM[15] && DataManager.i.SomiM[16] && DataManager.i.SomiM[17] && somiM12[4])
			somiM12[5] = true;
		if(DataManager.i.SomiM[18] && DataManager.i.SomiM[19] && DataManager.i.SomiM[20] && somiM12[5])
			somiM12[6] = true;
		if(DataManager.i.SomiM[21] && DataManager.i.SomiM[22] && DataManager.i.SomiM[23] && somiM12[6])
			somiM12[7] = true;
		if(DataManager.i.SomiM[24] && DataManager.i.SomiM[25] && DataManager.i.SomiM[26] && somiM12[7])
			somiM12[8] = true;
		if(DataManager.i.SomiM[27] && DataManager.i.SomiM[28] && DataManager.i.SomiM[29] && somiM12[8])
			somiM12[9] = true;
		if(DataManager.i.SomiM[30] && DataManager.i.SomiM[31] && DataManager.i.SomiM[32] && somiM12[9])
			somiM12[10] = true;
		if(DataManager.i.SomiM[33] && DataManager.i.SomiM[34] && DataManager.i.SomiM[35] && somiM12[10])
			somiM12[11] = true;
		
		if(DataManager.i.KimM[0] && DataManager.i.KimM[1] && DataManager.i.KimM[2])
			kimM12[0] = true;
		if(DataManager.i.KimM[3] && DataManager.i.KimM[4] && DataManager.i.KimM[5] && kimM12[0])
			kimM12[1] = true;
		if(DataManager.i.KimM[6] && DataManager.i.KimM[7] && DataManager.i.KimM[8] && kimM12[1])
			kimM12[2] = true;
		if(DataManager.i.KimM[9] && DataManager.i.KimM[10] && DataManager.i.KimM[11] && kimM12[2])
			kimM12[3] = true;
		if(DataManager.i.KimM[12] && DataManager.i.KimM[13] && DataManager.i.KimM[14] && kimM12[3])
			kimM12[4] = true;
		if(DataManager.i.KimM[15] && DataManager.i.KimM[16] && DataManager.i.KimM[17] && kimM12[4])
			kimM12[5] = true;
		if(DataManager.i.KimM[18] && DataManager.i.KimM[19] && DataManager.i.KimM[20] && kimM12[5])
			kimM12[6] = true;
		if(DataManager.i.KimM[21] && DataManager.i.KimM[22] && DataManager.i.KimM[23] && kimM12[6])
			kimM12[7] = true;
		if(DataManager.i.KimM[24] && DataManager.i.KimM[25] && DataManager.i.KimM[26] && kimM12[7])
			kimM12[8] = true;
		if(DataManager.i.KimM[27] && DataManager.i.KimM[28] && DataManager.i.KimM[29] && kimM12[8])
			kimM12[9] = true;
		if(DataManager.i.KimM[30] && DataManager.i.KimM[31] && DataManager.i.KimM[32] && kimM12[9])
			kimM12[10] = true;
		if(DataManager.i.KimM[33] && DataManager.i.KimM[34] && DataManager.i.KimM[35] && kimM12[10])
			kimM12[11] = true;
		
		if(DataManager.i.SunM[0] && DataManager.i.SunM[1] && DataManager.i.SunM[2])
			sunM12[0] = true;
		if(DataManager.i.SunM[3] && DataManager.i.SunM[4] && DataManager.i.SunM[5] && sunM12[0])
			sunM12[1] = true;
		if(DataManager.i.SunM[6] && DataManager.i.SunM[7] && DataManager.i.SunM[8] && sunM12[1])
			sunM12[2] = true;
		if(DataManager.i.SunM[9] && DataManager.i.SunM[10] && DataManager.i.SunM[11] && sunM12[2])
			sunM12[3] = true;
		if(DataManager.i.SunM[12] && DataManager.i.SunM[13] && DataManager.i.SunM[14] && sunM12[3])
			sunM12[4] = true;
		if(DataManager.i.SunM[15] && DataManager.i.SunM[16] && DataManager.i.SunM[17] && sunM12[4])
			sunM12[5] = true;
		if(DataManager.i.SunM[18] && DataManager.i.SunM[19] && DataManager.i.SunM[20] && sunM12[5])
			sunM12[6] = true;
		if(DataManager.i.SunM[21] && DataManager.i.SunM[22] && DataManager.i.SunM[23] && sunM12[6])
			sunM12[7] = true;
		if(DataManager.i.SunM[24] && DataManager.i.SunM[25] && DataManager.i.SunM[26] && sunM12[7])
			sunM12[8] = true;
		if(DataManager.i.SunM[27] && DataManager.i.SunM[28] && DataManager.i.SunM[29] && sunM12[8])
			sunM12[9] = true;
		if(DataManager.i.SunM[30] && DataManager.i.SunM[31] && DataManager.i.SunM[32] && sunM12[9])
			sunM12[10] = true;
		if(DataManager.i.SunM[33] && DataManager.i.SunM[34] && DataManager.i.SunM[35] && sunM12[10])
			sunM12[11] = true;

		// Mirrors each saved mission flag onto its check sprite. Darae's loop stops at index 33
		// (34 missions); the shared loop covers 0 to 35 for the three 36-mission characters.
		for(int i = 0; i <= 33; i++)
		{
			if(DataManager.i.DaraeM[i])
				daraeMCheck[i].enabled = true;
			else
				daraeMCheck[i].enabled = false;
		}
		for(int i = 0; i <= 35; i++)
		{
			if(DataManager.i.SomiM[i])
				somiMCheck[i].enabled = true;
			else
				somiMCheck[i].enabled = false;

			if(DataManager.i.KimM[i])
				kimMCheck[i].enabled = true;
			else
				kimMCheck[i].enabled = false;

			if(DataManager.i.SunM[i])
				sunMCheck[i].enabled = true;
			else
				sunMCheck[i].enabled = false;
		}
	}

	public void ApplyMissionTexts()
	{
		// Copies localized titles and mission lines from TextControl into the labels. Together,
		// the first four assignments and the 11-step loop cover title indices 0 to 11.
		daraeTitle[0].text = TextControl.i.daraeTitle[0];
		somiTitle[0].text = TextControl.i.somiTitle[0];
		kimTitle[0].text = TextControl.i.kimTitle[0];
		sunTitle[0].text = TextControl.i.sunTitle[0];

		for(int i = 0; i < 11; i++)
		{
			daraeTitle[i+1].text = TextControl.i.daraeTitle[i + 1];
			somiTitle[i+1].text = TextControl.i.somiTitle[i + 1];
			kimTitle[i+1].text = TextControl.i.kimTitle[i + 1];
			sunTitle[i+1].text = TextControl.i.sunTitle[i + 1];
		}
		for(int i = 0; i < 34; i++)
		{
			daraeMission[i].text = TextControl.i.daraeMission[i];
		}
		for(int i = 0; i < 36; i++)
		{
			somiMission[i].text = TextControl.i.somiMission[i];
			kimMission[i].text = TextControl.i.kimMission[i];
			sunMission[i].text = TextControl.i.sunMission[i];
		}
	}
	//GoogleMission
	
	public void CheckMenuGoogleMission()
	{
		// Reports on every call without consulting GAchReceived, unlike CheckPlayGoogleMission.
		// The same achievement can therefore be sent again each time a menu purchase runs this
		// check.
		MbPresent.AchieveType mbpAchieve = MbPresent.AchieveType.NONE;
		if(DataManager.i.TutorialPassed)
		{
			mbpAchieve = MbPresent.AchieveType.do_you_understand_the_game;
			DataManager.i.reportAchievement(mbpAchieve);
		}
		// && binds tighter than ||, so each line is one character's group, and the test passes
		// when any single character has all seven upgrades at level 1 or more.
		if(DataManager.i.Upgrade1[0] > 0 && DataManager.i.Upgrade2[0] > 0 && DataManager.i.Upgrade3[0] > 0 && DataManager.i.Upgrade4[0] > 0 && DataManager.i.Upgrade5[0] > 0 && DataManager.i.Upgrade6[0] > 0 && DataManager.i.Upgrade7[0] > 0 ||
			DataManager.i.Upgrade1[1] > 0 && DataManager.i.Upgrade2[1] > 0 && DataManager.i.Upgrade3[1] > 0 && DataManager.i.Upgrade4[1] > 0 && DataManager.i.Upgrade5[1] > 0 && DataManager.i.Upgrade6[1] > 0 && DataManager.i.Upgrade7[1] > 0 ||
			DataManager.i.Upgrade1[2] > 0 && DataManager.i.Upgrade2[2] > 0 && DataManager.i.Upgrade3[2] > 0 && DataManager.i.Upgrade4[2] > 0 && DataManager.i.Upgrade5[2] > 0 && DataManager.i.Upgrade6[2] > 0 && DataManager.i.Upgrade7[2] > 0 ||
			DataManager.i.Upgrade1[3] > 0 && DataManager.i.Upgrade2[3] > 0 && DataManager.i.Upgrade3[3] > 0 && DataManager.i.Upgrade4[3] > 0 && DataManager.i.Upgrade5[3] > 0 && DataManager.i.Upgrade6[3] > 0 && DataManager.i.Upgrade7[3] > 0)
		{
			mbpAchieve = MbPresent.AchieveType.basic_power;
			DataManager.i.reportAchievement(mbpAchieve);
		}
		// Greater than 4 means level 5, the cap in PurchaseUpgrade, so this needs one character
		// with all seven tracks fully upgraded.
		if(DataManager.i.Upgrade1[0] > 4 && DataManager.i.Upgrade2[0] > 4 && DataManager.i.Upgrade3[0] > 4 && DataManager.i.Upgrade4[0] > 4 && DataManager.i.Upgrade5[0] > 4 && DataManager.i.Upgrade6[0] > 4 && DataManager.i.Upgrade7[0] > 4 ||
			DataManager.i.Upgrade1[1] > 4 && DataManager.i.Upgrade2[1] > 4 && DataManager.i.Upgrade3[1] > 4 && DataManager.i.Upgrade4[1] > 4 && DataManager.i.Upgrade5[1] > 4 && DataManager.i.Upgrade6[1] > 4 && DataManager.i.Upgrade7[1] > 4 ||
			DataManager.i.Upgrade1[2] > 4 && DataManager.i.Upgrade2[2] > 4 && DataManager.i.Upgrade3[2] > 4 && DataManager.i.Upgrade4[2] > 4 && DataManager.i.Upgrade5[2] > 4 && DataManager.i.Upgrade6[2] > 4 && DataManager.i.Upgrade7[2] > 4 ||
			DataManager.i.Upgrade1[3] > 4 && DataManager.i.Upgrade2[3] > 4 && DataManager.i.Upgrade3[3] > 4 && DataManager.i.Upgrade4[3] > 4 && DataManager.i.Upgrade5[3] > 4 && DataManager.i.Upgrade6[3] > 4 && DataManager.i.Upgrade7[3] > 4)
		{
			mbpAchieve = MbPresent.AchieveType.super_power;
			DataManager.i.reportAchievement(mbpAchieve);
		}
		// Each character's first costume earns its own achievement.
		if(DataManager.i.DaraeCostume1)
		{
			mbpAchieve = MbPresent.AchieveType.you_became_the_demon;
			DataManager.i.reportAchievement(mbpAchieve);
		}
		if(DataManager.i.SomiCostume1)
		{
			mbpAchieve = MbPresent.AchieveType.i_am_fearless;
			DataManager.i.reportAchievement(mbpAchieve);
		}
		if(DataManager.i.KimCostume1)
		{
			mbpAchieve = MbPresent.AchieveType.playing_doctor;
			DataManager.i.reportAchievement(mbpAchieve);
		}
		if(DataManager.i.SunCostume1)
		{
			mbpAchieve = MbPresent.AchieveType.i_also_used_to_be_a_student;
			DataManager.i.reportAchievement(mbpAchieve);
		}
	}
	
	public void CheckPlayGoogleMission()
	{
		// Called every frame during play. Each achievement is reported only while its GAchReceived
		// entry, indexed by the enum value cast to int, is false; the enum order must therefore
		// match that array's layout.
		MbPresent.AchieveType mbpAchieve = MbPresent.AchieveType.NONE;
		//소울 20 - 소울 1개를 모았습니다.
		if(gainedSoul >= 100)
		{
			mbpAchieve = MbPresent.AchieveType.soul;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
		//초보 러너 60 - 500m를 이동하였습니다.
		if(distance >= 500)
		{
			mbpAchieve = MbPresent.AchieveType.novice_runner;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
		//소울 조각 25 - 게이지에서 D를 만들었습니다.
		if(MenuControl.i.gaugeD.enabled)
		{
			mbpAchieve = MbPresent.AchieveType.soul_shards;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
		//질주 30 - 1500m를 이동하였습니다.
		if(distance >= 1500)
		{
			mbpAchieve = MbPresent.AchieveType.run;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
		//소울은 좋은 것이다 - 소울 300개를 모았습니다.
		if(gainedSoul >= 3000)
		{
			mbpAchieve = MbPresent.AchieveType.souls_are_a_good_thing;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
		//기록보유자 100 - 5000m를 이동하였습니다.
		if(distance >= 5000)
		{
			mbpAchieve = MbPresent.AchieveType.athlete;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
		//동메달 110 - 8000m를 이동하였습니다.
		if(distance >= 8000)
		{
			mbpAchieve = MbPresent.AchieveType.bronze_medal;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
		//은메달 120 - 10000m를 이동하였습니다.
		if(distance >= 10000)
		{
			mbpAchieve = MbPresent.AchieveType.silver_medal;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
		//금메달 130 - 12000m를 이동하였습니다.
		if(distance >= 12000)
		{
			mbpAchieve = MbPresent.AchieveType.gold_medal;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
		//회생 80  구사일생 사용
		if(usedBlood > 0)
		{
			mbpAchieve = MbPresent.AchieveType.resurrection;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
		//두번회생 85 - 구사일생 사용 2회
		if(usedBlood > 1)
		{
			mbpAchieve = MbPresent.AchieveType.two_times_resurrection;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
		//안정적인 질주 70 - 2500m를 이동하였습니다.
		if(distance >= 2500)
		{
			mbpAchieve = MbPresent.AchieveType.steady_run;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
		//초보 탈출자 40 - 30만점
		if(Score() > 300000)
		{
			// The enclosing test calls Score(), which recomputes and overwrites playScore. The
			// four score tests use strictly-greater comparisons, so exactly 300000 does not
			// qualify.
			mbpAchieve = MbPresent.AchieveType.novice_in_escape;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
		//신인 탈출자 50 - 50만점
		if(Score() > 500000)
		{
			mbpAchieve = MbPresent.AchieveType.beginning_expert;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
		//인정받는 탈출자 90 - 100만점
		if(Score() > 1000000)
		{
			mbpAchieve = MbPresent.AchieveType.accepted_expert;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
		//인정받는 탈출 전설 160 - 150만점
		if(Score() > 1500000)
		{
			mbpAchieve = MbPresent.AchieveType.accepted_legend;
			if(!DataManager.i.GAchReceived[(int)mbpAchieve])
			{
				DataManager.i.reportAchievement(mbpAchieve);
			}
		}
	}

	public void CheckGoogleMissionOnStart()
	{
		// Re-sends the menu achievements, then checks the two that depend on lifetime counters
		// loaded at startup.
		CheckMenuGoogleMission();
		MbPresent.AchieveType mbpAchieve = MbPresent.AchieveType.NONE;
		// Every one of the six item-use arrays needs at least one nonzero slot. The slots may come
		// from different characters, for example shield used by Darae and slow by Sun.
		if((gUsedShield[0] > 0 || gUsedShield[1] > 0 || gUsedShield[2] > 0 || gUsedShield[3] > 0) &&
			(gUsedBoost[0] > 0 || gUsedBoost[1] > 0 || gUsedBoost[2] > 0 || gUsedBoost[3] > 0) &&
			(gUsedMagnet[0] > 0 || gUsedMagnet[1] > 0 || gUsedMagnet[2] > 0 || gUsedMagnet[3] > 0) &&
			(gUsedSlow[0] > 0 || gUsedSlow[1] > 0 || gUsedSlow[2] > 0 || gUsedSlow[3] > 0) &&
			(gUsedSoulPlus[0] > 0 || gUsedSoulPlus[1] > 0 || gUsedSoulPlus[2] > 0 || gUsedSoulPlus[3] > 0) &&
			(gUsedScorePlus[0] > 0 || gUsedScorePlus[1] > 0 || gUsedScorePlus[2] > 0 || gUsedScorePlus[3] > 0))
		{
			mbpAchieve = MbPresent.AchieveType.item_power;
			DataManager.i.reportAchievement(mbpAchieve);
		}
		//귀신을 10번 만났습니다.
		if(gCatched > 9)
		{
			// gCatched greater than 9 means ten or more.
			mbpAchieve = MbPresent.AchieveType.evdenia_is_weird;
			DataManager.i.reportAchievement(mbpAchieve);
		}
	}

	public void AchieveMenuMission()
	{
		// Awards missions whose conditions can be met in the menu (upgrade levels, revives, slots,
		// costumes) for the selected character only. The cross-character unlock missions after the
		// switch are checked for every character.
		switch(selectedCharacter)
		{
		// Each Darae block needs the chapter flag from daraeM12, which only CheckStoryMission
		// updates. A mission awarded here therefore cannot open the next chapter's missions within
		// the same call. The !DataManager guard makes each popup appear once.
		case 0:
			//다래 스토리
			if(daraeM12[1] && !DataManager.i.DaraeM[4] && DataManager.i.Upgrade7[0] > 0)
			{
				DataManager.i.DaraeM[4] = true;
				MenuControl.i.PopUpMissionAchieved(0,4);
			}
			if(daraeM12[2] && !DataManager.i.DaraeM[7] && DataManager.i.Upgrade5[0] > 0)
			{
				DataManager.i.DaraeM[7] = true;
				MenuControl.i.PopUpMissionAchieved(0,7);
			}
			if(daraeM12[3] && !DataManager.i.DaraeM[10] && DataManager.i.Upgrade3[0] > 0)
			{
				DataManager.i.DaraeM[10] = true;
				MenuControl.i.PopUpMissionAchieved(0,10);
			}
			if(daraeM12[4] && !DataManager.i.DaraeM[13] && DataManager.i.Upgrade7[0] > 2)
			{
				DataManager.i.DaraeM[13] = true;
				MenuControl.i.PopUpMissionAchieved(0,13);
			}
			if(daraeM12[4] && !DataManager.i.DaraeM[14] && usedBlood>0)
			{
				DataManager.i.DaraeM[14] = true;
				MenuControl.i.PopUpMissionAchieved(0,14);
			}
			if(daraeM12[5] && !DataManager.i.DaraeM[16] && DataManager.i.Upgrade5[0] > 2)
			{
				DataManager.i.DaraeM[16] = true;
				MenuControl.i.PopUpMissionAchieved(0,16);
			}
			if(daraeM12[6] && !DataManager.i.DaraeM[19] && DataManager.i.Upgrade3[0] > 2)
			{
				DataManager.i.DaraeM[19] = true;
				MenuControl.i.PopUpMissionAchieved(0,19);
			}
			if(daraeM12[6] && !DataManager.i.DaraeM[20] && usedBlood > 1)
			{
				DataManager.i.DaraeM[20] = true;
				MenuControl.i.PopUpMissionAchieved(0,20);
			}
			if(daraeM12[7] && !DataManager.i.DaraeM[22] && DataManager.i.Upgrade7[0] > 4)
			{
				DataManager.i.DaraeM[22] = true;
				MenuControl.i.PopUpMissionAchieved(0,22);
			}
			if(daraeM12[7] && !DataManager.i.DaraeM[23] && usedBlood > 2)
			{
				DataManager.i.DaraeM[23] = true;
				MenuControl.i.PopUpMissionAchieved(0,23);
			}
			if(daraeM12[7] && !DataManager.i.DaraeM[24])
			{
				// Mission 24 needs either extra slot, while mission 31 later needs both.
				if(DataManager.i.Slot2Unlock || DataManager.i.Slot3Unlock)
				{
					DataManager.i.DaraeM[24] = true;
					MenuControl.i.PopUpMissionAchieved(0,24);
				}
			}
			if(daraeM12[8] && !DataManager.i.DaraeM[27] && DataManager.i.Upgrade5[0] > 4)
			{
				DataManager.i.DaraeM[27] = true;
				MenuControl.i.PopUpMissionAchieved(0,27);
			}
			if(daraeM12[9] && !DataManager.i.DaraeM[28] && DataManager.i.Upgrade3[0] > 4)
			{
				DataManager.i.DaraeM[28] = true;
				MenuControl.i.PopUpMissionAchieved(0,28);
			}
			if(daraeM12[9] && !DataManager.i.DaraeM[30] && DataManager.i.DaraeCostume1)
			{
				DataManager.i.DaraeM[30] = true;
				MenuControl.i.PopUpMissionAchieved(0,30);
			}
			if(daraeM12[10] && !DataManager.i.DaraeM[31] && DataManager.i.Slot2Unlock && DataManager.i.Slot3Unlock)
			{
				DataManager.i.DaraeM[31] = true;
				MenuControl.i.PopUpMissionAchieved(0,31);
			}
			break;
		// Somi's mission 0 has no chapter gate and repeats the check in AchievePlayMission;
		// i.catched is this instance's counter reached through the static handle.
		case 1:
			//솜이 스토리
			if(!DataManager.i.SomiM[0] && i.catched>0)
			{
				DataManager.i.SomiM[0] = true;
				MenuControl.i.PopUpMissionAchieved(1,0);
			}
			if(somiM12[0] && !DataManager.i.SomiM[3] && DataManager.i.Upgrade1[1] > 0)
			{
				DataManager.i.SomiM[3] = true;
				MenuControl.i.PopUpMissionAchieved(1,3);
			}
			if(somiM12[1] && !DataManager.i.SomiM[6] && DataManager.i.Upgrade4[1] > 0)
			{
				DataManager.i.SomiM[6] = true;
				MenuControl.i.PopUpMissionAchieved(1,6);
			}
			if(somiM12[2] && !DataManager.i.SomiM[9] && DataManager.i.Upgrade6[1] > 0)
			{
				DataManager.i.SomiM[9] = true;
				MenuControl.i.PopUpMissionAchieved(1,9);
			}
			if(somiM12[3] && !DataManager.i.SomiM[12] && DataManager.i.Upgrade1[1] > 2)
			{
				DataManager.i.SomiM[12] = true;
				MenuControl.i.PopUpMissionAchieved(1,12);
			}
			if(somiM12[4] && !DataManager.i.SomiM[15] && DataManager.i.Upgrade4[1] > 2)
			{
				DataManager.i.SomiM[15] = true;
				MenuControl.i.PopUpMissionAchieved(1,15);
			}
			if(somiM12[5] && !DataManager.i.SomiM[18] && DataManager.i.Upgrade6[1] > 2)
			{
				DataManager.i.SomiM[18] = true;
				MenuControl.i.PopUpMissionAchieved(1,18);
			}
			if(somiM12[6] && !DataManager.i.SomiM[21] && DataManager.i.Upgrade1[1] > 4)
			{
				DataManager.i.SomiM[21] = true;
				MenuControl.i.PopUpMissionAchieved(1,21);
			}
			if(somiM12[7] && !DataManager.i.SomiM[24] && DataManager.i.Upgrade4[1] > 4)
			{
				DataManager.i.SomiM[24] = true;
				MenuControl.i.PopUpMissionAchieved(1,24);
			}
			if(somiM12[8] && !DataManager.i.SomiM[27] && DataManager.i.Upgrade6[1] > 4)
			{
				DataManager.i.SomiM[27] = true;
				MenuControl.i.PopUpMissionAchieved(1,27);
			}
			if(somiM12[9] && !DataManager.i.SomiM[31] && DataManager.i.SomiCostume1)
			{
				DataManager.i.SomiM[31] = true;
				MenuControl.i.PopUpMissionAchieved(1,31);
			}
			break;
		case 2:
			//김선화 스토리
			if(kimM12[0] && !DataManager.i.KimM[3] && DataManager.i.Upgrade2[2] > 0)
			{
				DataManager.i.KimM[3] = true;
				MenuControl.i.PopUpMissionAchieved(2,3);
			}
			if(kimM12[1] && !DataManager.i.KimM[6] && DataManager.i.Upgrade3[2] > 0)
			{
				DataManager.i.KimM[6] = true;
				MenuControl.i.PopUpMissionAchieved(2,6);
			}
			if(kimM12[2] && !DataManager.i.KimM[9] && DataManager.i.Upgrade7[2] > 0)
			{
				DataManager.i.KimM[9] = true;
				MenuControl.i.PopUpMissionAchieved(2,9);
			}
			if(kimM12[3] && !DataManager.i.KimM[12] && DataManager.i.Upgrade2[2] > 2)
			{
				DataManager.i.KimM[12] = true;
				MenuControl.i.PopUpMissionAchieved(2,12);
			}
			if(kimM12[4] && !DataManager.i.KimM[15] && DataManager.i.Upgrade3[2] > 2)
			{
				DataManager.i.KimM[15] = true;
				MenuControl.i.PopUpMissionAchieved(2,15);
			}
			if(kimM12[5] && !DataManager.i.KimM[18] && DataManager.i.Upgrade7[2] > 2)
			{
				DataManager.i.KimM[18] = true;
				MenuControl.i.PopUpMissionAchieved(2,18);
			}
			if(kimM12[6] && !DataManager.i.KimM[21] && DataManager.i.Upgrade2[2] > 4)
			{
				DataManager.i.KimM[21] = true;
				MenuControl.i.PopUpMissionAchieved(2,21);
			}
			if(kimM12[7] && !DataManager.i.KimM[24] && DataManager.i.Upgrade3[2] > 4)
			{
				DataManager.i.KimM[24] = true;
				MenuControl.i.PopUpMissionAchieved(2,24);
			}
			if(kimM12[8] && !DataManager.i.KimM[27] && DataManager.i.Upgrade7[2] > 4)
			{
				DataManager.i.KimM[27] = true;
				MenuControl.i.PopUpMissionAchieved(2,27);
			}
			if(kimM12[9] && !DataManager.i.KimM[31] && DataManager.i.KimCostume1)
			{
				DataManager.i.KimM[31] = true;
				MenuControl.i.PopUpMissionAchieved(2,31);
			}
			break;
		case 3:
			//서연 스토리
			if(sunM12[0] && !DataManager.i.SunM[3] && DataManager.i.Upgrade1[3] > 0)
			{
				DataManager.i.SunM[3] = true;
				MenuControl.i.PopUpMissionAchieved(3,3);
			}
			if(sunM12[1] && !DataManager.i.SunM[6] && DataManager.i.Upgrade4[3] > 0)
			{
				DataManager.i.SunM[6] = true;
				MenuControl.i.PopUpMissionAchieved(3,6);
			}
			if(sunM12[2] && !DataManager.i.SunM[9] && DataManager.i.Upgrade5[3] > 0)
			{
				DataManager.i.SunM[9] = true;
				MenuControl.i.PopUpMissionAchieved(3,9);
			}
			if(sunM12[3] && !DataManager.i.SunM[12] && DataManager.i.Upgrade1[3] > 2)
			{
				DataManager.i.SunM[12] = true;
				MenuControl.i.PopUpMissionAchieved(3,12);
			}
			if(sunM12[4] && !DataManager.i.SunM[15] && DataManager.i.Upgrade4[3] > 2)
			{
				DataManager.i.SunM[15] = true;
				MenuControl.i.PopUpMissionAchieved(3,15);
			}
			if(sunM12[5] && !DataManager.i.SunM[18] && DataManager.i.Upgrade5[3] > 2)
			{
				DataManager.i.SunM[18] = true;
				MenuControl.i.PopUpMissionAchieved(3,18);
			}
			if(sunM12[6] && !DataManager.i.SunM[21] && DataManager.i.Upgrade1[3] > 4)
			{
				DataManager.i.SunM[21] = true;
				MenuControl.i.PopUpMissionAchieved(3,21);
			}
			if(sunM12[7] && !DataManager.i.SunM[24] && DataManager.i.Upgrade4[3] > 4)
			{
				DataManager.i.SunM[24] = true;
				MenuControl.i.PopUpMissionAchieved(3,24);
			}
			if(sunM12[8] && !DataManager.i.SunM[27] && DataManager.i.Upgrade3[3] > 4)
			{
				DataManager.i.SunM[27] = true;
				MenuControl.i.PopUpMissionAchieved(3,27);
			}
			if(sunM12[9] && !DataManager.i.SunM[31] && DataManager.i.SunCostume1)
			{
				DataManager.i.SunM[31] = true;
				MenuControl.i.PopUpMissionAchieved(3,31);
			}
			break;
		}
		// Unlocking the next character completes the previous character's penultimate-chapter
		// mission: Somi for Darae 33, Kim for Somi 35 and Sun for Kim 35.
		if(daraeM12[10] && !DataManager.i.DaraeM[33] && DataManager.i.SomiUnlocked)
		{
			DataManager.i.DaraeM[33] = true;
			MenuControl.i.PopUpMissionAchieved(0,33);
		}
		if(somiM12[10] && !DataManager.i.SomiM[35] && DataManager.i.KimUnlocked)
		{
			DataManager.i.SomiM[35] = true;
			MenuControl.i.PopUpMissionAchieved(1,35);
		}
		if(kimM12[10] && !DataManager.i.KimM[35] && DataManager.i.SunUnlocked)
		{
			DataManager.i.KimM[35] = true;
			MenuControl.i.PopUpMissionAchieved(2,35);
		}
	}

	public void AchievePlayMission()
	{
		// Runs every frame while playing and sets mission flags in DataManager memory only.
		// ResetPlayData's SaveMissionData call persists them, except the tutorial mission, which
		// is saved at once. Soul, distance and score thresholds are inclusive.
		switch(selectedCharacter)
		{
		case 0:
			//다래 스토리
			if(!DataManager.i.DaraeM[0] && DataManager.i.TutorialPassed)
			{
				DataManager.i.DaraeM[0] = true;
				// The first Darae mission needs only the tutorial flag. Its achievement is
				// reported only if not already received, and TutorialPassed is written to ES2
				// immediately.
				MbPresent.AchieveType mbpAchieve = MbPresent.AchieveType.do_you_understand_the_game;
				if(!DataManager.i.GAchReceived[(int)mbpAchieve])
				{
					DataManager.i.reportAchievement(mbpAchieve);
					DataManager.i.TutorialPassed = true;
					DataManager.i.GGcEventReceiver = this.gameObject;
				}
				MenuControl.i.PopUpMissionAchieved(0,0);
				ES2.Save(DataManager.i.TutorialPassed,"Gamedata.txt?tag=tutorialpassed");
			}
			if(daraeM12[0] && !DataManager.i.DaraeM[1] && gainedSoul >= 100)
			{
				DataManager.i.DaraeM[1] = true;
				MenuControl.i.PopUpMissionAchieved(0,1);
			}
			if(daraeM12[0] && !DataManager.i.DaraeM[2] && MenuControl.i.gaugeA.enabled)
			{
				DataManager.i.DaraeM[2] = true;
				MenuControl.i.PopUpMissionAchieved(0,2);
			}
			if(daraeM12[0] && !DataManager.i.DaraeM[3] && distance >= 500)
			{
				DataManager.i.DaraeM[3] = true;
				MenuControl.i.PopUpMissionAchieved(0,3);
			}
			if(daraeM12[1] && !DataManager.i.DaraeM[5] && MenuControl.i.gaugeB.enabled)
			{
				DataManager.i.DaraeM[5] = true;
				MenuControl.i.PopUpMissionAchieved(0,5);
			}
			if(daraeM12[1] && !DataManager.i.DaraeM[6] && distance >= 1000)
			{
				DataManager.i.DaraeM[6] = true;
				MenuControl.i.PopUpMissionAchieved(0,6);
			}
			if(daraeM12[2] && !DataManager.i.DaraeM[8] && gainedSoul >= 500)
			{
				DataManager.i.DaraeM[8] = true;
				MenuControl.i.PopUpMissionAchieved(0,8);
			}
			if(daraeM12[2] && !DataManager.i.DaraeM[9] && MenuControl.i.gaugeC.enabled)
			{
				DataManager.i.DaraeM[9] = true;
				MenuControl.i.PopUpMissionAchieved(0,9);
			}
			if(daraeM12[3] && !DataManager.i.DaraeM[11] && distance >= 1500)
			{
				DataManager.i.DaraeM[11] = true;
				MenuControl.i.PopUpMissionAchieved(0,11);
			}
			// Item-use counters are read at index 0, Darae's own slot, and persist across runs, so
			// a shield used in any earlier run as Darae counts.
			if(daraeM12[3] && !DataManager.i.DaraeM[12] && usedShield[0] > 0)
			{
				DataManager.i.DaraeM[12] = true;
				MenuControl.i.PopUpMissionAchieved(0,12);
			}
			if(daraeM12[4] && !DataManager.i.DaraeM[14] && usedBlood > 0)
			{
				DataManager.i.DaraeM[14] = true;
				MenuControl.i.PopUpMissionAchieved(0,14);
			}
			if(daraeM12[4] && !DataManager.i.DaraeM[15] && usedMagnet[0] > 0)
			{
				DataManager.i.DaraeM[15] = true;
				MenuControl.i.PopUpMissionAchieved(0,15);
			}
			if(daraeM12[5] && !DataManager.i.DaraeM[17] && gainedSoul >= 1000)
			{
				DataManager.i.DaraeM[17] = true;
				MenuControl.i.PopUpMissionAchieved(0,17);
			}
			if(daraeM12[5] && !DataManager.i.DaraeM[18] && usedBoost[0] > 0)
			{
				DataManager.i.DaraeM[18] = true;
				MenuControl.i.PopUpMissionAchieved(0,18);
			}
			if(daraeM12[6] && !DataManager.i.DaraeM[20] && usedBlood > 1)
			{
				DataManager.i.DaraeM[20] = true;
				MenuControl.i.PopUpMissionAchieved(0,20);
			}
			// playScore here is the value last stored by Score(), not a fresh computation.
			if(daraeM12[6] && !DataManager.i.DaraeM[21] && playScore >= 50000)
			{
				DataManager.i.DaraeM[21] = true;
				MenuControl.i.PopUpMissionAchieved(0,21);
			}
			if(daraeM12[7] && !DataManager.i.DaraeM[23] && usedBlood > 2)
			{
				DataManager.i.DaraeM[23] = true;
				MenuControl.i.PopUpMissionAchieved(0,23);
			}
			// itemsUsed must be exactly 2; a third use in the same run before this check runs
			// makes the test fail.
			if(daraeM12[8] && !DataManager.i.DaraeM[25] && itemsEquipped > 1 && itemsUsed == 2)
			{
				DataManager.i.DaraeM[25] = true;
				MenuControl.i.PopUpMissionAchieved(0,25);
			}
			if(daraeM12[8] && !DataManager.i.DaraeM[26] && playScore >= 100000)
			{
				DataManager.i.DaraeM[26] = true;
				MenuControl.i.PopUpMissionAchieved(0,26);
			}
			if(daraeM12[9] && !DataManager.i.DaraeM[29] && playScore >= 150000)
			{
				DataManager.i.DaraeM[29] = true;
				MenuControl.i.PopUpMissionAchieved(0,29);
			}
			if(daraeM12[10] && !DataManager.i.DaraeM[32] && playScore >= 300000)
			{
				DataManager.i.DaraeM[32] = true;
				MenuControl.i.PopUpMissionAchieved(0,32);
			}
			break;
		// Somi's chapter 0 missions (0, 1 and 2) have no chapter gate, so they can be earned on
		// her first run.
		case 1:
			//솜이 스토리
			if(!DataManager.i.SomiM[0] && i.catched>0)
			{
				DataManager.i.SomiM[0] = true;
				MenuControl.i.PopUpMissionAchieved(1,0);
			}
			if(!DataManager.i.SomiM[1] && gainedSoul >= 500)
			{
				DataManager.i.SomiM[1] = true;
				MenuControl.i.PopUpMissionAchieved(1,1);
			}
			// Greater than 1 means two or more avoided shutters as Somi, counted across runs.
			if(!DataManager.i.SomiM[2] && avoidedShutter[1] > 1)
			{
				DataManager.i.SomiM[2] = true;
				MenuControl.i.PopUpMissionAchieved(1,2);
			}
			if(somiM12[0] && !DataManager.i.SomiM[4] && dieByShutter[1] > 0)
			{
				DataManager.i.SomiM[4] = true;
				MenuControl.i.PopUpMissionAchieved(1,4);
			}
			if(somiM12[0] && !DataManager.i.SomiM[5] && gainedSoul >= 1000)
			{
				DataManager.i.SomiM[5] = true;
				MenuControl.i.PopUpMissionAchieved(1,5);
			}
			if(somiM12[1] && !DataManager.i.SomiM[7] && dieByEasel[1] > 0)
			{
				DataManager.i.SomiM[7] = true;
				MenuControl.i.PopUpMissionAchieved(1,7);
			}
			if(somiM12[1] && !DataManager.i.SomiM[8] && gainedSoul >= 1500)
			{
				DataManager.i.SomiM[8] = true;
				MenuControl.i.PopUpMissionAchieved(1,8);
			}
			if(somiM12[2] && !DataManager.i.SomiM[10] && avoidedPot[1] > 2)
			{
				DataManager.i.SomiM[10] = true;
				MenuControl.i.PopUpMissionAchieved(1,10);
			}
			if(somiM12[2] && !DataManager.i.SomiM[11] && usedSlow[1] > 0)
			{
				DataManager.i.SomiM[11] = true;
				MenuControl.i.PopUpMissionAchieved(1,11);
			}
			if(somiM12[3] && !DataManager.i.SomiM[13] && avoidedStove[1] > 4)
			{
				DataManager.i.SomiM[13] = true;
				MenuControl.i.PopUpMissionAchieved(1,13);
			}
			if(somiM12[3] && !DataManager.i.SomiM[14] && distance >= 1500)
			{
				DataManager.i.SomiM[14] = true;
				MenuControl.i.PopUpMissionAchieved(1,14);
			}
			if(somiM12[4] && !DataManager.i.SomiM[16] && usedSoulPlus[1] > 0)
			{
				DataManager.i.SomiM[16] = true;
				MenuControl.i.PopUpMissionAchieved(1,16);
			}
			if(somiM12[4] && !DataManager.i.SomiM[17] && distance >= 2000)
			{
				DataManager.i.SomiM[17] = true;
				MenuControl.i.PopUpMissionAchieved(1,17);
			}
			if(somiM12[5] && !DataManager.i.SomiM[19] && usedScorePlus[1] > 0)
			{
				DataManager.i.SomiM[19] = true;
				MenuControl.i.PopUpMissionAchieved(1,19);
			}
			if(somiM12[5] && !DataManager.i.SomiM[20] && MenuControl.i.gaugeD.enabled)
			{
				DataManager.i.SomiM[20] = true;
				MenuControl.i.PopUpMissionAchieved(1,20);
			}
			if(somiM12[6] && !DataManager.i.SomiM[22] && distance >= 2500)
			{
				DataManager.i.SomiM[22] = true;
				MenuControl.i.PopUpMissionAchieved(1,22);
			}
			if(somiM12[6] && !DataManager.i.SomiM[23] && gainedItem6 > 0)
			{
				DataManager.i.SomiM[23] = true;
				MenuControl.i.PopUpMissionAchieved(1,23);
			}
			if(somiM12[7] && !DataManager.i.SomiM[25] && gainedItem3 > 0)
			{
				DataManager.i.SomiM[25] = true;
				MenuControl.i.PopUpMissionAchieved(1,25);
			}
			if(somiM12[7] && !DataManager.i.SomiM[26] && playScore >= 60000)
			{
				DataManager.i.SomiM[26] = true;
				MenuControl.i.PopUpMissionAchieved(1,26);
			}
			// distanceWith4Gauges uses a strictly-greater test, so exactly 500 does not qualify.
			if(somiM12[8] && !DataManager.i.SomiM[28] && distanceWith4Gauges > 500)
			{
				DataManager.i.SomiM[28] = true;
				MenuControl.i.PopUpMissionAchieved(1,28);
			}
			if(somiM12[8] && !DataManager.i.SomiM[29] && playScore >= 120000)
			{
				DataManager.i.SomiM[29] = true;
				MenuControl.i.PopUpMissionAchieved(1,29);
			}
			if(somiM12[9] && !DataManager.i.SomiM[30] && gainedItem5 > 0)
			{
				DataManager.i.SomiM[30] = true;
				MenuControl.i.PopUpMissionAchieved(1,30);
			}
			if(somiM12[9] && !DataManager.i.SomiM[32] && playScore >= 180000)
			{
				DataManager.i.SomiM[32] = true;
				MenuControl.i.PopUpMissionAchieved(1,32);
			}
			if(somiM12[10] && !DataManager.i.SomiM[33] && distanceWith4Gauges > 600)
			{
				DataManager.i.SomiM[33] = true;
				MenuControl.i.PopUpMissionAchieved(1,33);
			}
			if(somiM12[10] && !DataManager.i.SomiM[34] && playScore >= 360000)
			{
				DataManager.i.SomiM[34] = true;
				MenuControl.i.PopUpMissionAchieved(1,34);
			}
			break;
		// Kim's chapter 0 missions need two deaths each by desk and by pot (greater than 1), plus
		// 1000 soul in one run.
		case 2:
			//김선화 스토리
			if(!DataManager.i.KimM[0] && dieByDesk[2] > 1)
			{
				DataManager.i.KimM[0] = true;
				MenuControl.i.PopUpMissionAchieved(2,0);
			}
			if(!DataManager.i.KimM[1] && dieByPot[2] > 1)
			{
				DataManager.i.KimM[1] = true;
				MenuControl.i.PopUpMissionAchieved(2,1);
			}
			if(!DataManager.i.KimM[2] && gainedSoul >= 1000)
			{
				DataManager.i.KimM[2] = true;
				MenuControl.i.PopUpMissionAchieved(2,2);
			}
			if(kimM12[0] && !DataManager.i.KimM[4] && dieByFall[2] > 1)
			{
				DataManager.i.KimM[4] = true;
				MenuControl.i.PopUpMissionAchieved(2,4);
			}
			if(kimM12[0] && !DataManager.i.KimM[5] && gainedSoul >= 1500)
			{
				DataManager.i.KimM[5] = true;
				MenuControl.i.PopUpMissionAchieved(2,5);
			}
			if(kimM12[1] && !DataManager.i.KimM[7] && gainedSoul >= 2000)
			{
				DataManager.i.KimM[7] = true;
				MenuControl.i.PopUpMissionAchieved(2,7);
			}
			if(kimM12[1] && !DataManager.i.KimM[8] && avoidedStatue[2] > 2)
			{
				DataManager.i.KimM[8] = true;
				MenuControl.i.PopUpMissionAchieved(2,8);
			}
			if(kimM12[2] && !DataManager.i.KimM[10] && avoidedRoot[2] > 2)
			{
				DataManager.i.KimM[10] = true;
				MenuControl.i.PopUpMissionAchieved(2,10);
			}
			if(kimM12[2] && !DataManager.i.KimM[11] && usedShield[2] > 1)
			{
				DataManager.i.KimM[11] = true;
				MenuControl.i.PopUpMissionAchieved(2,11);
			}
			if(kimM12[3] && !DataManager.i.KimM[13] && avoidedOrgan[2] > 2)
			{
				DataManager.i.KimM[13] = true;
				MenuControl.i.PopUpMissionAchieved(2,13);
			}
			if(kimM12[3] && !DataManager.i.KimM[14] && usedBoost[2] > 1)
			{
				DataManager.i.KimM[14] = true;
				MenuControl.i.PopUpMissionAchieved(2,14);
			}
			if(kimM12[4] && !DataManager.i.KimM[16] && usedMagnet[2] > 1)
			{
				DataManager.i.KimM[16] = true;
				MenuControl.i.PopUpMissionAchieved(2,16);
			}
			if(kimM12[4] && !DataManager.i.KimM[17] && gainedItem1 > 1)
			{
				DataManager.i.KimM[17] = true;
				MenuControl.i.PopUpMissionAchieved(2,17);
			}
			if(kimM12[5] && !DataManager.i.KimM[19] && gainedItem3 > 1)
			{
				DataManager.i.KimM[19] = true;
				MenuControl.i.PopUpMissionAchieved(2,19);
			}
			if(kimM12[5] && !DataManager.i.KimM[20] && distance >= 2500)
			{
				DataManager.i.KimM[20] = true;
				MenuControl.i.PopUpMissionAchieved(2,20);
			}
			if(kimM12[6] && !DataManager.i.KimM[22] && gainedItem2 > 1)
			{
				DataManager.i.KimM[22] = true;
				MenuControl.i.PopUpMissionAchieved(2,22);
			}
			if(kimM12[6] && !DataManager.i.KimM[23] && distance >= 3000)
			{
				DataManager.i.KimM[23] = true;
				MenuControl.i.PopUpMissionAchieved(2,23);
			}
			if(kimM12[7] && !DataManager.i.KimM[25] && distance >= 3500)
			{
				DataManager.i.KimM[25] = true;
				MenuControl.i.PopUpMissionAchieved(2,25);
			}
			if(kimM12[7] && !DataManager.i.KimM[26] && playScore >= 80000)
			{
				DataManager.i.KimM[26] = true;
				MenuControl.i.PopUpMissionAchieved(2,26);
			}
			if(kimM12[8] && !DataManager.i.KimM[28] && distanceWith4Gauges > 600)
			{
				DataManager.i.KimM[28] = true;
				MenuControl.i.PopUpMissionAchieved(2,28);
			}
			if(kimM12[8] && !DataManager.i.KimM[29] && playScore >= 160000)
			{
				DataManager.i.KimM[29] = true;
				MenuControl.i.PopUpMissionAchieved(2,29);
			}
			if(kimM12[9] && !DataManager.i.KimM[30] && distanceWith4Gauges > 700)
			{
				DataManager.i.KimM[30] = true;
				MenuControl.i.PopUpMissionAchieved(2,30);
			}
			if(kimM12[9] && !DataManager.i.KimM[32] && playScore >= 320000)
			{
				DataManager.i.KimM[32] = true;
				MenuControl.i.PopUpMissionAchieved(2,32);
			}
			if(kimM12[10] && !DataManager.i.KimM[33] && distanceWith4Gauges > 800)
			{
				DataManager.i.KimM[33] = true;
				MenuControl.i.PopUpMissionAchieved(2,33);
			}
			if(kimM12[10] && !DataManager.i.KimM[34] && playScore >= 600000)
			{
				DataManager.i.KimM[34] = true;
				MenuControl.i.PopUpMissionAchieved(2,34);
			}
			break;
		// Sun's chapter 0 missions need three deaths each by stove and by organ (greater than 2),
		// plus 1500 soul in one run.
		case 3:
			//서연 스토리
			if(!DataManager.i.SunM[0] && dieByStove[3] > 2)
			{
				DataManager.i.SunM[0] = true;
				MenuControl.i.PopUpMissionAchieved(3,0);
			}
			if(!DataManager.i.SunM[1] && dieByOrgan[3] > 2)
			{
				DataManager.i.SunM[1] = true;
				MenuControl.i.PopUpMissionAchieved(3,1);
			}
			if(!DataManager.i.SunM[2] && gainedSoul >= 1500)
			{
				DataManager.i.SunM[2] = true;
				MenuControl.i.PopUpMissionAchieved(3,2);
			}
			if(sunM12[0] && !DataManager.i.SunM[4] && dieByLight[3] > 2)
			{
				DataManager.i.SunM[4] = true;
				MenuControl.i.PopUpMissionAchieved(3,4);
			}
			if(sunM12[0] && !DataManager.i.SunM[5] && gainedSoul >= 2000)
			{
				DataManager.i.SunM[5] = true;
				MenuControl.i.PopUpMissionAchieved(3,5);
			}
			if(sunM12[1] && !DataManager.i.SunM[7] && gainedSoul >= 2500)
			{
				DataManager.i.SunM[7] = true;
				MenuControl.i.PopUpMissionAchieved(3,7);
			}
			if(sunM12[1] && !DataManager.i.SunM[8] && avoidedEasel[3] > 4)
			{
				DataManager.i.SunM[8] = true;
				MenuControl.i.PopUpMissionAchieved(3,8);
			}
			if(sunM12[2] && !DataManager.i.SunM[10] && avoidedDesk[3] > 4)
			{
				DataManager.i.SunM[10] = true;
				MenuControl.i.PopUpMissionAchieved(3,10);
			}
			if(sunM12[2] && !DataManager.i.SunM[11] && usedSlow[3] > 1)
			{
				DataManager.i.SunM[11] = true;
				MenuControl.i.PopUpMissionAchieved(3,11);
			}
			if(sunM12[3] && !DataManager.i.SunM[13] && avoidedLight[3] > 4)
			{
				DataManager.i.SunM[13] = true;
				MenuControl.i.PopUpMissionAchieved(3,13);
			}
			if(sunM12[3] && !DataManager.i.SunM[14] && usedSoulPlus[3] > 1)
			{
				DataManager.i.SunM[14] = true;
				MenuControl.i.PopUpMissionAchieved(3,14);
			}
			if(sunM12[4] && !DataManager.i.SunM[16] && usedScorePlus[3] > 1)
			{
				DataManager.i.SunM[16] = true;
				MenuControl.i.PopUpMissionAchieved(3,16);
			}
			if(sunM12[4] && !DataManager.i.SunM[17] && gainedItem5 > 2)
			{
				DataManager.i.SunM[17] = true;
				MenuControl.i.PopUpMissionAchieved(3,17);
			}
			if(sunM12[5] && !DataManager.i.SunM[19] && gainedItem4 > 2)
			{
				DataManager.i.SunM[19] = true;
				MenuControl.i.PopUpMissionAchieved(3,19);
			}
			if(sunM12[5] && !DataManager.i.SunM[20] && distance >= 3500)
			{
				DataManager.i.SunM[20] = true;
				MenuControl.i.PopUpMissionAchieved(3,20);
			}
			if(sunM12[6] && !DataManager.i.SunM[22] && gainedItem6 > 2)
			{
				DataManager.i.SunM[22] = true;
				MenuControl.i.PopUpMissionAchieved(3,22);
			}
			if(sunM12[6] && !DataManager.i.SunM[23] && distance >= 4000)
			{
				DataManager.i.SunM[23] = true;
				MenuControl.i.PopUpMissionAchieved(3,23);
			}
			if(sunM12[7] && !DataManager.i.SunM[25] && distance >= 4500)
			{
				DataManager.i.SunM[25] = true;
				MenuControl.i.PopUpMissionAchieved(3,25);
			}
			if(sunM12[7] && !DataManager.i.SunM[26] && playScore >= 100000)
			{
				DataManager.i.SunM[26] = true;
				MenuControl.i.PopUpMissionAchieved(3,26);
			}
			if(sunM12[8] && !DataManager.i.SunM[28] && distanceWith4Gauges > 800)
			{
				DataManager.i.SunM[28] = true;
				MenuControl.i.PopUpMissionAchieved(3,28);
			}
			if(sunM12[8] && !DataManager.i.SunM[29] && playScore >= 200000)
			{
				DataManager.i.SunM[29] = true;
				MenuControl.i.PopUpMissionAchieved(3,29);
			}
			if(sunM12[9] && !DataManager.i.SunM[30] && distanceWith4Gauges > 900)
			{
				DataManager.i.SunM[30] = true;
				MenuControl.i.PopUpMissionAchieved(3,30);
			}
			if(sunM12[9] && !DataManager.i.SunM[32] && playScore >= 500000)
			{
				DataManager.i.SunM[32] = true;
				MenuControl.i.PopUpMissionAchieved(3,32);
			}
			if(sunM12[10] && !DataManager.i.SunM[33] && distanceWith4Gauges > 1000)
			{
				DataManager.i.SunM[33] = true;
				MenuControl.i.PopUpMissionAchieved(3,33);
			}
			if((sunM12[10] && !DataManager.i.SunM[34] && playScore >= 1000000))
			{
				DataManager.i.SunM[34] = true;
				MenuControl.i.PopUpMissionAchieved(3,34);
			}
			// Sun's last mission also needs her costume slot 1 to be the one selected, and more
			// than 2000 distance with four gauges.
			if(sunM12[10] && !DataManager.i.SunM[35] && selectedCostume[3] == 1 && distanceWith4Gauges > 2000)
			{
				DataManager.i.SunM[35] = true;
				MenuControl.i.PopUpMissionAchieved(3,35);
			}
			break;
		}
	}

	public string CheckEvent()
	{
		if(System.DateTime.Today.Year == 2015 && System.DateTime.Today.Month == 2 && System.DateTime.Today.Day > 15 ||
			 System.DateTime.Today.Year == 2015 && System.DateTime.Today.Month == 3 && System.DateTime.Today.Day < 16)
			return "Nothing";
		return "Nothing";
	}
	//SaveData
	public void SaveOptionData()
	{
		// Each tag string must match the one LoadOptionData checks, or the saved value is never
		// read back.
		ES2.Save(tiltSensitivity,"Gamedata.txt?tag=tiltsensitivity");
		ES2.Save(bgmOn,"Gamedata.txt?tag=bgmon");
		ES2.Save(soundOn,"Gamedata.txt?tag=soundon");
		ES2.Save(vibrationOn,"Gamedata.txt?tag=vibrationon");
		ES2.Save(tutorialOn,"Gamedata.txt?tag=tutorialon");
		ES2.Save(pushOn,"Gamedata.txt?tag=pushon");
	}

	public void SaveNoticeData()
	{
		// Persists a MenuControl flag; LoadNoticeData reads the same tag back into MenuControl.
		ES2.Save(MenuControl.i.noticeSeolShowed,"Gamedata.txt?tag=noticeSeol");
	}

	public void SaveMissionConditionData()
	{
		// Writes every lifetime mission counter to the shared save file under its own tag.
		// ResetPlayData calls this after each run.
		ES2.Save(gUsedShield,"Gamedata.txt?tag=gusedshield");
		ES2.Save(gUsedBoost,"Gamedata.txt?tag=gusedboost");
		ES2.Save(gUsedMagnet,"Gamedata.txt?tag=gusedmagnet");
		ES2.Save(gUsedSlow,"Gamedata.txt?tag=gusedslow");
		ES2.Save(gUsedSoulPlus,"Gamedata.txt?tag=gusedsoulplus");
		ES2.Save(gUsedScorePlus,"Gamedata.txt?tag=gusedscoreplus");
		ES2.Save(usedShield,"Gamedata.txt?tag=usedshield");
		ES2.Save(usedBoost,"Gamedata.txt?tag=usedboost");
		ES2.Save(usedMagnet,"Gamedata.txt?tag=usedmagnet");
		ES2.Save(usedSlow,"Gamedata.txt?tag=usedslow");
		ES2.Save(usedSoulPlus,"Gamedata.txt?tag=usedsoulplus");
		ES2.Save(usedScorePlus,"Gamedata.txt?tag=usedscoreplus");
		ES2.Save(avoidedShutter,"Gamedata.txt?tag=avoidedshutter");
		ES2.Save(avoidedPot,"Gamedata.txt?tag=avoidedpot");
		ES2.Save(avoidedStove,"Gamedata.txt?tag=avoidedstove");
		ES2.Save(avoidedStatue,"Gamedata.txt?tag=avoidedstatue");
		ES2.Save(avoidedRoot,"Gamedata.txt?tag=avoidedroot");
		ES2.Save(avoidedOrgan,"Gamedata.txt?tag=avoidedorgan");
		ES2.Save(avoidedEasel,"Gamedata.txt?tag=avoidedeasel");
		ES2.Save(avoidedDesk,"Gamedata.txt?tag=avoideddesk");
		ES2.Save(avoidedLight,"Gamedata.txt?tag=avoidedlight");
		ES2.Save(dieByShutter,"Gamedata.txt?tag=diebyshutter");
		ES2.Save(dieByEasel,"Gamedata.txt?tag=diebyeasel");
		ES2.Save(dieByDesk,"Gamedata.txt?tag=diebydesk");
		ES2.Save(dieByPot,"Gamedata.txt?tag=diebypot");
		ES2.Save(dieByFall,"Gamedata.txt?tag=diebyfall");
		ES2.Save(dieByStove,"Gamedata.txt?tag=diebystove");
		ES2.Save(dieByOrgan,"Gamedata.txt?tag=diebyorgan");
		ES2.Save(dieByLight,"Gamedata.txt?tag=diebylight");
		ES2.Save(catched,"Gamedata.txt?tag=catched");
		ES2.Save(gCatched,"Gamedata.txt?tag=gcatched");
		ES2.Save(facedGhost,"Gamedata.txt?tag=facedghost");
	}

	public void SaveSelectedCharacterData()
	{
		// Stores the current character and the whole per-character costume array.
		ES2.Save(selectedCharacter,"Gamedata.txt?tag=selectedcharacter");
		ES2.Save(selectedCostume,"Gamedata.txt?tag=selectedcostume");
	}

	//LoadData
	public void LoadData()
	{
		// Called from Start. Each loader keeps a field's initializer value when its tag is absent,
		// so a first launch runs on the defaults declared above.
		LoadOptionData();
		LoadMissionConditionData();
		LoadSelectedCharacterData();
		LoadNoticeData();
	}

	public void LoadOptionData()
	{
		// A missing tag leaves the default; an existing one overrides it.
		if(ES2.Exists("Gamedata.txt?tag=tiltsensitivity"))
			tiltSensitivity = ES2.Load<float>("Gamedata.txt?tag=tiltsensitivity");
		if(ES2.Exists("Gamedata.txt?tag=bgmon"))
			bgmOn = ES2.Load<bool>("Gamedata.txt?tag=bgmon");
		if(ES2.Exists("Gamedata.txt?tag=soundon"))
			soundOn = ES2.Load<bool>("Gamedata.txt?tag=soundon");
		if(ES2.Exists("Gamedata.txt?tag=vibrationon"))
			vibrationOn = ES2.Load<bool>("Gamedata.txt?tag=vibrationon");
		if(ES2.Exists("Gamedata.txt?tag=tutorialon"))
			tutorialOn = ES2.Load<bool>("Gamedata.txt?tag=tutorialon");
		if(ES2.Exists("Gamedata.txt?tag=pushon"))
			pushOn = ES2.Load<bool>("Gamedata.txt?tag=pushon");
	}

	public void LoadMissionConditionData()
	{
		// LoadArray replaces each array wholesale, so later indexing by character depends on the
		// length that was saved.
		if(ES2.Exists("Gamedata.txt?tag=gusedshield"))
			gUsedShield = ES2.LoadArray<int>("Gamedata.txt?tag=gusedshield");
		if(ES2.Exists("Gamedata.txt?tag=gusedboost"))
			gUsedBoost = ES2.LoadArray<int>("Gamedata.txt?tag=gusedboost");
		if(ES2.Exists("Gamedata.txt?tag=gusedmagnet"))
			gUsedMagnet = ES2.LoadArray<int>("Gamedata.txt?tag=gusedmagnet");
		if(ES2.Exists("Gamedata.txt?tag=gusedslow"))
			gUsedSlow = ES2.LoadArray<int>("Gamedata.txt?tag=gusedslow");
		if(ES2.Exists("Gamedata.txt?tag=gusedsoulplus"))
			gUsedSoulPlus = ES2.LoadArray<int>("Gamedata.txt?tag=gusedsoulplus");
		if(ES2.Exists("Gamedata.txt?tag=gusedscoreplus"))
			gUsedScorePlus = ES2.LoadArray<int>("Gamedata.txt?tag=gusedscoreplus");
		if(ES2.Exists("Gamedata.txt?tag=usedshield"))
			usedShield = ES2.LoadArray<int>("Gamedata.txt?tag=usedshield");
		if(ES2.Exists("Gamedata.txt?tag=usedboost"))
			usedBoost = ES2.LoadArray<int>("Gamedata.txt?tag=usedboost");
		if(ES2.Exists("Gamedata.txt?tag=usedmagnet"))
			usedMagnet = ES2.LoadArray<int>("Gamedata.txt?tag=usedmagnet");
		if(ES2.Exists("Gamedata.txt?tag=usedslow"))
			usedSlow = ES2.LoadArray<int>("Gamedata.txt?tag=usedslow");
		if(ES2.Exists("Gamedata.txt?tag=usedsoulplus"))
			usedSoulPlus = ES2.LoadArray<int>("Gamedata.txt?tag=usedsoulplus");
		if(ES2.Exists("Gamedata.txt?tag=usedscoreplus"))
			usedScorePlus = ES2.LoadArray<int>("Gamedata.txt?tag=usedscoreplus");
		if(ES2.Exists("Gamedata.txt?tag=avoidedshutter"))
			avoidedShutter = ES2.LoadArray<int>("Gamedata.txt?tag=avoidedshutter");
		if(ES2.Exists("Gamedata.txt?tag=avoidedpot"))
			avoidedPot = ES2.LoadArray<int>("Gamedata.txt?tag=avoidedpot");
		if(ES2.Exists("Gamedata.txt?tag=avoidedstove"))
			avoidedStove = ES2.LoadArray<int>("Gamedata.txt?tag=avoidedstove");
		if(ES2.Exists("Gamedata.txt?tag=avoidedstatue"))
			avoidedStatue = ES2.LoadArray<int>("Gamedata.txt?tag=avoidedstatue");
		if(ES2.Exists("Gamedata.txt?tag=avoidedroot"))
			avoidedRoot = ES2.LoadArray<int>("Gamedata.txt?tag=avoidedroot");
		if(ES2.Exists("Gamedata.txt?tag=avoidedorgan"))
			avoidedOrgan = ES2.LoadArray<int>("Gamedata.txt?tag=avoidedorgan");
		if(ES2.Exists("Gamedata.txt?tag=avoidedeasel"))
			avoidedEasel = ES2.LoadArray<int>("Gamedata.txt?tag=avoidedeasel");
		if(ES2.Exists("Gamedata.txt?tag=avoideddesk"))
			avoidedDesk = ES2.LoadArray<int>("Gamedata.txt?tag=avoideddesk");
		if(ES2.Exists("Gamedata.txt?tag=avoidedlight"))
			avoidedLight = ES2.LoadArray<int>("Gamedata.txt?tag=avoidedlight");
		if(ES2.Exists("Gamedata.txt?tag=diebyshutter"))
			dieByShutter = ES2.LoadArray<int>("Gamedata.txt?tag=diebyshutter");
		if(ES2.Exists("Gamedata.txt?tag=diebyeasel"))
			dieByEasel = ES2.LoadArray<int>("Gamedata.txt?tag=diebyeasel");
		if(ES2.Exists("Gamedata.txt?tag=diebydesk"))
			dieByDesk = ES2.LoadArray<int>("Gamedata.txt?tag=diebydesk");
		if(ES2.Exists("Gamedata.txt?tag=diebypot"))
			dieByPot = ES2.LoadArray<int>("Gamedata.txt?tag=diebypot");
		if(ES2.Exists("Gamedata.txt?tag=diebyfall"))
			dieByFall = ES2.LoadArray<int>("Gamedata.txt?tag=diebyfall");
		if(ES2.Exists("Gamedata.txt?tag=diebystove"))
			dieByStove = ES2.LoadArray<int>("Gamedata.txt?tag=diebystove");
		if(ES2.Exists("Gamedata.txt?tag=diebyorgan"))
			dieByOrgan = ES2.LoadArray<int>("Gamedata.txt?tag=diebyorgan");
		if(ES2.Exists("Gamedata.txt?tag=diebylight"))
			dieByLight = ES2.LoadArray<int>("Gamedata.txt?tag=diebylight");
		if(ES2.Exists("Gamedata.txt?tag=catched"))
			catched = ES2.Load<int>("Gamedata.txt?tag=catched");
		if(ES2.Exists("Gamedata.txt?tag=gcatched"))
			gCatched = ES2.Load<int>("Gamedata.txt?tag=gcatched");
		if(ES2.Exists("Gamedata.txt?tag=facedghost"))
			facedGhost = ES2.Load<bool>("Gamedata.txt?tag=facedghost");
	}

	public void LoadSelectedCharacterData()
	{
		// The saved character index is used directly as an index elsewhere, so the saved value
		// must be 0 to 3.
		if(ES2.Exists("Gamedata.txt?tag=selectedcharacter"))
			selectedCharacter = ES2.Load<int>("Gamedata.txt?tag=selectedcharacter");
		if(ES2.Exists("Gamedata.txt?tag=selectedcostume"))
			selectedCostume = ES2.LoadArray<int>("Gamedata.txt?tag=selectedcostume");
	}

	public void LoadNoticeData()
	{
		// Writes straight into MenuControl.i, so MenuControl must already have its handle when
		// Start calls LoadData.
		if(ES2.Exists("Gamedata.txt?tag=noticeSeol"))
			MenuControl.i.noticeSeolShowed = ES2.Load<bool>("Gamedata.txt?tag=noticeSeol");
	}
	//Reset Play Data
	public void ResetPlayData()
	{
		// Clears only the per-run values; lifetime counters, mission flags and chapter flags
		// remain. playScore is not cleared here, but Score() overwrites it on its next call.
		gainedSoul = 0;
		tempSoul = 0;
		distance = 0;
		scorePlus = 0;
		soulMultiply = 1;
		usedBlood = 0;
		itemsEquipped = 0;
		itemsUsed = 0;
		gainedItem1 = 0;
		gainedItem2 = 0;
		gainedItem3 = 0;
		gainedItem4 = 0;
		gainedItem5 = 0;
		gainedItem6 = 0;
		distanceWith4Gauges = 0;
		// Saving here is also the point where mission flags set during play by AchievePlayMission
		// reach storage.
		DataManager.i.SaveMissionData();
		SaveMissionConditionData();
	}
}

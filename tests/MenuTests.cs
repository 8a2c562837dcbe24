/*
 * Drives the menu's upgrade, item, character, costume, mission and achievement flows through the
 * same taps a player makes, then checks soul and blood balances, saved flags and UI labels. Each
 * test starts with ToGame on a fresh save folder. It sets balances, levels or flags directly on
 * DataManager to reach a case, then taps the Data, Player, Menu or Main objects. Several tests end
 * with RestartOffline, so the state must come back from the local save alone. One test uses a
 * signed-in Restart, so the state must also come back through the cloud copy.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// Jobs 11-16: upgrades, item shop, characters, costumes, story missions, achievements and rewards.
public class MenuTests : GameTest {
	/// <summary>
	/// Both shortcuts look up the singleton on every access, so no instance is held across a
	/// Restart that replaces them.
	/// </summary>
	static DataManager DM { get { return DataManager.i; } }
	static DataControl Data { get { return DataControl.i; } }

	// pickups under Souls made from the prefab with this tag
	static int Pickups(string tag){
		int n = 0;
		// Counts only direct children of Souls.i, by tag, so a skin change shows up as the pool's
		// pickups moving from one tag to another.
		foreach (Transform t in Souls.i.transform) if (t.gameObject.tag == tag) n++;
		return n;
	}

	// Job 11
	[Fact]
	public void AnUpgradeRaisesTheLevelForItsPriceAndIsSaved(){
		ToGame();
		// 1500 soul buys upgrade 3 from level 0 to 1 for 500. The labels then show the new level,
		// the next price (1000) and the remaining 1000 soul.
		DM.TotalSoul = 1500;
		Tap("Data", "SelectUpgrade", 3);
		Tap("Data", "PurchaseUpgrade");
		Assert.Equal(1, DM.Upgrade3[0]);
		Assert.Equal(1000, DM.TotalSoul);
		Assert.Equal("1", Text("upgradeLevel"));
		Assert.Equal("1000", Text("upgradePrice"));
		Assert.Equal("1000", Text("soulQty"));
		NoErrors();
		// Sign-in is refused, so the level and balance must be read back from the local save.
		RestartOffline();
		Assert.Equal(1, DM.Upgrade3[0]);
		Assert.Equal(1000, DM.TotalSoul);
	}

	[Fact]
	public void UpgradesStopAtFiveAskForSoulWhenShortAndBelongToTheSelectedCharacter(){
		ToGame();
		DM.Upgrade5[0] = 4;
		DM.TotalSoul = 15000;
		Tap("Data", "SelectUpgrade", 5);
		Tap("Data", "PurchaseUpgrade");	// level 4 -> 5 costs 10000
		Assert.Equal(5, DM.Upgrade5[0]);
		Assert.Equal(5000, DM.TotalSoul);
		Assert.Equal("MAX", Text("upgradePrice"));
		Tap("Data", "PurchaseUpgrade");	// capped: nothing spent, no popup
		Assert.Equal(5, DM.Upgrade5[0]);
		Assert.Equal(5000, DM.TotalSoul);
		Assert.False(Shown("AskSoulPopup"));
		// One soul short of the price, the level and balance stay as they were and the ask-soul
		// popup opens, unlike the capped case above.
		DM.Upgrade2[0] = 3;
		DM.TotalSoul = 4999;
		Tap("Data", "SelectUpgrade", 2);
		Tap("Data", "PurchaseUpgrade");	// level 3 costs 5000
		Assert.Equal(3, DM.Upgrade2[0]);
		Assert.Equal(4999, DM.TotalSoul);
		Assert.True(Shown("AskSoulPopup"));
		// another character has its own levels
		DM.SomiUnlocked = true;
		// Levels are kept per character. Upgrade2[1] starts at 0, so the same upgrade costs 500
		// for Somi (4999 leaves 4499), while Darae's Upgrade2[0] stays 3.
		Tap("Player", "SelectCharacter", 1);
		Tap("Data", "PurchaseUpgrade");	// level 0 costs 500
		Assert.Equal(1, DM.Upgrade2[1]);
		Assert.Equal(3, DM.Upgrade2[0]);
		Assert.Equal(4499, DM.TotalSoul);
	}

	// Job 12
	[Fact]
	public void AnItemIsBoughtForItsPriceAndSaved(){
		ToGame();
		DM.TotalSoul = 2500;
		// Item 1 costs 2000, so 2500 leaves 500. The count appears in the first itemQty label, and
		// the buy sound is printed.
		Tap("Data", "PurchaseItem", 1);
		Assert.Equal(1, DM.Item1);
		Assert.Equal(500, DM.TotalSoul);
		Assert.Equal("1", MenuControl.i.itemQty[0].text);
		Assert.Contains("sound: item_buy", output);
		NoErrors();
		RestartOffline();
		Assert.Equal(1, DM.Item1);
		Assert.Equal(500, DM.TotalSoul);
	}

	[Fact]
	public void ItemsStopAtTenAndAskForSoulWhenShort(){
		ToGame();
		DM.Item6 = 9;
		DM.TotalSoul = 12000;
		// At 9, the first buy reaches the cap of 10 for 5000. The second is refused without
		// spending and without a popup, which leaves 7000.
		Tap("Data", "PurchaseItem", 6);	// 5000 each
		Tap("Data", "PurchaseItem", 6);
		Assert.Equal(10, DM.Item6);
		Assert.Equal(7000, DM.TotalSoul);
		Assert.False(Shown("AskSoulPopup"));
		DM.TotalSoul = 3999;
		Tap("Data", "PurchaseItem", 2);	// 4000
		Assert.Equal(0, DM.Item2);
		Assert.Equal(3999, DM.TotalSoul);
		Assert.True(Shown("AskSoulPopup"));
	}

	// Job 13
	[Fact]
	public void ABoughtCharacterIsSelectedAndSaved(){
		ToGame();
		DM.TotalSoul = 80000;
		Tap("Player", "SelectCharacter", 1);	// locked: only marked for the buy button
		Assert.Equal(0, Data.selectedCharacter);
		// The buy acts on the character marked by the last SelectCharacter. Somi costs 75000
		// (80000 leaves 5000), becomes selected, and her lock icon is hidden.
		Tap("Data", "PurchaseCharacter");
		Assert.True(DM.SomiUnlocked);
		Assert.Equal(1, Data.selectedCharacter);
		Assert.Equal(5000, DM.TotalSoul);
		Assert.False(MenuControl.i.characterLock[1].activeSelf);
		NoErrors();
		RestartOffline();
		Assert.True(DM.SomiUnlocked);
		Assert.Equal(1, Data.selectedCharacter);
		Assert.Equal(5000, DM.TotalSoul);
	}

	[Fact]
	public void SunIsSoldOnlyAfterTheStoryAndCharactersOnlyForEnoughSoul(){
		ToGame();
		DM.TotalSoul = 74999;
		Tap("Player", "SelectCharacter", 1);
		Tap("Data", "PurchaseCharacter");
		Assert.False(DM.SomiUnlocked);
		Assert.True(Shown("AskSoulPopup"));

		// Sun: Somi, Kim, Darae's and Somi's last titles, Kim's missions 33 and 34
		DM.SomiUnlocked = DM.KimUnlocked = true;
		DM.TotalSoul = 149999;
		for (int n = 0; n < 34; n++) DM.DaraeM[n] = true;
		for (int n = 0; n < 36; n++) DM.SomiM[n] = true;
		DM.KimM[33] = true;
		// CheckViewMission refreshes the menu after the mission flags are set. While any story
		// requirement is missing, the buy shows the Sun popup before soul is even considered; only
		// then does 149999 hit the soul check.
		Tap("Menu", "CheckViewMission");
		Tap("Player", "SelectCharacter", 3);
		Tap("Data", "PurchaseCharacter");	// Kim's mission 34 missing
		Assert.True(Shown("SunPurchasePopup"));
		Assert.False(DM.SunUnlocked);
		DM.KimM[34] = true;
		Tap("Data", "PurchaseCharacter");	// 150000 needed
		Assert.True(Shown("AskSoulPopup"));
		Assert.False(DM.SunUnlocked);
		// Exactly 150000 is enough, so the soul check is at-least, and the purchase leaves 0.
		DM.TotalSoul = 150000;
		Tap("Data", "PurchaseCharacter");
		Assert.True(DM.SunUnlocked);
		Assert.Equal(3, Data.selectedCharacter);
		Assert.Equal(0, DM.TotalSoul);
	}

	// The cloud copy of soul and blood replaces the local one at a signed-in start.
	[Fact]
	public void SoulSpentInTheMenuStaysSpentAfterASignedInRestart(){
		ToGame();
		// The cloud slot is written while soul is 80000, and the purchase then spends 75000. The
		// signed-in Restart reads the cloud copy, so 5000 survives only if the spent balance
		// reaches what is read at start.
		DM.TotalSoul = 80000;
		DM.SaveSoulData();
		DM.SaveGGCSlot0();	// backed up, as after a shop purchase
		Tap("Player", "SelectCharacter", 1);
		Tap("Data", "PurchaseCharacter");
		Assert.Equal(5000, DM.TotalSoul);
		Restart();
		Assert.True(DM.SomiUnlocked);
		Assert.Equal(5000, DM.TotalSoul);
	}

	// Job 14
	[Fact]
	public void ABoughtCostumeIsUnlockedSelectedByClicksAndSaved(){
		ToGame();
		// Costume 1 costs exactly 75000, so the balance reaches 0. The cstItems alphas then show
		// it unlocked and under the cursor, and costume 0 loses the cursor.
		DM.TotalSoul = 75000;
		Tap("Player", "SelectCostume", 1);	// locked: the buy button shows its price
		Assert.True(MenuControl.i.costumeBuyButton.activeSelf);
		Assert.Equal("75000", MenuControl.i.costumePrice.text);
		Tap("Data", "PurchaseCostume");
		CstItem[] items = MenuControl.i.cstItems;
		Assert.True(DM.DaraeCostume1);
		Assert.Equal(0, DM.TotalSoul);
		Assert.Equal(1, Data.selectedCostume[0]);
		Assert.Equal(0f, items[1].imgLock.alpha);
		Assert.Equal(1f, items[1].imgCousor.alpha);
		Assert.Equal(0f, items[0].imgCousor.alpha);
		Assert.False(MenuControl.i.costumeBuyButton.activeSelf);
		// Clicking an owned costume selects it. Costume 2 is not owned, so its click leaves the
		// selection at 0.
		Tap("Costume0", "OnClick");
		Assert.Equal(0, Data.selectedCostume[0]);
		Assert.Equal(0f, items[1].imgCousor.alpha);
		Tap("Costume2", "OnClick");	// not owned: a click does nothing
		Assert.Equal(0, Data.selectedCostume[0]);
		NoErrors();
		RestartOffline();
		Assert.True(DM.DaraeCostume1);
		Assert.Equal(0f, MenuControl.i.cstItems[1].imgLock.alpha);
		// After the offline restart, the saved costume is unlocked again and can be selected by
		// click.
		Tap("Costume1", "OnClick");
		Assert.Equal(1, Data.selectedCostume[0]);
	}

	[Fact]
	public void CostumesTwoAndThreeCostBloodAndSkinsChangeThePickups(){
		ToGame();
		DM.TotalSoul = 1000000;
		// 199 blood is one short of costume 2. Then 400 pays for costumes 2 and 3 at 200 each,
		// while soul stays at 1000000.
		DM.TotalBlood = 199;
		Tap("Player", "SelectCostume", 2);
		Tap("Data", "PurchaseCostume");	// 200 blood
		Assert.False(DM.DaraeCostume2);
		Assert.True(Shown("AskBloodPopup"));
		DM.TotalBlood = 400;
		Tap("Data", "PurchaseCostume");
		Assert.True(DM.DaraeCostume2);
		Assert.Equal(200, DM.TotalBlood);
		Tap("Player", "SelectCostume", 3);
		Tap("Data", "PurchaseCostume");
		Assert.True(DM.DaraeCostume3);
		Assert.Equal(0, DM.TotalBlood);
		Assert.Equal(1000000, DM.TotalSoul);
		// Costume 3 swaps all 400 pickups under Souls to the Song prefab, and costume 4 swaps them
		// to Gingerbread; Pickups counts them by tag.
		Assert.Equal(400, Pickups("Song"));
		Assert.Equal(0, Pickups("Soul"));
		Tap("Player", "SelectCostume", 4);
		Tap("Data", "PurchaseCostume");	// 300000 soul
		Assert.True(DM.DaraeCostume4);
		Assert.Equal(700000, DM.TotalSoul);
		Assert.Equal(400, Pickups("Gingerbread"));
		Assert.Equal(0, Pickups("Song"));
		// 74999 is one short of costume 1's 75000, so it stays locked and the ask-soul popup
		// opens.
		DM.TotalSoul = 74999;
		Tap("Player", "SelectCostume", 1);
		Tap("Data", "PurchaseCostume");	// 75000 soul
		Assert.False(DM.DaraeCostume1);
		Assert.True(Shown("AskSoulPopup"));
		NoErrors();
	}

	// Job 15
	[Fact]
	public void PassingTheTutorialCompletesTheFirstMissionWithPopupCheckAndTitle(){
		ToGame();
		// With the tutorial flagged as passed, starting a run completes Darae's mission 0 at once
		// and shows its text. After CheckViewMission, title 0 and the mission's check mark are
		// set.
		DM.TutorialPassed = true;
		Tap("Main", "StartGame");
		Assert.True(DM.DaraeM[0]);
		Assert.True(Shown("MissionPopup"));
		Assert.Equal(TextControl.i.daraeMission[0], Text("missionText"));
		Tap("Main", "EndGame");
		Tap("Menu", "CheckViewMission");
		Assert.True(Data.daraeM12[0]);
		Assert.True(Data.daraeMCheck[0].enabled);
		NoErrors();
		RestartOffline();
		Assert.True(DM.DaraeM[0]);
		Assert.True(Data.daraeM12[0]);
	}

	[Fact]
	public void AMissionWaitsForTheTitleBeforeItAndIsSavedOnceDone(){
		ToGame();
		// 10000 soul covers the upgrade-7 buy, yet mission 4 stays open until title 1 is earned.
		// Title 1 needs missions 0 to 3, which are set next and applied by CheckViewMission before
		// the second buy.
		DM.TotalSoul = 10000;
		Tap("Data", "SelectUpgrade", 7);
		Tap("Data", "PurchaseUpgrade");	// mission 4 wants upgrade 7, but title 1 is not earned
		Assert.False(DM.DaraeM[4]);
		Assert.False(Shown("MissionPopup"));
		for (int n = 0; n < 4; n++) DM.DaraeM[n] = true;
		Tap("Menu", "CheckViewMission");
		Assert.True(Data.daraeM12[1]);
		Tap("Data", "PurchaseUpgrade");
		Assert.True(DM.DaraeM[4]);
		Assert.True(Shown("MissionPopup"));
		Assert.Equal(TextControl.i.daraeMission[4], Text("missionText"));
		Assert.True(Data.daraeMCheck[4].enabled);
		RestartOffline();
		Assert.True(DM.DaraeM[4]);
	}

	// Job 16
	[Fact]
	public void AnAchievementIsReportedAndRewardedOnceAndCountedOnTheBadge(){
		ToGame();
		// 375000 pays exactly for costume 1 (75000) and costume 4 (300000). The second buy checks
		// achievements again but must add neither a second report nor a second present.
		DM.TotalSoul = 375000;
		Tap("Player", "SelectCostume", 1);
		Tap("Data", "PurchaseCostume");	// you_became_the_demon
		Tap("Player", "SelectCostume", 4);
		Tap("Data", "PurchaseCostume");	// the achievements are checked again
		Assert.Equal(new[] {"you_became_the_demon"}, PlayGamesPlatform.achievements);
		MbPresent present = Assert.Single(DM.MbPresents);
		Assert.Equal(MbPresent.AchieveType.you_became_the_demon, present.mAchieveType);
		Assert.Equal(MbPresent.PresentType.Soul, present.mPresentType);
		Assert.Equal(DM.AchieveRwValue, present.RwValue);
		// The mail-box badge counts the one unclaimed present, and its root is made visible.
		Assert.Equal("1", MenuControl.i.mailBox.count.text);
		Assert.Equal(1f, MenuControl.i.mailBox.countRoot.alpha);
		NoErrors();
	}

	[Fact]
	public void AchievementsFoundAtStartAreReportedOnceAcrossRestartsAndShownOnTheBadge(){
		ToGame();
		// The saved count makes the next start find the achievement met. The second restart must
		// not report or reward it again.
		Data.gCatched = 10;
		Data.SaveMissionConditionData();
		RestartOffline();
		Assert.Equal(new[] {"evdenia_is_weird"}, PlayGamesPlatform.achievements);
		Assert.Single(DM.MbPresents);
		string badge = MenuControl.i.mailBox.count.text;
		RestartOffline();
		Assert.Single(PlayGamesPlatform.achievements);
		Assert.Single(DM.MbPresents);
		// The badge text was read after the first restart, so this checks what was shown then.
		Assert.Equal("1", badge);	// the badge of the first start
	}
}

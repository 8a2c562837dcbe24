/*
 * Drives the mailbox, the soul shop and the blood shop through taps on the running game. Each test
 * then checks the totals on DataManager, the on-screen counters, the backup in cloud slot 0 and,
 * after RestartOffline, what was saved locally. OpenMailBoxWithPresents builds three presents in a
 * fixed order that the row indexes below rely on. Rows reads the mailbox grid's children in order.
 * Cloud decodes slot 0 as ASCII text of the form "soul,blood".
 */
using System.Collections.Generic;
using System.Text;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// Jobs 17-19: the mailbox, the soul shop, the blood shop.
public class ShopTests : GameTest {
	/// <summary>
	/// Reads DataManager.i on every use, so after a restart it gives the new instance rather than a
	/// stale one.
	/// </summary>
	static DataManager DM { get { return DataManager.i; } }

	// two achievement presents (500 soul each) and one of 5 blood, then the mailbox opened
	void OpenMailBoxWithPresents(){
		ToGame();
		DM.reportAchievement(MbPresent.AchieveType.do_you_understand_the_game);
		DM.reportAchievement(MbPresent.AchieveType.soul);
		// Added straight to the list, unlike the two reported achievements, so this blood present
		// becomes the third row.
		DM.MbPresents.Add(new MbPresent((int)MbPresent.AchieveType.run, MbPresent.MBItemType.ACHIEVEMENT, MbPresent.PresentType.Blood, 5, "", "run"));
		Tap("Menu", "openMailBox");
	}

	// the mailbox rows in order
	static List<MBItem> Rows(){
		List<MBItem> rows = new List<MBItem>();
		// Row order is the grid's child order, which the tests treat as display order.
		foreach (Transform t in Play.Find("MailBoxPanel").GetComponent<MailBoxControl>().itemsGrid.transform) rows.Add(t.GetComponent<MBItem>());
		return rows;
	}

	static void Press(MBItem row){
		row.gameObject.SendMessage("receive");
		// One engine step lets the mailbox apply the receive before the rows or totals are read
		// again.
		Engine.Step();
	}

	static string Cloud(){
		return Encoding.ASCII.GetString(PlayGamesPlatform.cloudSlots[0]);
	}

	// Job 17
	[Fact]
	public void ReceivingARowCreditsItsPresentRemovesItAndTheBadgeFollows(){
		OpenMailBoxWithPresents();
		List<MBItem> rows = Rows();
		Assert.Equal(3, rows.Count);
		Assert.Equal("Reward - 500 Souls", rows[0].title.text);
		Assert.Equal("Do You Like the Game?", rows[0].desc.text);
		Assert.Equal("Soul", rows[1].desc.text);
		Tap("MBItem", "receive");	// the first row
		Assert.Equal(500, DM.TotalSoul);
		Assert.Equal("500", Text("soulQty"));
		Assert.Equal(2, DM.MbPresents.Count);
		Assert.Equal(2, Rows().Count);
		Tap("MailBoxPanel", "close");
		Assert.Equal("2", MenuControl.i.mailBox.count.text);
		Assert.Equal(1f, MenuControl.i.mailBox.countRoot.alpha);
		NoErrors();
	}

	[Fact]
	public void AfterAReceiveTheRestAreRenumberedRespacedAndAllIsSaved(){
		OpenMailBoxWithPresents();
		Press(Rows()[1]);	// the middle row: 500 soul
		List<MBItem> rows = Rows();
		Assert.Equal(new[] {0, 1}, new[] {rows[0].Index, rows[1].Index});
		// The two remaining rows are renumbered 0 and 1 and stay 180 units apart, so rows[1] is
		// now the blood present.
		Assert.Equal(180f, rows[0].transform.localPosition.y - rows[1].transform.localPosition.y);
		Press(rows[1]);	// once the third row: 5 blood
		Assert.Equal(500, DM.TotalSoul);
		Assert.Equal(5, DM.TotalBlood);
		Assert.Equal("5", Text("bloodQty"));
		Assert.Equal(MbPresent.AchieveType.do_you_understand_the_game, Assert.Single(DM.MbPresents).mAchieveType);
		NoErrors();
		RestartOffline();
		Assert.Single(DM.MbPresents);
		Assert.Equal(500, DM.TotalSoul);
		Assert.Equal(5, DM.TotalBlood);
	}

	[Fact]
	public void ReceiveAllCreditsEachPresentOnceAndEmptiesTheList(){
		OpenMailBoxWithPresents();
		Tap("MailBoxPanel", "allReceive");
		Assert.Equal(1000, DM.TotalSoul);
		Assert.Equal(5, DM.TotalBlood);
		Assert.Empty(DM.MbPresents);
		Assert.Empty(Rows());
		Tap("MailBoxPanel", "close");
		Assert.Equal(0f, MenuControl.i.mailBox.countRoot.alpha);
		NoErrors();
		RestartOffline();
		Assert.Empty(DM.MbPresents);
		Assert.Equal(1000, DM.TotalSoul);
		Assert.Equal(5, DM.TotalBlood);
	}

	// Job 18
	[Fact]
	public void BloodBuysSoulInTheShopSavedAndBackedUp(){
		ToGame();
		DM.TotalBlood = 9;
		Tap("Menu", "openShop");
		// With 9 blood, buySoul5 spends 5 and grants 5000 soul, leaving 4 blood; slot 0 then holds
		// "5000,4".
		Tap("Shop", "buySoul5");
		Assert.Equal(4, DM.TotalBlood);
		Assert.Equal(5000, DM.TotalSoul);
		Assert.Equal("5000", Text("soulQty"));
		Assert.Equal("4", Text("bloodQty"));
		Assert.Contains("sound: bonus_soul", output);
		Assert.Equal("5000,4", Cloud());
		Assert.False(DM.ReceiveGGCSlot0Failed);
		NoErrors();
		RestartOffline();
		Assert.Equal(5000, DM.TotalSoul);
		Assert.Equal(4, DM.TotalBlood);
	}

	[Fact]
	public void ASoulPackIsRefusedUnlessBloodCoversIt(){
		ToGame();
		DM.TotalBlood = 4;
		Tap("Menu", "openShop");
		// With 4 blood the 5-blood pack is refused: no blood is spent, no soul is added and no
		// sound plays.
		Tap("Shop", "buySoul5");
		Assert.Equal(4, DM.TotalBlood);
		Assert.Equal(0, DM.TotalSoul);
		Assert.DoesNotContain("sound: bonus_soul", output);
		DM.TotalBlood = 50;	// exactly the price
		Tap("Shop", "buySoul50");
		Assert.Equal(0, DM.TotalBlood);
		Assert.Equal(50000, DM.TotalSoul);
	}

	// Job 19
	[Fact]
	public void TheStoreAnsweringUnpaidAddsNoBloodAndClosesThePopup(){
		ToGame();
		Tap("Menu", "openShop");
		Tap("Shop", "setBloodStore");
		ShopControl shop = Play.Find("Shop").GetComponent<ShopControl>();
		Assert.True(shop.bloodStoreRoot.activeSelf);
		Assert.False(shop.soulStoreRoot.activeSelf);
		Tap("Shop", "buyBlood5");
		Assert.Contains("purchase blood5: not paid", output);
		Assert.Equal(0, DM.TotalBlood);
		Assert.False(Shown("PurchasePopup"));
		NoErrors();
	}

	[Fact]
	public void PaidPacksAddTheirBloodAndAreSaved(){
		ToGame();
		Tap("Menu", "openShop");
		Tap("Shop", "setBloodStore");
		string[] packs = {"buyBlood5", "buyBlood50", "buyBlood150", "buyBlood500"};
		// Running totals: 5, then 5+50=55, 55+150=205, 205+500=705.
		int[] blood = {5, 55, 205, 705};
		for (int n = 0; n < packs.Length; n++) {
			// Set before every tap, since the test above shows the store answering unpaid without
			// it.
			GoogleIAB.payNext = true;
			Tap("Shop", packs[n]);
			Assert.Equal(blood[n], DM.TotalBlood);
		}
		Assert.Equal("705", Text("bloodQty"));
		Assert.False(Shown("PurchasePopup"));
		Assert.Equal("0,705", Cloud());
		NoErrors();
		RestartOffline();
		Assert.Equal(705, DM.TotalBlood);
	}
}

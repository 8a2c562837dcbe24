using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Job 20: the Social screen (login panel or friends ranking, login reward, requests, focus pause).
public class SocialTests : GameTest {
	SocialControl social;

	// the game's title panel, with friends on Facebook, then the Social screen opened
	void OpenSocial(){
		SPFacebook fb = Singleton<SPFacebook>.instance;
		fb.friends.Add(new FacebookUserInfo("11", "Ann", 500));
		fb.friends.Add(new FacebookUserInfo("12", "Bob", 300));
		fb.friends.Add(new FacebookUserInfo("13", "Cid", 900));
		fb.friends.Add(new FacebookUserInfo("14", "Dan", 100));
		fb.userScore = 200;
		ToGame();
		Play.Do("open Social");
		social = SocialControl.instance;
	}

	List<RankItem> Rows(){
		List<RankItem> rows = new List<RankItem>();
		foreach (Transform t in social.uiRankGrid.transform) rows.Add(t.GetComponent<RankItem>());
		return rows;
	}

	void Reopen(){
		Play.Do("close Social");
		Play.Do("open Social");
	}

	// the job: login panel, a login made here, the reward popup paid in soul, the ranking shown
	[Fact]
	public void LoggingInOnTheSocialScreenPaysTheRewardAndShowsTheRanking(){
		OpenSocial();
		Assert.True(social.loginRoot.activeSelf);
		Assert.False(social.rankRoot.activeSelf);
		Assert.True(social.rewardDesc.activeSelf);

		Tap("Social", "requestFBLogin");
		Assert.True(Shown("RewardPopup"));
		Assert.Equal("1000 소울", Text("valueText"));
		Assert.False(social.loginRoot.activeSelf);
		Assert.True(social.rankRoot.activeSelf);
		Assert.Equal(5, Rows().Count);

		Tap("RewardPopup", "receive");
		Assert.False(Shown("RewardPopup"));
		Assert.Equal(1000, DataManager.i.TotalSoul);
		Assert.Equal("1000", Text("soulQty"));
		Assert.True(DataManager.i.RcvFBLoginCps);
		NoErrors();
	}

	// the reward once: not again on reopening, kept over a restart, where the logged-out panel hides the hint
	[Fact]
	public void TheLoginRewardIsPaidOnceAndItsHintStaysHiddenAfterARestart(){
		OpenSocial();
		Tap("Social", "requestFBLogin");
		Tap("RewardPopup", "receive");
		Reopen();
		Assert.False(Shown("RewardPopup"));
		Tap("Social", "requestFBLogin");
		Assert.False(Shown("RewardPopup"));
		Assert.Equal(1000, DataManager.i.TotalSoul);

		Restart();
		Play.Do("open Social");
		Assert.True(DataManager.i.RcvFBLoginCps);
		Assert.True(SocialControl.instance.loginRoot.activeSelf);
		Assert.False(SocialControl.instance.rewardDesc.activeSelf);
		NoErrors();
		// the paid soul is kept (fails: the stale cloud slot 0 "0,0" replaces it at the signed-in start)
		Assert.Equal(1000, DataManager.i.TotalSoul);
	}

	// an open session: ranking at once, no reward popup; rows by score with name, rank icon or number, score, 160 apart
	[Fact]
	public void RankingRowsFollowTheFriendsScores(){
		Singleton<SPFacebook>.instance.Login("email");
		OpenSocial();
		Assert.False(Shown("RewardPopup"));
		Assert.True(social.rankRoot.activeSelf);
		Engine.Step();
		Reopen();
		List<RankItem> rows = Rows();
		string[] names = {"Cid", "Ann", "Bob", "Me", "Dan"};
		string[] scores = {"900", "500", "300", "200", "100"};
		Assert.Equal(5, rows.Count);
		for (int n = 0; n < 5; n++) {
			Assert.Equal(names[n], rows[n].userName.text);
			Assert.Equal(scores[n], rows[n].userScore.text);
			Assert.Equal(-160f * n, rows[n].transform.localPosition.y);
			if (n < 3) {
				Assert.Equal((n + 1).ToString(), rows[n].userIconRank.spriteName);
				Assert.Equal(1f, rows[n].userIconRank.alpha);
				Assert.Equal(0f, rows[n].userRank.alpha);
			} else {
				Assert.Equal((n + 1).ToString(), rows[n].userRank.text);
				Assert.Equal(1f, rows[n].userRank.alpha);
				Assert.Equal(0f, rows[n].userIconRank.alpha);
			}
		}
		Engine.Step();
		NoErrors();
	}

	// a request to one friend disables only that row's button; the request dialogs pause game time while away
	[Fact]
	public void ARequestDisablesItsRowAndFocusLossPausesGameTime(){
		Singleton<SPFacebook>.instance.Login("email");
		OpenSocial();
		List<float> scales = new List<float>();
		Singleton<SPFacebook>.instance.addEventListener("OnFocusChanged", e => scales.Add(Time.timeScale));
		List<RankItem> rows = Rows();
		rows[1].gameObject.SendMessage("requestToFriend");
		Engine.Step();
		Assert.False(rows[1].btnSoul.GetComponent<BoxCollider>().enabled);
		Assert.Equal(new Color(0.39f, 0.39f, 0.39f), rows[1].btnSoul.GetComponent<UIButtonColor>().defaultColor);
		Assert.True(rows[0].btnSoul.GetComponent<BoxCollider>().enabled);
		Assert.True(rows[2].btnSoul.GetComponent<BoxCollider>().enabled);
		Assert.Contains(output, l => l.StartsWith("Facebook request to 11:"));
		Assert.Equal(new float[] {0f, 1f}, scales);

		// inviting friends from the popup closes it
		Tap("Social", "showPopupRequestFriend");
		Assert.True(social.popupPannel.activeSelf);
		Tap("Social", "requestToFriends");
		Assert.False(social.popupPannel.activeSelf);
		Assert.Equal(new float[] {0f, 1f, 0f, 1f}, scales);
		Assert.Equal(1f, Time.timeScale);
		NoErrors();
	}
}

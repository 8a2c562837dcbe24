using System.Collections.Generic;
using System.Linq;
using System.Text;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// Jobs 1-4: the logo, sign-in and save data, guest and Facebook login, loading with tips.
public class StartTests : GameTest {
	[Fact]
	public void TheStartRunsFromTheLogoToTheGameTitlePanel(){
		ToGame();
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.True(MenuControl.i.titlePanel.activeInHierarchy);
		Assert.NotNull(DataManager.i);
		NoErrors();
	}

	// the Title scene up to the login screen (logo over)
	void ToLogin(){
		Engine.LoadScene("Title");
		Engine.Run(8);
	}

	// a new start on the same save folder and the same cloud
	void Reboot(){
		Engine.Reset();
		Scenes.Register();
		output.Clear();
		ToLogin();
	}

	int Refusals(){
		return output.Count(l => l.Contains("sign-in: refused"));
	}

	void AssertLoginButtons(){
		Assert.True(Shown("btnGuestLogin"));
		Assert.True(Shown("btnFBLogin"));
		Assert.False(LoginControl.i.loading.activeSelf);
		Assert.Equal("guest login", Text("guestLoginLabel"));
	}

	static void Cloud(string soulBlood){
		PlayGamesPlatform.cloudSlots[0] = Encoding.ASCII.GetBytes(soulBlood);
	}

	// Job 1: fade in (3 s), stay (1 s), fade out (3 s), then the title root opens and the logo closes
	[Fact]
	public void TheLogoFadesInStaysFadesOutThenOpensTheTitle(){
		Engine.LoadScene("Title");
		GameObject logo = Play.Find("Logo");
		Engine.Run(1.5f);
		Assert.InRange(GUI.color.a, 0.4f, 0.6f);
		Engine.Run(2.2f);
		Assert.Equal(1f, GUI.color.a);
		Engine.Run(1.8f);
		Assert.InRange(GUI.color.a, 0.4f, 0.6f);
		Engine.Run(1.3f);
		Assert.True(logo.activeSelf);
		Assert.False(Play.Find("TitleRoot").activeSelf);
		Engine.Run(0.4f);
		Assert.False(logo.activeSelf);
		Assert.True(Play.Find("TitleRoot").activeSelf);
		Assert.True(Shown("Login"));
		NoErrors();
	}

	// Job 2: signed in, empty cloud slot 0 -> local soul and blood uploaded, then the guest and Facebook buttons
	[Fact]
	public void SignInUploadsToAnEmptyCloudSlotThenShowsTheLoginButtons(){
		ToLogin();
		Assert.Equal("0,0", Encoding.ASCII.GetString(PlayGamesPlatform.cloudSlots[0]));
		Assert.False(DataManager.i.ReceiveGGCSlot0Failed);
		Assert.Equal(0, Refusals());
		AssertLoginButtons();
		NoErrors();
	}

	// cloud slot 0 replaces the local soul and blood (and is saved locally); a refused sign-in with a local save uses it at once
	[Fact]
	public void TheCloudBackupReplacesLocalValuesAndARefusedSignInUsesTheLocalSave(){
		Cloud("450,3");
		ToLogin();
		Assert.Equal(450, DataManager.i.TotalSoul);
		Assert.Equal(3, DataManager.i.TotalBlood);
		AssertLoginButtons();

		// the local save now holds 450/3; the cloud's 900/7 wins over it
		Cloud("900,7");
		Reboot();
		Assert.Equal(900, DataManager.i.TotalSoul);
		Assert.Equal(7, DataManager.i.TotalBlood);

		// refused with a local save: no retry, no cloud read, the local values
		PlayGamesPlatform.refuseSignIn = true;
		Cloud("5,5");
		Reboot();
		Assert.Equal(1, Refusals());
		Assert.Equal(900, DataManager.i.TotalSoul);
		Assert.Equal(7, DataManager.i.TotalBlood);
		AssertLoginButtons();
		NoErrors();
	}

	// refused with no local save: asked once more, then the (default) local data and the buttons
	[Fact]
	public void ARefusedSignInWithoutALocalSaveIsRetriedOnce(){
		PlayGamesPlatform.refuseSignIn = true;
		ToLogin();
		Assert.Equal(2, Refusals());
		Assert.Empty(PlayGamesPlatform.cloudSlots);
		Assert.Equal(0, DataManager.i.TotalSoul);
		AssertLoginButtons();
		NoErrors();
	}

	// Job 3: the Facebook button logs in, loads user data and score, then the game; the login present is set
	[Fact]
	public void TheFacebookButtonLogsInAndLoadsTheGame(){
		ToLogin();
		Tap("Login", "requestFBLogin");
		Assert.True(Singleton<SPFacebook>.instance.IsLoggedIn);
		Assert.True(DataManager.i.RcvFBLoginPresent);
		Assert.True(Play.Find("Loading").activeSelf);
		Engine.Run(3);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.True(DataManager.i.RcvFBLoginPresent);
		NoErrors();
	}

	// a session already open at start: no buttons, straight to loading, and no login present
	[Fact]
	public void AnOpenFacebookSessionGoesStraightToLoadingWithoutTheLoginPresent(){
		Singleton<SPFacebook>.instance.Login("email");
		ToLogin();
		Assert.False(Play.Find("btnGuestLogin").activeSelf);
		Assert.False(Play.Find("Login").activeSelf);
		Assert.True(Play.Find("Loading").activeSelf);
		Engine.Run(3);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.False(DataManager.i.RcvFBLoginPresent);
		NoErrors();
	}

	// Job 4: three different tips while "Game" loads, each on the tab its id asks for; the game runs after, DataManager kept
	[Fact]
	public void LoadingShowsThreeDifferentTipsThenRunsTheGame(){
		ToLogin();
		DataManager kept = DataManager.i;
		LoadingControl loading = Play.Find("Loading").GetComponent<LoadingControl>();
		UnityEngine.Random.seed = 1;	// tips 5, 2, 10: both tabs
		Tap("Login", "requestGuestLogin");
		List<int> tips = new List<int>();
		for (int f = 0; f < 200 && Application.loadedLevelName != "Game"; f++) {
			int[] on = Enumerable.Range(0, 22).Where(n => loading.tipDesc[n].activeSelf).ToArray();
			Assert.Single(on);
			int id = on[0];
			bool tab2 = id >= 9 && id <= 14;
			Assert.Equal(tab2, loading.tabContent2.activeSelf);
			Assert.Equal(!tab2, loading.tabContent1.activeSelf);
			if (tab2) Assert.Equal("< How to get through obstacles? >", loading.title2.text);
			else Assert.StartsWith("< ", loading.title1.text);
			if (tips.Count == 0 || tips[tips.Count - 1] != id) tips.Add(id);
			Engine.Step();
		}
		Assert.Equal(3, tips.Distinct().Count());
		Assert.Equal(3, tips.Count);
		Assert.Contains(tips, id => id >= 9 && id <= 14);
		Assert.Contains(tips, id => id < 9 || id > 14);
		Engine.Step();
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Same(kept, DataManager.i);
		Assert.True(MenuControl.i.titlePanel.activeInHierarchy);
		NoErrors();
	}
}

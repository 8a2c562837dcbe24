using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// Jobs 5 (texts in the device language), 7 (settings kept), 21 (push rewards), 23 (debug log),
// and the save/load rules the other jobs rest on.
public class DataTests : GameTest {
	const string TAG = "Gamedata.txt?tag=";

	static void Push(Dictionary<string, object> data){
		GameThrive.Deliver("push", data);
		Engine.Step();
	}

	// job 5: an English device gets the English titles, missions and story files
	[Fact]
	public void AnEnglishDeviceGetsEnglishTitlesAndMissions(){
		ToGame();
		Assert.Equal("English", Localization.language);
		Assert.Equal("Ripped Picture", Text("daraeTitle0"));
		Assert.Equal("Broken Bracelet", Text("daraeTitle11"));
		Assert.Equal("Unlock Tammy.", Text("daraeMission33"));
		Assert.Equal("Unlock Mrs. Kim.", Text("somiMission35"));
		Assert.Equal("Dark Red Blood", Text("sunTitle11"));
		Assert.Equal("Get 4 Soul pieces with Bloody School Uniform and run 2,000 meters.", Text("sunMission35"));
		Assert.NotNull(TextControl.i.daraeLines);
		Assert.NotNull(TextControl.i.sunLines);
		Assert.Equal("titleE", LoginControl.i.titleImage.spriteName);
		NoErrors();
	}

	// a Korean device: Korean texts in the labels, the title sprite and the mailbox titles
	[Fact]
	public void AKoreanDeviceGetsKoreanTexts(){
		Language("ko-KR");
		ToGame();
		Assert.Equal("Korean", Localization.language);
		Assert.Equal("찢어진 사진", Text("daraeTitle0"));
		Assert.Equal("소미 캐릭터 구입하기", Text("daraeMission33"));
		Assert.Equal("학생 대표 발표문", Text("sunTitle0"));
		Assert.Equal("김선생 캐릭터 구입하기", Text("somiMission35"));
		Assert.NotNull(TextControl.i.kimLines);
		Assert.Equal("title", LoginControl.i.titleImage.spriteName);
		DataManager.i.reportAchievement(MbPresent.AchieveType.run);
		Assert.Equal("업적보상 - 500 소울", DataManager.i.MbPresents[0].StrTitle);
		NoErrors();
	}

	// job 7: the settings survive a restart and drive the muting
	[Fact]
	public void SettingsSurviveARestartAndMuteTheSound(){
		ToGame();
		DataControl d = DataControl.i;
		d.tiltSensitivity = 0.8f;
		d.bgmOn = d.soundOn = d.vibrationOn = d.tutorialOn = d.pushOn = false;
		d.SaveOptionData();
		output.Clear();
		Restart();
		d = DataControl.i;
		Assert.Equal(0.8f, d.tiltSensitivity);
		Assert.False(d.bgmOn || d.soundOn || d.vibrationOn || d.tutorialOn || d.pushOn);
		Assert.True(SoundControl.i.bgmTitle.mute);
		Assert.True(SoundControl.i.bTap.mute);
		Assert.DoesNotContain(output, l => l.StartsWith("sound: "));
		SoundControl.i.PlayVib();
		Engine.Run(0.5f);
		Assert.Equal(0, Handheld.vibrations);
		NoErrors();
	}

	// music and effects follow their own setting each
	[Fact]
	public void MusicAndEffectsAreMutedSeparately(){
		ToGame();
		DataControl.i.soundOn = false;
		DataControl.i.SaveOptionData();
		output.Clear();
		Restart();
		Assert.False(SoundControl.i.bgmTitle.mute);
		Assert.True(SoundControl.i.bTap.mute);
		Assert.Contains("sound: bgm_title", output);

		DataControl.i.bgmOn = false;
		DataControl.i.soundOn = true;
		DataControl.i.SaveOptionData();
		Restart();
		Assert.True(SoundControl.i.bgmTitle.mute);
		Assert.True(SoundControl.i.bgmTitleVoice.mute);
		Assert.False(SoundControl.i.bTap.mute);
		Assert.False(SoundControl.i.daraeSelect.mute);
	}

	// mission counters (saved when a run is reset) and the chosen character and costume survive a restart
	[Fact]
	public void MissionConditionsAndTheChosenCostumeSurviveARestart(){
		ToGame();
		DataControl d = DataControl.i;
		d.dieByDesk[2] = 2;
		d.avoidedLight[3] = 5;
		d.gUsedShield[0] = 1;
		d.usedScorePlus[1] = 3;
		d.catched = 1;
		d.gCatched = 4;
		d.facedGhost = true;
		d.distance = 300;
		DataManager.i.SomiUnlocked = DataManager.i.SomiCostume2 = true;
		DataManager.i.SaveCharacterData();
		Tap("Player", "SelectCharacter", 1);
		Tap("Player", "SelectCostume", 2);
		Tap("Main", "EndGame");
		Assert.Equal(0, (int)DataControl.i.distance);
		Restart();
		d = DataControl.i;
		Assert.Equal(new int[] {0, 0, 2, 0}, d.dieByDesk);
		Assert.Equal(5, d.avoidedLight[3]);
		Assert.Equal(1, d.gUsedShield[0]);
		Assert.Equal(3, d.usedScorePlus[1]);
		Assert.Equal(1, d.catched);
		Assert.Equal(4, d.gCatched);
		Assert.True(d.facedGhost);
		Assert.Equal(1, d.selectedCharacter);
		Assert.Equal(new int[] {0, 2, 0, 0}, d.selectedCostume);
		Assert.Equal(1f, MenuControl.i.cstItems[7].imgCousor.alpha);
		Assert.Equal(0f, MenuControl.i.cstItems[5].imgCousor.alpha);
		NoErrors();
	}

	// DataManager's state comes back signed in (cloud matching) and with sign-in refused;
	// a cloud slot 0 that differs replaces soul and blood, and that is saved
	[Fact]
	public void SavedStateSurvivesARestartSignedInOrNot(){
		ToGame();
		DataManager m = DataManager.i;
		m.TotalSoul = 1234;
		m.TotalBlood = 56;
		m.Upgrade3[1] = 2;
		m.Item4 = 7;
		m.KimUnlocked = m.SunCostume3 = m.Slot2Unlock = true;
		m.DaraeM[5] = m.SunM[35] = true;
		m.TutorialPassed = m.GAchReceived[0] = true;
		m.RcvFBLoginPresent = true;
		m.reportAchievement(MbPresent.AchieveType.run);
		m.SaveDataInLocal();
		m.SaveGGCSlot0();
		Restart();
		CheckSaved();
		RestartOffline();
		CheckSaved();

		PlayGamesPlatform.refuseSignIn = false;
		PlayGamesPlatform.cloudSlots[0] = Encoding.ASCII.GetBytes("777,33");
		Restart();
		Assert.Equal(777, DataManager.i.TotalSoul);
		Assert.Equal(33, DataManager.i.TotalBlood);
		Assert.Equal("777", Text("soulQty"));
		Assert.Equal(777, ES2.Load<int>(TAG + "coin"));
		Assert.Equal(7, DataManager.i.Item4);
		NoErrors();
	}

	void CheckSaved(){
		DataManager m = DataManager.i;
		Assert.Equal(1234, m.TotalSoul);
		Assert.Equal(56, m.TotalBlood);
		Assert.Equal(2, m.Upgrade3[1]);
		Assert.Equal(7, m.Item4);
		Assert.True(m.KimUnlocked && m.SunCostume3 && m.Slot2Unlock);
		Assert.False(m.SomiUnlocked || m.SunCostume2 || m.Slot3Unlock);
		Assert.True(m.DaraeM[5] && m.SunM[35] && m.TutorialPassed && m.RcvFBLoginPresent);
		Assert.True(m.GAchReceived[(int)MbPresent.AchieveType.run]);
		Assert.Single(m.MbPresents);
		Assert.Equal(MbPresent.AchieveType.run, m.MbPresents[0].mAchieveType);
		Assert.Equal(500, m.MbPresents[0].RwValue);
		Assert.Equal("Reward - 500 Souls", m.MbPresents[0].StrTitle);
		Assert.Equal("1234", Text("soulQty"));
		Assert.Equal("7", Play.Find("itemQty3").GetComponent<UILabel>().text);
	}

	// job 21: a push with "soul" adds it, saves it and shows the push popup
	[Fact]
	public void APushWithSoulAddsItAndShowsThePopup(){
		ToGame();
		Play.Do("push soul 300");
		Assert.Equal(300, DataManager.i.TotalSoul);
		Assert.Equal("300", Text("soulQty"));
		Assert.True(Shown("PushPopup"));
		Assert.Equal("300 soul", Text("pushText"));
		Assert.Equal(300, ES2.Load<int>(TAG + "coin"));
		NoErrors();
	}

	// a push without soul or blood does nothing; a blood push is kept over a restart
	[Fact]
	public void APushOfBloodIsKeptAndOthersDoNothing(){
		ToGame();
		Push(null);
		Push(new Dictionary<string, object> {{"gift", "9"}});
		Assert.Equal(0, DataManager.i.TotalSoul);
		Assert.Equal(0, DataManager.i.TotalBlood);
		Assert.False(Shown("PushPopup"));

		Push(new Dictionary<string, object> {{"blood", 50}});
		Assert.Equal(50, DataManager.i.TotalBlood);
		Assert.Equal("50", Text("bloodQty"));
		Assert.Equal("50 blood", Text("pushText"));
		Play.Do("push soul 20");
		Restart();
		Assert.Equal(50, DataManager.i.TotalBlood);
		Assert.Equal(20, DataManager.i.TotalSoul);
		NoErrors();
	}

	// job 23: AdDebug reaches the log in this DEBUG build, and only DEBUG builds keep the calls
	[Fact]
	public void AdDebugLogsInADebugBuild(){
		AdDebug.Log("ad shown");
		AdDebug.LogWarning("ad slow");
		AdDebug.LogError("ad failed");
		Assert.Equal(new[] {"ad shown", "Warning: ad slow", "Error: ad failed"}, output);
		foreach (string name in new[] {"Log", "LogWarning", "LogError"}) {
			Assert.Equal("DEBUG", typeof(AdDebug).GetMethod(name).GetCustomAttribute<ConditionalAttribute>().ConditionString);
		}
	}
}

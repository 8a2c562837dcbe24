/*
 * Plays runs through the title's taps and Play.Do events, advancing time with Engine.Run, and
 * checks distance, score, death handling, pause, respawn, obscured values and sounds. Timings are
 * checked by bracketing: a state must be absent just before a delay ends and present just after
 * it. Some tests write the tutorial-passed key with ES2 before ToGame, so the loaded save makes a
 * death final rather than a tutorial respawn.
 */
using System;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.Detectors;
using UnityEngine;
using Xunit;

// Jobs 8 (a run), 22 (run values kept obscured) and 6 (sound).
public class RunTests : GameTest {
	// a save whose tutorial is already passed, so a death is a real one
	void TutorialPassed(){
		// Must be called before ToGame, because the key is written straight to the save file that
		// the game reads at load.
		ES2.Save(true, "Gamedata.txt?tag=tutorialpassed");
	}

	// the title's start button
	void StartRun(){
		// ToPlayPanel comes first so the play panel is showing; FocusLossPausesOnlyOnThePlayPanel
		// starts without it to test the difference.
		Tap("Menu", "ToPlayPanel");
		Tap("Main", "StartGame");
	}

	int Distance(){
		return DataControl.i.distance;
	}

	[Fact]
	public void ARunStartsAtZeroWithMusicAndCountsDistanceAndScore(){
		ToGame();
		StartRun();
		Assert.True(MainControl.i.playing);
		Assert.True(Shown("PlayPanel"));
		Assert.Equal(0, DataControl.i.Score());
		Assert.Contains("sound: bgm_new", output);
		Engine.Run(3);
		// Distance grows about 10 per second, so 3 s gives roughly 30, with a margin for frame
		// steps.
		Assert.InRange(Distance(), 25, 31);
		DataControl.i.gainedSoul = 3;
		DataControl.i.scorePlus = 7;
		Engine.Step();
		Assert.Equal(Distance().ToString(), Text("distanceQty"));
		// The label matches distance*100 + gainedSoul*10 + scorePlus, so 3 souls and a 7 bonus add
		// 37.
		Assert.Equal((Distance() * 100 + 37).ToString(), Text("scoreQty"));
		NoErrors();
	}

	[Fact]
	public void TheTutorialRespawnsADeathAndEndsAt1000Metres(){
		ToGame();
		StartRun();
		// In the tutorial, a hit stops play for between 1.4 and 1.6 s and then respawns the
		// player. About 100 s reaches the end of the tutorial, which moves to stage 2 and marks it
		// passed.
		Play.Do("hit");
		Engine.Run(1.4f);
		Assert.False(MainControl.i.playing);
		Engine.Run(0.2f);
		Assert.True(MainControl.i.playing);
		Assert.False(Player.i.pDied);
		Assert.Contains("sound: respawn", output);
		Engine.Run(97);
		Assert.True(Corridors.i.stageTutorial);
		Engine.Run(3);
		Assert.Equal(2, Corridors.i.currentStage);
		Assert.False(Corridors.i.stageTutorial);
		Assert.True(DataManager.i.TutorialPassed);
		// now a death ends the run
		Play.Do("hit");
		Engine.Run(1.4f);
		Assert.True(Shown("OverPanel"));
		NoErrors();
	}

	[Fact]
	public void GameOverWaitsByKindOfDeathAndBanksTheSouls(){
		TutorialPassed();
		ToGame();
		int soul = DataManager.i.TotalSoul;
		StartRun();
		Engine.Run(1);
		DataControl.i.gainedSoul = 25;
		Play.Do("hit");
		// A plain hit opens the game-over panel between 1.25 and 1.35 s, and the run's 25 souls
		// are banked into TotalSoul by then.
		Engine.Run(1.25f);
		Assert.False(Shown("OverPanel"));
		Engine.Run(0.1f);
		Assert.True(Shown("OverPanel"));
		Assert.Equal(DataControl.i.Score().ToString(), Text("overScore"));
		Assert.Equal(soul + 25, DataManager.i.TotalSoul);

		// a fall: 0.5 s
		Tap("Main", "RetryGame");
		Assert.True(MainControl.i.playing);
		Assert.Equal(0, Distance());
		// A fall is made by setting both flags; its panel appears between 0.45 and 0.55 s.
		Player.i.pFalling = true;
		Player.i.pDied = true;
		Engine.Run(0.45f);
		Assert.False(Shown("OverPanel"));
		Engine.Run(0.1f);
		Assert.True(Shown("OverPanel"));

		// caught by the dead sun: 2.9 s
		Tap("Main", "RetryGame");
		// With the dead sun catching, the wait is between 2.85 and 2.95 s.
		DeadSun.i.catching = true;
		Play.Do("hit");
		Engine.Run(2.85f);
		Assert.False(Shown("OverPanel"));
		Engine.Run(0.1f);
		Assert.True(Shown("OverPanel"));

		// saved here; after a restart the signed-in start must not lose it
		Assert.Equal(soul + 25, ES2.Load<int>("Gamedata.txt?tag=coin"));
		Restart();
		Assert.Equal(soul + 25, DataManager.i.TotalSoul);
		NoErrors();
	}

	[Fact]
	public void PauseIsRefusedWhileDyingOrFallingThenResumeRetryAndEndWork(){
		ToGame();
		StartRun();
		Engine.Run(1);
		// Pause is refused while falling and while dying. After the tutorial respawn it is
		// accepted and freezes distance until resume, which again gains about 10 in a second.
		Player.i.pFalling = true;
		Tap("Main", "PauseGame");
		Assert.True(MainControl.i.playing);
		Assert.False(Shown("PausePanel"));
		Player.i.pFalling = false;
		Play.Do("hit");
		Tap("Main", "PauseGame");
		Assert.False(Shown("PausePanel"));
		Engine.Run(1.6f);	// respawned (tutorial)
		Assert.True(MainControl.i.playing);

		Tap("Main", "PauseGame");
		Assert.True(Shown("PausePanel"));
		int d = Distance();
		Engine.Run(1);
		Assert.Equal(d, Distance());
		Tap("Main", "ResumeGame");
		Assert.True(Shown("PlayPanel"));
		Engine.Run(1);
		Assert.InRange(Distance(), d + 9, d + 11);

		Tap("Main", "RetryGame");
		Assert.True(MainControl.i.playing);
		// Retry resets distance to 0, though a frame may add up to 1. EndGame returns to the
		// title, and distance stays 0 afterwards.
		Assert.InRange(Distance(), 0, 1);
		Tap("Main", "EndGame");
		Assert.True(Shown("TitlePanel"));
		Assert.False(MainControl.i.playing);
		Engine.Run(1);
		Assert.Equal(0, Distance());
		NoErrors();
	}

	[Fact]
	public void FocusLossPausesOnlyOnThePlayPanel(){
		ToGame();
		// playing, but still on the title (the start program's "tap Main StartGame")
		Tap("Main", "StartGame");
		// Losing focus on the title leaves the run going. On the play panel it pauses, and
		// regaining focus does not resume.
		Play.Do("focus off");
		Assert.True(MainControl.i.playing);
		Assert.False(Shown("PausePanel"));
		Tap("Main", "EndGame");

		StartRun();
		Play.Do("focus off");
		Assert.True(Shown("PausePanel"));
		Assert.False(MainControl.i.playing);
		Play.Do("focus on");
		Assert.True(Shown("PausePanel"));
		NoErrors();
	}

	[Fact]
	public void AutoRespawnIsSpentOnceOutsideTheTutorial(){
		ToGame();
		// Only costume 2 grants auto-respawn. In the tutorial a death respawns without spending
		// it; after the tutorial, the first death spends it and the second ends the run.
		DataControl.i.selectedCostume[0] = 1;
		StartRun();
		Assert.False(Player.i.autoRespawn);
		Tap("Main", "EndGame");

		DataControl.i.selectedCostume[0] = 2;
		StartRun();
		Assert.True(Player.i.autoRespawn);
		Play.Do("hit");
		Engine.Run(1.6f);
		Assert.True(MainControl.i.playing);
		Assert.True(Player.i.autoRespawn);	// the tutorial does not spend it

		DataManager.i.TutorialPassed = true;
		Tap("Main", "EndGame");
		StartRun();
		Play.Do("hit");
		Engine.Run(1.6f);
		Assert.True(MainControl.i.playing);
		Assert.False(Player.i.autoRespawn);
		Assert.False(Shown("OverPanel"));
		Play.Do("hit");
		Engine.Run(1.4f);
		Assert.True(Shown("OverPanel"));
		NoErrors();
	}

	[Fact]
	public void RunValuesAreObscuredAndTamperingIsDetected(){
		ToGame();
		// The detector keeps its callback in a private static field. Reading it shows that
		// MainControl registered OnObscuredTypeCheatingDetected at load.
		FieldInfo cb = typeof(ObscuredCheatingDetector).GetField("callback", BindingFlags.NonPublic | BindingFlags.Static);
		Action started = (Action)cb.GetValue(null);
		Assert.Same(MainControl.i, started.Target);
		Assert.Equal("OnObscuredTypeCheatingDetected", started.Method.Name);

		StartRun();
		Engine.Run(2);
		DataControl d = DataControl.i;
		int plain = d.distance;
		Assert.InRange(plain, 15, 21);
		// The stored hiddenValue differs from the plain distance, and Score computes from the
		// obscured fields, so 45 souls give 450.
		Assert.NotEqual(plain, d.distance.hiddenValue);
		d.gainedSoul = 40;
		d.gainedSoul += 5;
		Assert.True(d.gainedSoul >= 45 && d.gainedSoul < 46);
		Assert.Equal(plain * 100 + 450, d.Score());
		Assert.Equal(plain * 100 + 450, (int)d.playScore);

		// a memory editor changes the plain copy: the game's callback is called
		int fired = 0;
		// The wrapper counts calls and still forwards to the game's handler. Changing fakeValue
		// makes the two copies disagree, and the next read inside Score triggers the callback
		// once.
		cb.SetValue(null, (Action)delegate { fired++; started(); });
		d.distance.fakeValue = 99999;
		d.Score();
		Assert.Equal(1, fired);
		NoErrors();
	}

	// (muting per saved settings: DataTests)
	[Fact]
	public void EverySoundIsLoadedAndPlaysWithTheDefaultSettings(){
		ToGame();
		SoundControl s = SoundControl.i;
		// Reflection walks every public AudioSource or AudioSource[] field, so a newly added sound
		// is checked too. Each source must have a clip and be unmuted.
		foreach (FieldInfo f in typeof(SoundControl).GetFields()) {
			if (f.FieldType != typeof(AudioSource) && f.FieldType != typeof(AudioSource[])) continue;
			AudioSource[] all = f.GetValue(s) as AudioSource[] ?? new AudioSource[] { f.GetValue(s) as AudioSource };
			foreach (AudioSource a in all) {
				Assert.True(a != null && a.clip != null, f.Name);
				Assert.False(a.mute, f.Name);
			}
		}
		Assert.Contains("sound: bgm_title", output);
		NoErrors();
	}

	[Fact]
	public void TitleMusicWaitsForTheVoiceAndRunMusicAndMentFollowTheStart(){
		ToGame();
		SoundControl s = SoundControl.i;
		s.bgmTitle.Stop();
		s.bgmTitleVoice.Play();
		// With the voice playing, the title music resumes between 0.9 and 1.1 s. The character's
		// line plays between 1.9 and 2.1 s after the start.
		Engine.Run(0.9f);
		Assert.False(s.bgmTitle.isPlaying);
		Engine.Run(0.2f);
		Assert.True(s.bgmTitle.isPlaying);

		StartRun();
		Assert.False(s.bgmTitle.isPlaying);
		Assert.True(s.bgmNew.isPlaying);
		Engine.Run(1.9f);
		Assert.DoesNotContain(output, l => l.Contains("_ment"));
		Engine.Run(0.2f);
		Assert.Contains(output, l => l.StartsWith("sound: darae_ment"));

		// a run ended before the delay says nothing
		Tap("Main", "RetryGame");
		// Retry and then EndGame happen within 1 s, and 2 more seconds pass with the output
		// cleared, so any delayed line would show up.
		Engine.Run(1);
		Tap("Main", "EndGame");
		output.Clear();
		Engine.Run(2);
		Assert.DoesNotContain(output, l => l.Contains("_ment"));
		NoErrors();
	}

	[Fact]
	public void VoicesFollowTheCharacterAndVibrationTheSetting(){
		ToGame();
		SoundControl s = SoundControl.i;
		// StoryMenuSound(2) prints the tap sound and plays Somi's select voice.
		s.StoryMenuSound(2);
		Assert.Contains("sound: btn_tap2", output);
		Assert.True(s.somiSelect.isPlaying);

		StartRun();
		Play.Do("hit");
		Assert.Contains("sound: darae_die1", output);
		// Vibration comes 0.2 s after the hit, not with it; with vibrationOn false, the later
		// death adds none.
		Assert.Equal(0, Handheld.vibrations);
		Engine.Run(0.2f);
		Assert.Equal(1, Handheld.vibrations);
		Tap("Main", "EndGame");

		// choosing Kim silences Darae's lines
		s.daraeMent[0].Play();
		// Selecting Kim stops Darae's lines, and the death sound becomes Kim's.
		DataManager.i.KimUnlocked = true;
		Tap("Player", "SelectCharacter", 2);
		Assert.False(s.daraeMent[0].isPlaying);
		DataControl.i.vibrationOn = false;
		StartRun();
		Play.Do("hit");
		Engine.Run(1);
		Assert.Contains("sound: kim_die1", output);
		Assert.Equal(1, Handheld.vibrations);
		NoErrors();
	}
}

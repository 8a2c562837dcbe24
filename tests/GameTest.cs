using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the scenes as the start program does, on a fresh save folder.
public abstract class GameTest : IDisposable {
	protected List<string> output = new List<string>();
	protected string saveDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest(){
		Engine.Reset();
		Engine.print = output.Add;
		Environment.SetEnvironmentVariable("GAME_DATA", saveDir);
		Language("en-US");
		PlayGamesPlatform.refuseSignIn = false;
		PlayGamesPlatform.cloudSlots.Clear();
		PlayGamesPlatform.achievements.Clear();
		GoogleIAB.payNext = false;
		UnityEngine.Random.seed = 7;
		Scenes.Register();
	}

	public void Dispose(){
		Engine.print = Console.WriteLine;
		if (Directory.Exists(saveDir)) Directory.Delete(saveDir, true);
	}

	protected void Language(string culture){
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
	}

	// from the logo to the game scene's title panel, as a guest
	protected void ToGame(){
		Engine.LoadScene("Title");
		Engine.Run(8);
		Tap("Login", "requestGuestLogin");
		Engine.Run(3);
	}

	// the game scene again, as after a restart: the data folder stays
	protected void Restart(){
		Engine.Reset();
		Scenes.Register();
		ToGame();
	}

	// the game again with sign-in refused, so only the local save is read
	protected void RestartOffline(){
		PlayGamesPlatform.refuseSignIn = true;
		Restart();
	}

	protected void Tap(string obj, string method, object arg = null){
		if (arg == null) Play.Find(obj).SendMessage(method);
		else Play.Find(obj).SendMessage(method, arg);
		Engine.Step();
	}

	protected bool Shown(string obj){
		return Play.Find(obj).activeInHierarchy;
	}

	protected string Text(string obj){
		return Play.Find(obj).GetComponent<UILabel>().text;
	}

	protected void NoErrors(){
		Assert.DoesNotContain(output, l => l.StartsWith("Error"));
	}
}

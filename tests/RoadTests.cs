using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 9 (pickups on the road) and 10 (items on the road).
public class RoadTests : GameTest {
	void StartRun(){
		Tap("Menu", "ToPlayPanel");
		Tap("Main", "StartGame");
	}

	// a road piece as Corridors lays them
	static GameObject Piece(string tag, float z, float yaw = 0){
		GameObject c = new GameObject(tag);
		c.tag = tag;
		c.transform.position = new Vector3(0, 0, z);
		c.transform.eulerAngles = new Vector3(0, yaw, 0);
		return c;
	}

	static List<GameObject> OnRoad(){
		return Souls.i.AllSouls.Where(s => s.transform.position.y < 5).ToList();
	}

	static Texture Colour(GameObject s){
		return s.GetComponent<Soul>().soulRenderer.material.mainTexture;
	}

	static GameObject[] Items(){
		PlayItems p = PlayItems.i;
		return new[] { p.itemShield, p.itemBooster, p.itemMagnet, p.itemSlow, p.itemSoul, p.itemScore, p.itemBlood,
			p.itemEventHat, p.itemEventSkull, p.itemEventPumpkin, p.itemEventBok };
	}

	// the items that SpawnItem moved onto the piece(s)
	static List<GameObject> Moved(Action spawn){
		Dictionary<GameObject, Vector3> was = Items().ToDictionary(x => x, x => x.transform.position);
		spawn();
		return Items().Where(x => !x.transform.position.Equals(was[x])).ToList();
	}

	static void SpawnItems(int distance, int pieces){
		DataControl.i.distance = distance;
		for (int n = 0; n < pieces; n++) PlayItems.i.SpawnItem(Piece("NewS", distance + 40));
	}

	// items outside the tutorial
	void ToGameTutorialPassed(){
		ES2.Save(true, "Gamedata.txt?tag=tutorialpassed");
		ToGame();
	}

	[Fact]
	public void PickupsFromThePoolAreLaidOnTheRoadDuringARun(){
		ToGame();
		Assert.Equal(400, Souls.i.soulPool.Count);
		Assert.Equal(400, Souls.i.AllSouls.Distinct().Count(s => s != null && s.tag == "Soul" && s.transform.parent == Souls.i.transform));
		StartRun();
		Engine.Run(5);
		List<GameObject> laid = OnRoad();
		Assert.NotEmpty(laid);
		Assert.All(laid, s => Assert.Same(s.GetComponent<Soul>().blueSoul, Colour(s)));
		Assert.Equal(400, Souls.i.soulPool.Count + laid.Count);
		// passed pickups go back to the pool, so a longer run never runs out
		Engine.Run(40);
		Assert.Equal(400, Souls.i.soulPool.Count + OnRoad().Count);
		NoErrors();
	}

	// (the skins' prefabs and prices: MenuTests)
	[Fact]
	public void EachPieceGetsItsPatternHeadingAndColours(){
		ToGame();
		Corridors.i.stageTutorial = false;
		DataManager.i.Upgrade7[0] = 1;
		DataManager.i.Upgrade7[1] = 5;	// another character's level does not count
		List<GameObject> pool = Souls.i.soulPool.Cast<GameObject>().ToList();
		// a T crossing turned to 90 degrees: 30 pickups, taken from the end of the pool
		GameObject t = Piece("NewT", 200, 90);
		t.transform.position = new Vector3(100, 0, 200);
		Souls.i.SpawnSoul(t);
		Assert.Equal(370, Souls.i.soulPool.Count);
		GameObject first = pool[399], left = pool[399 - 10];
		Assert.Equal(new Vector3(90, 1.2f, 200), first.transform.position);	// approach (0, 1.2, -10) turned by 90
		Assert.Equal(new Vector3(100, 1.2f, 201), left.transform.position);	// left branch (-1, 1.2, 0) turned by 90
		Assert.Equal(0f, left.transform.eulerAngles.y);
		Soul s0 = first.GetComponent<Soul>();
		for (int n = 0; n < 30; n++) Assert.Same(n < 3 ? s0.yellowSoul : s0.blueSoul, Colour(pool[399 - n]));

		// a 25-line: level 1 -> n < 2 yellow; level 0 all blue
		GameObject p = pool[0];
		Souls.i.SetSoulType(25, p, 1);
		Assert.Same(s0.yellowSoul, Colour(p));
		Souls.i.SetSoulType(25, p, 2);
		Assert.Same(s0.blueSoul, Colour(p));
		DataManager.i.Upgrade7[0] = 0;
		Souls.i.SetSoulType(25, p, 1);
		Assert.Same(s0.blueSoul, Colour(p));

		// the song skin: level 3 -> pink, then green/white by turns
		DataManager.i.Upgrade7[0] = 3;
		GameObject song = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Song"));
		Soul ss = song.GetComponent<Soul>();
		Souls.i.SetSoulType(30, song, 2);
		Assert.Same(ss.pinkSong, Colour(song));
		Souls.i.SetSoulType(30, song, 4);
		Assert.Same(ss.greenSong, Colour(song));
		Souls.i.SetSoulType(30, song, 5);
		Assert.Same(ss.whiteSong, Colour(song));
		NoErrors();
	}

	// the pickups laid on a straight piece at z: all within its length
	static List<GameObject> OnPiece(float z){
		return OnRoad().Where(s => s.transform.position.z >= z - 20 && s.transform.position.z <= z + 22).ToList();
	}

	[Fact]
	public void BonusLanesOnStages5And10And15AndNoneInTheTutorial(){
		ToGameTutorialPassed();
		Corridors.i.stageTutorial = true;
		Corridors.i.currentStage = 5;
		Souls.i.SpawnSoul(Piece("NewS", 0));
		Assert.Equal(400, Souls.i.soulPool.Count);
		Corridors.i.stageTutorial = false;

		// stages 10 and 15: three lanes of 20 side by side
		Corridors.i.currentStage = 10;
		Souls.i.SpawnSoul(Piece("NewS", 0));
		Assert.Equal(340, Souls.i.soulPool.Count);
		Assert.Equal(new[] { -0.8f, 0f, 0.8f }, OnPiece(0).GroupBy(s => s.transform.position.x).Where(g => g.Count() == 20).Select(g => g.Key).OrderBy(x => x));
		Corridors.i.currentStage = 15;
		Souls.i.SpawnSoul(Piece("NewS", 400));
		Assert.Equal(280, Souls.i.soulPool.Count);
		// a stage change and other stages lay no lanes
		Corridors.i.stageTransition = true;
		Souls.i.SpawnSoul(Piece("NewS", 800));
		Corridors.i.stageTransition = false;
		Corridors.i.currentStage = 6;
		Souls.i.SpawnSoul(Piece("NewS", 800));
		Assert.Equal(280, Souls.i.soulPool.Count);
		Tap("Main", "EndGame");

		// stage 5 in a run: Corridors hands its next piece (z 80) to the two lanes
		StartRun();
		Corridors.i.currentStage = 5;
		int before = Souls.i.soulPool.Count;
		Engine.Run(0.2f);
		Assert.Equal(before - 40, Souls.i.soulPool.Count);
		Assert.Equal(new[] { -0.4f, 0.4f }, OnPiece(80).GroupBy(s => s.transform.position.x).Where(g => g.Count() == 20).Select(g => g.Key).OrderBy(x => x));
		NoErrors();
	}

	[Fact]
	public void ResetReturnsEveryPickupAndEmptiesTheGauge(){
		ToGame();
		StartRun();
		Engine.Run(5);
		MenuControl.i.soulGauge.value = 0.7f;
		MenuControl.i.gaugeA.enabled = MenuControl.i.gaugeD.enabled = true;
		Tap("Main", "EndGame");
		Assert.Equal(400, Souls.i.soulPool.Cast<GameObject>().Distinct().Count());
		Assert.Equal(400, Souls.i.soulPool.Count);
		Assert.All(Souls.i.AllSouls, s => Assert.Equal(new Vector3(-10, 30, -10), s.transform.localPosition));
		Assert.Equal(0f, MenuControl.i.soulGauge.value);
		Assert.False(MenuControl.i.gaugeA.enabled || MenuControl.i.gaugeD.enabled);
		NoErrors();
	}

	[Fact]
	public void ItemsAndTheBloodSkullAppearOnTheRoadDuringARun(){
		ToGameTutorialPassed();
		StartRun();
		Engine.Run(22);
		Assert.DoesNotContain(Items(), x => x.transform.position.y < 5);
		Engine.Run(90);	// about 1120 m
		Assert.True(PlayItems.i.itemBlood.transform.position.y < 5);
		Assert.True(PlayItems.i.itemBlood.transform.position.z > 1000);
		Assert.Contains(Items(), x => x.tag != "Blood" && x.transform.position.y < 5);
		NoErrors();
	}

	[Fact]
	public void CommonItemsNoneBefore250ThenOneBefore500AndOneAfter(){
		ToGameTutorialPassed();
		Assert.Empty(Moved(() => SpawnItems(249, 30)));

		// from 500: one item, then no more
		Assert.Single(Moved(() => { for (int n = 0; n < 50 && !PlayItems.i.itemSpawned; n++) SpawnItems(600, 1); }));
		Assert.Empty(Moved(() => SpawnItems(600, 30)));

		// 250..499 in a fresh run: one item on the piece, then no more before 500
		PlayItems.i.ResetItems();
		GameObject c = Piece("NewS", 340);
		DataControl.i.distance = 300;
		List<GameObject> one = Moved(() => { for (int n = 0; n < 50 && !PlayItems.i.itemSpawned250; n++) PlayItems.i.SpawnItem(c); });
		Assert.Single(one);
		Assert.Equal(new Vector3(0, 2.5f, 335), one[0].transform.position);
		Assert.Empty(Moved(() => SpawnItems(300, 30)));
		NoErrors();
	}

	[Fact]
	public void TheSlowItemComesOnlyFromStage6(){
		ToGameTutorialPassed();
		// a seed whose first roll is 3 (the slow item)
		int seed = Enumerable.Range(0, 1000).First(s => { UnityEngine.Random.seed = s; return UnityEngine.Random.Range(0, 6) == 3; });
		UnityEngine.Random.seed = seed;
		Corridors.i.currentStage = 5;
		Assert.Empty(Moved(() => SpawnItems(300, 1)));
		Assert.False(PlayItems.i.itemSpawned250);

		UnityEngine.Random.seed = seed;
		Corridors.i.currentStage = 6;
		Assert.Equal(new[] { PlayItems.i.itemSlow }, Moved(() => SpawnItems(300, 1)));
		Assert.True(PlayItems.i.itemSpawned250);
		NoErrors();
	}

	[Fact]
	public void TheBloodSkullComesAfter1000AndIsReArmedAfter4000And7000(){
		ToGameTutorialPassed();
		GameObject blood = PlayItems.i.itemBlood;
		Assert.DoesNotContain(blood, Moved(() => SpawnItems(1000, 1)));
		SpawnItems(1001, 1);
		Assert.Equal(new Vector3(0, 2.5f, 1031), blood.transform.position);
		Assert.True(PlayItems.i.bloodSpawned);
		Assert.DoesNotContain(blood, Moved(() => SpawnItems(2500, 1)));

		// PlayItems.Update re-arms it only in the window after 4000, 7000 ...
		foreach (int d in new[] { 4000, 4050, 5500, 7060 }) {
			DataControl.i.distance = d;
			Engine.Step();
			Assert.True(PlayItems.i.bloodSpawned);
		}
		foreach (int d in new[] { 4001, 7049 }) {
			PlayItems.i.bloodSpawned = true;
			DataControl.i.distance = d;
			Engine.Step();
			Assert.False(PlayItems.i.bloodSpawned);
		}
		NoErrors();
	}

	[Fact]
	public void TurnsAndTheTutorialGetNoItemsAndResetsClearTheFlags(){
		ToGameTutorialPassed();
		DataControl.i.distance = 1500;
		foreach (string tag in new[] { "NewL", "NewR", "NewT", "OverL", "OldT" })
			Assert.Empty(Moved(() => PlayItems.i.SpawnItem(Piece(tag, 1540))));
		Corridors.i.stageTutorial = true;
		Assert.Empty(Moved(() => PlayItems.i.SpawnItem(Piece("NewS", 1540))));
		Corridors.i.stageTutorial = false;

		// a piece turned round: the skull 10 behind it is turned with it
		PlayItems.i.SpawnItem(Piece("NewS", 1540, 180));
		Assert.Equal(new Vector3(0, 2.5f, 1550), PlayItems.i.itemBlood.transform.position);

		PlayItems.i.itemSpawned = PlayItems.i.itemSpawned250 = true;
		PlayItems.i.ResetStageItems();
		Assert.True(PlayItems.i.bloodSpawned);
		Assert.False(PlayItems.i.itemSpawned || PlayItems.i.itemSpawned250);
		Assert.All(Items(), x => Assert.Equal(100f, x.transform.position.y));
		PlayItems.i.ResetItems();
		Assert.False(PlayItems.i.bloodSpawned);
		NoErrors();
	}
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The road: the stage count, the tutorial stage, and the straight pieces laid ahead of the player.
/// </summary>
public class Corridors : MonoBehaviour {
	public static Corridors i;

	public int currentStage;
	public bool stageTutorial;
	public bool stageTransition;
	public bool tDied;

	// 깔아둔 도로 조각과 다음 조각의 z
	List<GameObject> pieces = new List<GameObject>();
	float nextZ = 0;

	void Awake(){
		i = this;
	}

	public void Prepare(){
		currentStage = 1;
		stageTutorial = DataControl.i.tutorialOn && !DataManager.i.TutorialPassed;
		stageTransition = false;
		tDied = false;
	}

	//도로 방향(y 각도)을 1..4로
	public int cDir(GameObject c){
		int a = Mathf.RoundToInt(c.transform.eulerAngles.y) % 360;
		if(a == 0)
			return 1;
		if(a == 90)
			return 2;
		if(a == 180)
			return 3;
		if(a == 270)
			return 4;
		return 0;
	}

	void Update(){
		if(!MainControl.i.playing)
			return;

		// 1000미터마다 한 스테이지, 최대 15
		int stage = Mathf.Min(15, 1 + (int)DataControl.i.distance / 1000);
		if(stage > currentStage){
			currentStage = stage;
			PlayItems.i.ResetStageItems();
			if(stageTutorial){
				stageTutorial = false;
				DataManager.i.TutorialPassed = true;
			}
		}

		float z = Player.i.transform.position.z;

		// 플레이어 앞에 직진 도로 두 개
		int ahead = 0;
		foreach(GameObject p in pieces){
			if(p.transform.position.z >= z)
				ahead++;
		}
		while(ahead < 2){
			GameObject piece = new GameObject("NewS");
			piece.tag = "NewS";
			piece.transform.parent = transform;
			piece.transform.position = new Vector3(0, 0, nextZ);
			pieces.Add(piece);
			if(nextZ >= z)
				ahead++;
			nextZ += 40;
			if(currentStage == 5 || currentStage == 10 || currentStage == 15)
				Souls.i.SpawnSoul(piece);
			else
				Souls.i.SpawnSoul(piece, 0);
			PlayItems.i.SpawnEventItem(piece);
		}

		// 40 넘게 지나간 조각은 지운다
		for(int n = pieces.Count - 1; n >= 0; n--){
			if(pieces[n].transform.position.z < z - 40){
				Destroy(pieces[n]);
				pieces.RemoveAt(n);
			}
		}
	}

	public void ResetCorridors(){
		foreach(GameObject p in pieces)
			Destroy(p);
		pieces.Clear();
		nextZ = 0;
	}
}

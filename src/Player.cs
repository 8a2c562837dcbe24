/*
 * Keeps the runner's state flags, which other game code reads and sets, and moves the runner along
 * z as distance grows. Once PlusDistance runs as a coroutine, it adds one to DataControl's
 * distance every 0.1 s while MainControl reports play and the runner is alive. OnTriggerEnter
 * stops that counting by setting pDied on an obstacle hit, and Respawn clears the flag and resumes
 * play. SelectCharacter and SelectCostume either save an owned choice and apply it through
 * MenuControl, or record the locked choice for the purchase button.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The runner: run flags, distance counting, death by obstacle, respawn, and character/costume choice.
/// </summary>
public class Player : MonoBehaviour {
	public static Player i;

	public bool enableControl;
	public bool pDied;
	public bool pFalling;
	public bool autoRespawn;
	public bool usingScorePlus;

	public GameObject cameraTarget;

	void Awake(){
		i = this;
	}

	//새 판 준비: 살아있고, 출발점에 선다
	public void Prepare(){
		pDied = false;
		pFalling = false;
		transform.position = new Vector3(transform.position.x, transform.position.y, 0);
	}

	public void ResetPlayer(){
		// StopCoroutine with a name stops a PlusDistance only if it was started with its name as a
		// string.
		StopCoroutine("PlusDistance");
		pDied = false;
		pFalling = false;
		autoRespawn = false;
		usingScorePlus = false;
	}

	//0.1초마다 1미터, 플레이어도 같이 앞으로
	IEnumerator PlusDistance(){
		while(true){
			yield return new WaitForSeconds(0.1f);
			if(MainControl.i.playing && !pDied){
				DataControl.i.distance += 1;
				// The z position follows the whole distance: after 25 ticks counted from 0, z is
				// 25.
				transform.position = new Vector3(transform.position.x, transform.position.y, (int)DataControl.i.distance);
			}
		}
	}

	public void Respawn(){
		pDied = false;
		pFalling = false;
		// 튜토리얼 밖에서는 자동부활을 한 번 쓴다
		if(!Corridors.i.stageTutorial)
			autoRespawn = false;
		SoundControl.i.respawn.Play();
		MainControl.i.playing = true;
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Obstacle" && MainControl.i.playing && !pDied){
			pDied = true;
			SoundControl.i.PlayVoice("Die1");
			SoundControl.i.PlayVib();
		}
	}

	public void SelectCharacter(int n){
		SoundControl.i.StopMent(DataControl.i.selectedCharacter);
		bool owned = n == 0 || (n == 1 && DataManager.i.SomiUnlocked) || (n == 2 && DataManager.i.KimUnlocked) || (n == 3 && DataManager.i.SunUnlocked);
		if(owned){
			DataControl.i.selectedCharacter = n;
			DataControl.i.SaveSelectedCharacterData();
			Souls.i.LoadSoul();
			MenuControl.i.ApplyCharacterData();
			MenuControl.i.ApplyUpgradeData(DataControl.i.selectedUpgrade);
			MenuControl.i.ApplyCostumeData();
			MenuControl.i.SetCostumePurchaseButton();
		} else {
			DataControl.i.selectedLockedCharacter = n;
		}
	}

	public void SelectCostume(int n){
		int c = DataControl.i.selectedCharacter;
		if(DataManager.i.CostumeOwned(c, n)){
			DataControl.i.selectedCostume[c] = n;
			DataControl.i.SaveSelectedCharacterData();
			Souls.i.LoadSoul();
			MenuControl.i.ApplyCostumeData();
		} else {
			DataControl.i.selectedLockedCostume[c] = n;
		}
		MenuControl.i.SetCostumePurchaseButton();
	}
}

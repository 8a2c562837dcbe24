/*
 * Drives the run state of the game through the playing flag and the static instance i. Awake sets
 * the frame rate and input mode and starts cheat detection, and Start prepares Player, DeadSun and
 * Corridors. While playing, Update hands control back after a short delay and calls GameOver once
 * the player has died, which either respawns the player or shows the game-over panel. RetryGame
 * and EndGame both go through ResetGame, which resets every subsystem and prepares them again
 * before the next run.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.Detectors;

public class MainControl : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so other scripts can use it only after this object has awoken.
	/// </summary>
	public static MainControl i;
    public bool playing;

	void Awake()
	{
        i = this;
        Application.targetFrameRate = 60;
        Input.multiTouchEnabled = false;

        ObscuredCheatingDetector.StartDetection(OnObscuredTypeCheatingDetected);
	}

	private void OnObscuredTypeCheatingDetected()
	{
	}

	void Start () {

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        playing = false;
        Player.i.Prepare();
        DeadSun.i.Prepare();
        Corridors.i.Prepare();
        DataControl.i.CheckGoogleMissionOnStart();
    }
	
	void Update () {
        if (playing) {
            if (!Player.i.enableControl) {
                // Control comes back through StartSwipe 0.2 seconds later rather than at once.
                StartCoroutine(StartSwipe());
            }
            if (Player.i.pDied) {
                // GameOver sets playing to false first, so this check fires only once per death.
                GameOver();
            }
        } else {
            // Don't do anything
        }
    }

    void OnApplicationFocus( bool focusStatus ) {
        // Losing focus pauses only during a live run with the play panel shown; PauseGame itself
        // also refuses while the player is dying or falling.
        if (!focusStatus) {
            if ( playing && MenuControl.i.playPanel.activeInHierarchy ) {
                PauseGame();
            }
        } else {
            // Don't do anything
        }
    }

	public void StartGame() {
        DataControl.i.playScore = 0;
        playing = true;

        SoundControl.i.bStart.Play();

        SoundControl.i.StopBGM( );

		SoundControl.i.PlayBGM( SoundControl.i.bgmNew );

        SoundControl.i.PlayMent( 2 );

		// Turns on autoRespawn when the selected character's costume value is above 1, which makes
		// GameOver respawn the player instead of ending the run.
		if ( DataControl.i.selectedCostume[DataControl.i.selectedCharacter] > 1 ) {
			Player.i.autoRespawn = true;
		}

        // Started by name so that PauseGame can stop it with StopCoroutine("PlusDistance").
        Player.i.StartCoroutine("PlusDistance");
        Player.i.cameraTarget.transform.eulerAngles = new Vector3(26, 0, 0);
    }

    public void PauseGame() {
        if (Player.i.pDied || Player.i.pFalling)
            return;
        playing = false;
        Player.i.enableControl = false;
        MenuControl.i.ToPausePanel();
        Player.i.StopCoroutine("PlusDistance");
    }

    public void ResumeGame() {
        playing = true;
        StartCoroutine(StartSwipe());
        MenuControl.i.ToPlayPanel();
        Player.i.StartCoroutine("PlusDistance");
    }

    public void RetryGame() {
        ResetGame();
        MenuControl.i.ToPlayPanel();
        StartGame();
    }

    public void EndGame() {
        ResetGame();
        MenuControl.i.ToTitlePanel();
    }

    /// <summary>
    /// Every subsystem is reset before Prepare is called again, the same Prepare calls Start makes,
    /// and the mission data is saved as part of the reset.
    /// </summary>
    public void ResetGame() {
        DataControl.i.ResetPlayData ();
		Player.i.ResetPlayer();
        DeadSun.i.ResetDeadSun();
        DeadSun.i.darkEffect = false;
        PlayerCamera.i.ResetCamera();
        Corridors.i.ResetCorridors();
        Obstacles.i.ResetObst();
        Ghosts.i.ResetGhosts();
        Souls.i.ResetSouls();
        PlayItems.i.ResetItems();
        Player.i.enableControl = false;
        CharacterAni.i.ani.animation.Stop();
        MenuControl.i.dieType = 1;
        playing = false;
        MenuControl.i.ResetBonusSoulEffect();
        SoundControl.i.ResetSound();
        DataManager.i.SaveMissionData();
        Player.i.Prepare();
        DeadSun.i.Prepare();
        Corridors.i.Prepare();
    }

    public void GameOver() {
        playing = false;
        //튜토리얼에서는 사망 후 바로 연출 진행
        if (Corridors.i.stageTutorial) {
            Corridors.i.tDied = true;
            StartCoroutine("TutorialResume");
        } else if ( Player.i.autoRespawn ) {        // 사망 시 해저드 오너쉽기 사용하는경우
            StartCoroutine("TutorialResume");
        } else {
            StartCoroutine(ToOverScreen());
        }
    }

	IEnumerator TutorialResume() {
		yield return new WaitForSeconds(1.5f);
		Player.i.Respawn ();
	}

    IEnumerator StartSwipe() {
        yield return new WaitForSeconds(0.2f);
        Player.i.enableControl = true;
    }

    IEnumerator ToOverScreen() {
        // The delay before the game-over panel depends on how the player died: half a second for a
        // fall, 2.9 seconds while DeadSun is catching, and 1.3 seconds otherwise.
        if (Player.i.pFalling)
            yield return new WaitForSeconds(3.0f / 6.0f);
        else if (DeadSun.i.catching)
            yield return new WaitForSeconds(2.9f);
        else
            yield return new WaitForSeconds(1.3f);
        MenuControl.i.ToOverPanel();
    }
}

/*
 * Drives the title screen's sign-in: Google Play Games first, then Facebook through SPFacebook.
 * Start configures and activates Play Games and authenticates. On success DataManager checks the
 * saved data; on failure a local save is loaded or sign-in is retried once. The DataManager
 * receiver fields route events: each of the four ggc handlers hands routing from the Google
 * receiver to the Facebook one and starts Facebook init. After that, login state decides between
 * showing the login buttons and switching to the loading screen.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class LoginControl : MonoBehaviour {
	public static LoginControl i;

	public UISprite titleImage;
	public GameObject LoadingControl;
	public GameObject btnGuestLogin;
	public GameObject btnFBLogin;
	public GameObject loading;
	public UILabel guestLoginLabel;

	bool isGConnected = false;
	/// <summary>
	/// Set only by requestFBLogin, so OnAuth marks RcvFBLoginPresent only for a login the player
	/// started here.
	/// </summary>
	bool hOperatedFBLogin = false;
	
	void Awake(){
		i = this;
		
		if(Application.systemLanguage.ToString() == "Korean"){
			titleImage.spriteName = "title";
		} else {
			titleImage.spriteName = "titleE";
		}
	}

	void Start () {
		// The buttons stay hidden behind the loading indicator until the sign-in flow decides what
		// to show.
		btnFBLogin.SetActive(false);
		btnGuestLogin.SetActive(false);
		loading.SetActive(true);
		DataManager.i.GGcEventReceiver = gameObject;
		
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.EnableDeprecatedCloudSave()	// Enables saving game progress.
			.EnableSavedGames()
			.Build();
		
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.DebugLogEnabled = true;
		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate();
		if(!PlayGamesPlatform.Instance.IsAuthenticated()){
			//signin
			PlayGamesPlatform.Instance.Authenticate(SignInCallback, false);
		}else{
			OnPlayerConnected();
		}
	}

	public void GoogleSignInAgain(){
		PlayGamesPlatform.Instance.Authenticate(SignInAgainCallback, false);
	}

	void SignInCallback(bool success){
		if(success){
			OnPlayerConnected();
		} else {
			// With no local save the sign-in is retried once; if the retry fails, local data is
			// loaded regardless.
			if(!ES2.Exists("Gamedata.txt?tag=coin")){
				GoogleSignInAgain();
			} else {
				DataManager.i.LoadLocalSavedData();
			}
		}
	}
	
	void SignInAgainCallback(bool success){
		if(success){
			OnPlayerConnected();
		} else {
			DataManager.i.LoadLocalSavedData();
		}
	}

	void OnPlayerConnected () {
		isGConnected = true;
		DataManager.i.GGcEventReceiver = gameObject;
		Debug.Log( "Player connected and checking saved data." );
		DataManager.i.CheckSavedData();
	}

	public void ggcDataInitialized () {
		DataManager.i.GGcEventReceiver = null;
		DataManager.i.FBEventReceiver = gameObject;
		Singleton<SPFacebook>.instance.Init();
	}

	public void ggcDataAllLoaded () {
		DataManager.i.GGcEventReceiver = null;
		DataManager.i.FBEventReceiver = gameObject;
		Singleton<SPFacebook>.instance.Init();
	}

	public void ggcDataUploadedAll () {
		DataManager.i.GGcEventReceiver = null;
		DataManager.i.FBEventReceiver = gameObject;
		Singleton<SPFacebook>.instance.Init();
	}

	public void updatedGGCSlot3 () {
		DataManager.i.GGcEventReceiver = null;
		DataManager.i.FBEventReceiver = gameObject;
		Singleton<SPFacebook>.instance.Init();
	}

	/// <summary>
	/// Clears both receivers so DataManager keeps no reference to this destroyed object.
	/// </summary>
	void OnDestroy () {
		DataManager.i.FBEventReceiver = null;
		DataManager.i.GGcEventReceiver = null;
	}
	
	public void requestGuestLogin () {
		setLoadingState();
	}
	
	void OnInit() {
		if(Singleton<SPFacebook>.instance.IsLoggedIn) {
			OnAuth();
		} else {
			setLoginState();
		}
	}
	
	void OnAuth() {
		if( hOperatedFBLogin && !DataManager.i.RcvFBLoginPresent ) {
			DataManager.i.RcvFBLoginPresent = true;
		}
		
		Singleton<SPFacebook>.instance.LoadUserData();
	}
	
	void OnAuthFail() {

	}
	
	void OnUserDataLoaded() {
		Singleton<SPFacebook>.instance.setEventReceiver(gameObject);
		Singleton<SPFacebook>.instance.LoadUserScore();
	}

	public void OnUserScoreLoaded(bool isSuccess) {
		if(isSuccess) {
			setLoadingState();
		} else {
			// A failed score load falls back to the login buttons, like a failed user data load.
			setLoginState();
		}
	}

	void OnUserDataLoadFailed() {
		setLoginState();
	}
	
	public void requestFBLogin () {
		hOperatedFBLogin = true;
		Singleton<SPFacebook>.instance.Login( "email,publish_actions,user_friends" );
	}
	
	void setLoginState() {
		btnFBLogin.SetActive(true);
		btnGuestLogin.SetActive(true);
		loading.SetActive(false);
		guestLoginLabel.text = "guest login";
	}
	
	void setLoadingState() {
		gameObject.SetActive(false);
		LoadingControl.SetActive(true);
	}
}

// Stan's Assets: Singleton<T> and CEvent are small working replacements; SPFacebook and GooglePlayManager are plain stand-ins (no Facebook or Google Play service behind them: a local user, test-added friends, printed boards).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GooglePlayGames;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	static T _instance;

	// the live T, else a new object named after T holding one, kept across scene loads
	public static T instance {
		get {
			if(_instance == null){
				_instance = Object.FindObjectOfType<T>();
				if(_instance == null){
					GameObject go = new GameObject(typeof(T).Name);
					_instance = go.AddComponent<T>();
					Object.DontDestroyOnLoad(go);
				}
			}
			return _instance;
		}
	}
}

public class CEvent {
	public string name;
	public object data;

	public CEvent(string name, object data){
		this.name = name;
		this.data = data;
	}
}

public enum FacebookProfileImageSize { small, normal, large, square }

public class FacebookUserInfo {
	public string id { get; private set; }
	public string name { get; private set; }
	public int score { get; private set; }
	public int rank { get; set; }

	public FacebookUserInfo(string id, string name, int score){
		this.id = id;
		this.name = name;
		this.score = score;
	}

	// no profile pictures
	public string GetProfileUrl(FacebookProfileImageSize size){
		return "";
	}
}

public class SPFacebook : Singleton<SPFacebook> {
	public List<FacebookUserInfo> friends = new List<FacebookUserInfo>();	// hook: the friends a test adds
	public int userScore;	// hook: the logged-in user's score

	bool loggedIn;
	GameObject eventReceiver;
	List<FacebookUserInfo> loadedFriends = new List<FacebookUserInfo>();
	Dictionary<string, List<System.Action<CEvent>>> listeners = new Dictionary<string, List<System.Action<CEvent>>>();

	public bool IsLoggedIn {
		get { return loggedIn; }
	}

	// the user and the loaded friends, highest score first, ranked from 1
	public List<FacebookUserInfo> friendsRank {
		get {
			List<FacebookUserInfo> all = new List<FacebookUserInfo>(loadedFriends);
			all.Add(new FacebookUserInfo("me", "Me", userScore));
			List<FacebookUserInfo> ranked = all.OrderByDescending(f => f.score).ToList();
			for(int n = 0; n < ranked.Count; n++) ranked[n].rank = n + 1;
			return ranked;
		}
	}

	public void addEventListener(string eventName, System.Action<CEvent> handler){
		if(!listeners.ContainsKey(eventName)) listeners[eventName] = new List<System.Action<CEvent>>();
		listeners[eventName].Add(handler);
	}

	void dispatch(string eventName, object data){
		List<System.Action<CEvent>> handlers;
		if(!listeners.TryGetValue(eventName, out handlers)) return;
		foreach(System.Action<CEvent> h in handlers.ToArray()) h(new CEvent(eventName, data));
	}

	void dispatch(string eventName){
		dispatch(eventName, null);
	}

	public void Init(){
		dispatch("OnInit");
	}

	// the login dialog takes the focus and gives it back
	public void Login(string scopes){
		loggedIn = true;
		dispatch("OnFocusChanged", false);
		dispatch("OnFocusChanged", true);
		dispatch("OnAuth");
	}

	public void LoadUserData(){
		dispatch(loggedIn ? "OnUserDataLoaded" : "OnUserDataLoadFailed");
	}

	public void setEventReceiver(GameObject receiver){
		eventReceiver = receiver;
	}

	public void LoadUserScore(){
		if(eventReceiver != null) eventReceiver.SendMessage("OnUserScoreLoaded", loggedIn, SendMessageOptions.DontRequireReceiver);
	}

	public void removeFriendsData(){
		loadedFriends.Clear();
	}

	public void LoadFriendsInfo(int limit){
		if(!loggedIn){
			dispatch("OnFriendDataLoadFailed");
			return;
		}
		loadedFriends = friends.Take(limit).ToList();
		dispatch("OnFriendsDataLoaded");
	}

	public void AppRequest(){
		AppRequest("", null, "", null, null, "", "");
	}

	// the request dialog takes the focus and gives it back
	public void AppRequest(string message, string[] to, string filters, string[] excludeIds, int? maxRecipients, string data, string title){
		Debug.Log("Facebook request to " + (to == null ? "friends the player picks" : string.Join(", ", to)) + (message == "" ? "" : ": " + message));
		dispatch("OnFocusChanged", false);
		dispatch("OnFocusChanged", true);
		dispatch("appRequestResult", true);
	}
}

public class GooglePlayManager : Singleton<GooglePlayManager> {
	Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

	public void submitScoreById(string leaderboardId, long score){
		if(!scores.ContainsKey(leaderboardId)) scores[leaderboardId] = new List<long>();
		scores[leaderboardId].Add(score);
	}

	public void showLeaderBoardById(string leaderboardId){
		List<long> list;
		scores.TryGetValue(leaderboardId, out list);
		Debug.Log("leaderboard " + leaderboardId + ": " + (list == null ? "no scores" : string.Join(", ", list)));
	}

	public void showAchivmentsUI(){
		Debug.Log("achievements: " + (PlayGamesPlatform.achievements.Count == 0 ? "none" : string.Join(", ", PlayGamesPlatform.achievements)));
	}
}

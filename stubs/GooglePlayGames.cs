// Plain stand-in for the Play Games plug-in (no sign-in, cloud or achievement service behind it): a local player signs in, cloud slots live in memory, achievements are recorded and printed.
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi {
	public struct PlayGamesClientConfiguration {
		// the options name features of the service; the stand-in has them all
		public class Builder {
			public Builder EnableDeprecatedCloudSave(){
				return this;
			}

			public Builder EnableSavedGames(){
				return this;
			}

			public PlayGamesClientConfiguration Build(){
				return new PlayGamesClientConfiguration();
			}
		}
	}

	public interface OnStateLoadedListener {
		void OnStateLoaded(bool success, int slot, byte[] data);
		void OnStateSaved(bool success, int slot);
	}
}

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static bool DebugLogEnabled;
		public static bool refuseSignIn;	// hook: tests make sign-in fail
		public static Dictionary<int, byte[]> cloudSlots = new Dictionary<int, byte[]>();	// the "cloud", kept across scenes
		public static List<string> achievements = new List<string>();	// ids reported, in order

		static PlayGamesPlatform instance;
		bool authenticated;

		public static PlayGamesPlatform Instance {
			get {
				if(instance == null) instance = new PlayGamesPlatform();
				return instance;
			}
		}

		public static void InitializeInstance(PlayGamesClientConfiguration configuration){
			instance = new PlayGamesPlatform();
		}

		public static void Activate(){
		}

		public bool IsAuthenticated(){
			return authenticated;
		}

		public void Authenticate(System.Action<bool> callback, bool silent){
			authenticated = !refuseSignIn;
			if(DebugLogEnabled) Debug.Log("Play Games sign-in: " + (authenticated ? "signed in" : "refused"));
			callback(authenticated);
		}

		// an empty slot loads as success with no data
		public void LoadState(int slot, OnStateLoadedListener listener){
			byte[] data = null;
			if(authenticated && cloudSlots.TryGetValue(slot, out data)) data = (byte[])data.Clone();
			listener.OnStateLoaded(authenticated, slot, data);
		}

		public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener){
			if(authenticated) cloudSlots[slot] = (byte[])data.Clone();
			listener.OnStateSaved(authenticated, slot);
		}

		public void ReportProgress(string achievementID, double progress, System.Action<bool> callback){
			achievements.Add(achievementID);
			Debug.Log("achievement: " + achievementID);
			callback(authenticated);
		}
	}
}

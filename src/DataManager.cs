/*
 * Keeps the saved game state in public fields and stores each field under its own ES2 key that
 * starts with TAG. Souls and blood are also mirrored to Google Play Games cloud slot 0. There are
 * two ways to start: LoadLocalSavedData reads only local keys, while CheckSavedData reads local
 * keys and then asks the cloud, whose answer arrives at OnStateLoaded. Both paths end by sending
 * "ggcDataAllLoaded" to GGcEventReceiver, except when the cloud slot is empty; then the upload's
 * result comes back through OnStateSaved as "ggcDataUploadedAll". Facebook events are forwarded to
 * FBEventReceiver, and achievements become mailbox presents.
 */
using UnityEngine;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

// 저장 데이터: 로컬(ES2) 저장/로드, 구글 클라우드 슬롯 0 백업, 업적, 페이스북 이벤트 전달
public class DataManager : MonoBehaviour, OnStateLoadedListener {
	/// <summary>
	/// Set in Awake; other scripts reach the saved data through this.
	/// </summary>
	public static DataManager i;
	public static string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
	/// <summary>
	/// Every key is TAG plus a short name, so "coin" is stored as "Gamedata.txt?tag=coin".
	/// </summary>
	const string TAG = "Gamedata.txt?tag=";

	public int TotalSoul;
	public int TotalBlood;
	/// <summary>
	/// Seven upgrade arrays with four entries each, one level per character; MenuControl reads them
	/// at index selectedCharacter.
	/// </summary>
	public int[] Upgrade1 = new int[4];
	public int[] Upgrade2 = new int[4];
	public int[] Upgrade3 = new int[4];
	public int[] Upgrade4 = new int[4];
	public int[] Upgrade5 = new int[4];
	public int[] Upgrade6 = new int[4];
	public int[] Upgrade7 = new int[4];
	public int Item1, Item2, Item3, Item4, Item5, Item6;
	public bool SomiUnlocked, KimUnlocked, SunUnlocked;
	public bool DaraeCostume1, DaraeCostume2, DaraeCostume3, DaraeCostume4;
	public bool SomiCostume1, SomiCostume2, SomiCostume3, SomiCostume4;
	public bool KimCostume1, KimCostume2, KimCostume3, KimCostume4;
	public bool SunCostume1, SunCostume2, SunCostume3, SunCostume4;
	public bool Slot2Unlock, Slot3Unlock;
	/// <summary>
	/// Mission flags per character; these lengths only hold until a saved array is loaded over
	/// them.
	/// </summary>
	public bool[] DaraeM = new bool[34];
	public bool[] SomiM = new bool[36];
	public bool[] KimM = new bool[36];
	public bool[] SunM = new bool[36];
	public bool TutorialPassed;
	/// <summary>
	/// One flag per achievement, indexed by (int)MbPresent.AchieveType.
	/// </summary>
	public bool[] GAchReceived = new bool[25];
	/// <summary>
	/// Presents shown in the mailbox; SaveMbPresents and ReadLocalData store them as parallel
	/// arrays.
	/// </summary>
	public List<MbPresent> MbPresents = new List<MbPresent>();
	public bool RcvFBLoginPresent;
	public bool RcvFBLoginCps;
	public int FbLoginRwVale = 1000;	// 페이스북 로그인 보상 (씬 설정)
	public int AchieveRwValue = 500;	// 업적 보상 (씬 설정)

	public GameObject GGcEventReceiver;
	public GameObject FBEventReceiver;
	/// <summary>
	/// Rewritten by each OnStateSaved; true when the latest cloud save failed.
	/// </summary>
	public bool ReceiveGGCSlot0Failed;

	void Awake(){
		i = this;
		// Keeps this object and its loaded fields alive when another scene is loaded, such as Game
		// after Title.
		DontDestroyOnLoad(gameObject);
		string[] events = {"OnInit", "OnAuth", "OnAuthFail", "OnUserDataLoaded", "OnUserDataLoadFailed", "OnFriendsDataLoaded",
			"OnFriendDataLoadFailed", "OnPost", "OnPostFailed", "appRequestResult", "OnFocusChanged"};
		// All eleven names share one handler, which tells them apart by e.name.
		foreach(string e in events)
			Singleton<SPFacebook>.instance.addEventListener(e, OnFacebookEvent);
	}

	// 페이스북 결과를 FBEventReceiver로 전달
	void OnFacebookEvent(CEvent e){
		// Events are dropped while no receiver is set.
		if(FBEventReceiver == null)
			return;
		// OnFocusChanged passes the whole event, appRequestResult passes only its data, and the
		// other events pass no argument; a receiver without a matching method is ignored.
		if(e.name == "OnFocusChanged")
			FBEventReceiver.SendMessage(e.name, e, SendMessageOptions.DontRequireReceiver);
		else if(e.name == "appRequestResult")
			FBEventReceiver.SendMessage(e.name, e.data, SendMessageOptions.DontRequireReceiver);
		else
			FBEventReceiver.SendMessage(e.name, SendMessageOptions.DontRequireReceiver);
	}

	void SendGGcEvent(string method){
		if(GGcEventReceiver != null)
			GGcEventReceiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Costume 0 counts as owned for every character. Other costumes index the 4×4 table by
	/// character and costume − 1, so (2, 3) reads KimCostume3. The table is rebuilt from the fields
	/// on each call.
	/// </summary>
	public bool CostumeOwned(int character, int costume){
		bool[,] owned = {{DaraeCostume1, DaraeCostume2, DaraeCostume3, DaraeCostume4},
			{SomiCostume1, SomiCostume2, SomiCostume3, SomiCostume4},
			{KimCostume1, KimCostume2, KimCostume3, KimCostume4},
			{SunCostume1, SunCostume2, SunCostume3, SunCostume4}};
		return costume == 0 || owned[character, costume - 1];
	}

	//Achievement
	public void reportAchievement(MbPresent.AchieveType type){
		// The flag makes each achievement type report and pay out once. The enum name doubles as
		// the ID sent to Play Games, always at full progress, and the result is ignored.
		if(GAchReceived[(int)type])
			return;
		PlayGamesPlatform.Instance.ReportProgress(type.ToString(), 100.0, delegate(bool success){});
		GAchReceived[(int)type] = true;
		// The reward is a Soul present worth AchieveRwValue. The flag array and the present list
		// are saved together so they stay in step.
		MbPresents.Add(new MbPresent((int)type, MbPresent.MBItemType.ACHIEVEMENT, MbPresent.PresentType.Soul, AchieveRwValue, "", type.ToString()));
		SaveMbPresents();
		SaveRewardData();
		// MenuControl exists only in the Game scene; elsewhere the badge update is skipped.
		if(MenuControl.i != null)
			MenuControl.i.mailBox.setCount();
	}

	//Google cloud slot 0 (해킹 방어 백업: soul, blood)
	public void CheckSavedData(){
		// Local values are read first, so a failed cloud answer leaves them in place.
		ReadLocalData();
		PlayGamesPlatform.Instance.LoadState(0, this);
	}

	public void SaveGGCSlot0(){
		// Slot 0 holds ASCII "soul,blood"; 1200 souls and 35 blood become "1200,35".
		PlayGamesPlatform.Instance.UpdateState(0, System.Text.Encoding.ASCII.GetBytes(TotalSoul + "," + TotalBlood), this);
	}

	public void OnStateLoaded(bool success, int slot, byte[] data){
		// With data, the cloud pair replaces the local pair. SaveSoulData then writes it to disk
		// and uploads the same pair again.
		if(success && data != null){
			string[] v = System.Text.Encoding.ASCII.GetString(data).Split(',');
			TotalSoul = int.Parse(v[0]);
			TotalBlood = int.Parse(v[1]);
			SaveSoulData();
			SendGGcEvent("ggcDataAllLoaded");
		} else if(success){
			SaveGGCSlot0();
		} else {
			SendGGcEvent("ggcDataAllLoaded");
		}
	}

	public void OnStateSaved(bool success, int slot){
		ReceiveGGCSlot0Failed = !success;
		SendGGcEvent("ggcDataUploadedAll");
	}

	//SaveData
	public void SaveDataInLocal(){
		// Because SaveSoulData is called, a full local save also uploads soul and blood to slot 0.
		SaveSoulData();
		SaveUpgradeData();
		SaveItemData();
		SaveCharacterData();
		SaveMissionData();
		SaveRewardData();
		SaveMbPresents();
	}

	public void SaveSoulData(){
		ES2.Save(TotalSoul, TAG + "coin");
		ES2.Save(TotalBlood, TAG + "blood");
		// 클라우드 슬롯 0도 같은 값으로 (다음 로그인 때 이 값이 로컬을 덮는다)
		SaveGGCSlot0();
	}

	public void SaveUpgradeData(){
		ES2.Save(Upgrade1, TAG + "upgrade1");
		ES2.Save(Upgrade2, TAG + "upgrade2");
		ES2.Save(Upgrade3, TAG + "upgrade3");
		ES2.Save(Upgrade4, TAG + "upgrade4");
		ES2.Save(Upgrade5, TAG + "upgrade5");
		ES2.Save(Upgrade6, TAG + "upgrade6");
		ES2.Save(Upgrade7, TAG + "upgrade7");
	}

	public void SaveItemData(){
		ES2.Save(Item1, TAG + "item1");
		ES2.Save(Item2, TAG + "item2");
		ES2.Save(Item3, TAG + "item3");
		ES2.Save(Item4, TAG + "item4");
		ES2.Save(Item5, TAG + "item5");
		ES2.Save(Item6, TAG + "item6");
	}

	public void SaveCharacterData(){
		ES2.Save(SomiUnlocked, TAG + "somiunlocked");
		ES2.Save(KimUnlocked, TAG + "kimunlocked");
		ES2.Save(SunUnlocked, TAG + "sununlocked");
		ES2.Save(DaraeCostume1, TAG + "daraecostume1");
		ES2.Save(DaraeCostume2, TAG + "daraecostume2");
		ES2.Save(DaraeCostume3, TAG + "daraecostume3");
		ES2.Save(DaraeCostume4, TAG + "daraecostume4");
		ES2.Save(SomiCostume1, TAG + "somicostume1");
		ES2.Save(SomiCostume2, TAG + "somicostume2");
		ES2.Save(SomiCostume3, TAG + "somicostume3");
		ES2.Save(SomiCostume4, TAG + "somicostume4");
		ES2.Save(KimCostume1, TAG + "kimcostume1");
		ES2.Save(KimCostume2, TAG + "kimcostume2");
		ES2.Save(KimCostume3, TAG + "kimcostume3");
		ES2.Save(KimCostume4, TAG + "kimcostume4");
		ES2.Save(SunCostume1, TAG + "suncostume1");
		ES2.Save(SunCostume2, TAG + "suncostume2");
		ES2.Save(SunCostume3, TAG + "suncostume3");
		ES2.Save(SunCostume4, TAG + "suncostume4");
		ES2.Save(Slot2Unlock, TAG + "slot2unlock");
		ES2.Save(Slot3Unlock, TAG + "slot3unlock");
	}

	public void SaveMissionData(){
		ES2.Save(DaraeM, TAG + "daraem");
		ES2.Save(SomiM, TAG + "somim");
		ES2.Save(KimM, TAG + "kimm");
		ES2.Save(SunM, TAG + "sunm");
		ES2.Save(TutorialPassed, TAG + "tutorialpassed");
	}

	// 업적 수령 기록과 페이스북 로그인 보상 기록
	public void SaveRewardData(){
		ES2.Save(GAchReceived, TAG + "gachreceived");
		ES2.Save(RcvFBLoginPresent, TAG + "rcvfbloginpresent");
		ES2.Save(RcvFBLoginCps, TAG + "rcvfblogincps");
	}

	// 선물은 같은 길이의 배열 다섯 개로 저장
	public void SaveMbPresents(){
		// With no presents, five empty arrays are saved. Index k in each array describes present
		// k.
		int n = MbPresents.Count;
		int[] ids = new int[n], itemTypes = new int[n], presentTypes = new int[n], values = new int[n];
		string[] descs = new string[n];
		for(int k = 0; k < n; k++){
			ids[k] = (int)MbPresents[k].mAchieveType;
			itemTypes[k] = (int)MbPresents[k].mMbItemType;
			presentTypes[k] = (int)MbPresents[k].mPresentType;
			values[k] = MbPresents[k].RwValue;
			descs[k] = MbPresents[k].StrDesc;
		}
		ES2.Save(ids, TAG + "mbids");
		ES2.Save(itemTypes, TAG + "mbitemtypes");
		ES2.Save(presentTypes, TAG + "mbpresenttypes");
		ES2.Save(values, TAG + "mbvalues");
		ES2.Save(descs, TAG + "mbdescs");
	}

	//LoadData
	public void LoadLocalSavedData(){
		ReadLocalData();
		SendGGcEvent("ggcDataAllLoaded");
	}

	/// <summary>
	/// A missing key returns the value passed in, so the field's current value, such as its
	/// initializer on a first run, is kept.
	/// </summary>
	T Load<T>(string tag, T value){
		return ES2.Exists(TAG + tag) ? ES2.Load<T>(TAG + tag) : value;
	}

	/// <summary>
	/// When the key exists, the loaded array replaces the field, so its length comes from the save,
	/// not the initializer.
	/// </summary>
	T[] LoadArray<T>(string tag, T[] value){
		return ES2.Exists(TAG + tag) ? ES2.LoadArray<T>(TAG + tag) : value;
	}

	void ReadLocalData(){
		TotalSoul = Load("coin", TotalSoul);
		TotalBlood = Load("blood", TotalBlood);
		Upgrade1 = LoadArray("upgrade1", Upgrade1);
		Upgrade2 = LoadArray("upgrade2", Upgrade2);
		Upgrade3 = LoadArray("upgrade3", Upgrade3);
		Upgrade4 = LoadArray("upgrade4", Upgrade4);
		Upgrade5 = LoadArray("upgrade5", Upgrade5);
		Upgrade6 = LoadArray("upgrade6", Upgrade6);
		Upgrade7 = LoadArray("upgrade7", Upgrade7);
		Item1 = Load("item1", Item1);
		Item2 = Load("item2", Item2);
		Item3 = Load("item3", Item3);
		Item4 = Load("item4", Item4);
		Item5 = Load("item5", Item5);
		Item6 = Load("item6", Item6);
		SomiUnlocked = Load("somiunlocked", SomiUnlocked);
		KimUnlocked = Load("kimunlocked", KimUnlocked);
		SunUnlocked = Load("sununlocked", SunUnlocked);
		DaraeCostume1 = Load("daraecostume1", DaraeCostume1);
		DaraeCostume2 = Load("daraecostume2", DaraeCostume2);
		DaraeCostume3 = Load("daraecostume3", DaraeCostume3);
		DaraeCostume4 = Load("daraecostume4", DaraeCostume4);
		SomiCostume1 = Load("somicostume1", SomiCostume1);
		SomiCostume2 = Load("somicostume2", SomiCostume2);
		SomiCostume3 = Load("somicostume3", SomiCostume3);
		SomiCostume4 = Load("somicostume4", SomiCostume4);
		KimCostume1 = Load("kimcostume1", KimCostume1);
		KimCostume2 = Load("kimcostume2", KimCostume2);
		KimCostume3 = Load("kimcostume3", KimCostume3);
		KimCostume4 = Load("kimcostume4", KimCostume4);
		SunCostume1 = Load("suncostume1", SunCostume1);
		SunCostume2 = Load("suncostume2", SunCostume2);
		SunCostume3 = Load("suncostume3", SunCostume3);
		SunCostume4 = Load("suncostume4", SunCostume4);
		Slot2Unlock = Load("slot2unlock", Slot2Unlock);
		Slot3Unlock = Load("slot3unlock", Slot3Unlock);
		DaraeM = LoadArray("daraem", DaraeM);
		SomiM = LoadArray("somim", SomiM);
		KimM = LoadArray("kimm", KimM);
		SunM = LoadArray("sunm", SunM);
		TutorialPassed = Load("tutorialpassed", TutorialPassed);
		GAchReceived = LoadArray("gachreceived", GAchReceived);
		RcvFBLoginPresent = Load("rcvfbloginpresent", RcvFBLoginPresent);
		RcvFBLoginCps = Load("rcvfblogincps", RcvFBLoginCps);
		// Presents are rebuilt only when the ids key exists, and the list is cleared first so a
		// second read does not duplicate them. The loop takes its length from ids, reads the same
		// index from the other four arrays, and casts the stored ints back to the enums.
		if(ES2.Exists(TAG + "mbids")){
			int[] ids = ES2.LoadArray<int>(TAG + "mbids");
			int[] itemTypes = ES2.LoadArray<int>(TAG + "mbitemtypes");
			int[] presentTypes = ES2.LoadArray<int>(TAG + "mbpresenttypes");
			int[] values = ES2.LoadArray<int>(TAG + "mbvalues");
			string[] descs = ES2.LoadArray<string>(TAG + "mbdescs");
			MbPresents.Clear();
			for(int k = 0; k < ids.Length; k++)
				MbPresents.Add(new MbPresent(ids[k], (MbPresent.MBItemType)itemTypes[k], (MbPresent.PresentType)presentTypes[k], values[k], "", descs[k]));
		}
	}
}

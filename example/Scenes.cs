// The editor's part of the start: the "Title" and "Game" scenes and the prefabs, built as the scenes would hold them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes {
	// the root objects the builders made; the start and the tests look objects up from here
	public static List<GameObject> roots = new List<GameObject>();

	/// <summary>
	/// Clears roots before registering, so the builders start from an empty list. Title and Game
	/// only add their objects to roots when Engine runs them.
	/// </summary>
	public static void Register(){
		roots.Clear();
		Engine.RegisterScene("Title", Title);
		Engine.RegisterScene("Game", Game);
	}

	/// <summary>
	/// Only parentless objects go into roots; Play.Find and Play.Screen reach children by walking
	/// down from them. An inactive object is switched off after it is parented, so everything built
	/// under it is hidden too.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent = null, bool active = true){
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		} else {
			roots.Add(go);
		}
		if (!active) go.SetActive(false);
		return go;
	}

	// fills a component's unset widget and object fields (and array slots) with fresh child objects, as a loaded scene would
	public static T Fill<T>(T c, GameObject under = null) where T : Component {
		// New children go under `under` when it is given, otherwise under the component's own
		// object; MenuControl's leftover fields, for example, end up inside TitlePanel. Only
		// public instance fields are visited.
		GameObject parent = under != null ? under : c.gameObject;
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (f.FieldType.IsArray) {
				// An array left null is skipped. Only arrays the builder has already sized get
				// their empty slots filled: loading.tipDesc, with 22 slots, gets children tipDesc0
				// through tipDesc21.
				Array a = f.GetValue(c) as Array;
				if (a == null || !Fillable(f.FieldType.GetElementType())) continue;
				for (int n = 0; n < a.Length; n++) {
					if (a.GetValue(n) == null) a.SetValue(Part(f.Name + n, f.FieldType.GetElementType(), parent), n);
				}
			} else if (Fillable(f.FieldType) && (f.GetValue(c) as UnityEngine.Object) == null) {
				// A field set beforehand, such as login.LoadingControl, is left alone. The cast
				// lets Unity's null check count a destroyed object as unset.
				f.SetValue(c, Part(f.Name, f.FieldType, parent));
			}
		}
		return c;
	}

	/// <summary>
	/// GameObject, UISlider and any UIWidget type can be filled; other field types are left alone.
	/// </summary>
	static bool Fillable(Type t){
		return t == typeof(GameObject) || typeof(UIWidget).IsAssignableFrom(t) || t == typeof(UISlider);
	}

	static object Part(string name, Type t, GameObject parent){
		// The object always gets a parent, so it never lands in roots. For a component type, the
		// generic AddComponent<T>() is called through reflection by choosing the overload with no
		// parameters, and the component is returned instead of the object.
		GameObject go = Obj(name, parent);
		if (t == typeof(GameObject)) return go;
		return typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(t).Invoke(go, null);
	}

	static void Title(){
		// DataManager is a root object and is made before the title objects.
		Obj("DataManager").AddComponent<DataManager>();
		GameObject titleRoot = Obj("TitleRoot", null, false);
		LogoControl logo = Obj("Logo").AddComponent<LogoControl>();
		logo.logoTexture = new Texture2D(0, 0);
		logo.titleRoot = titleRoot;

		// Loading starts off inside the already inactive TitleRoot. Its tipDesc array is sized
		// before Fill so Fill fills all 22 slots.
		LoadingControl loading = Obj("Loading", titleRoot, false).AddComponent<LoadingControl>();
		loading.tipDesc = new GameObject[22];
		Fill(loading);
		LoginControl login = Obj("Login", titleRoot).AddComponent<LoginControl>();
		login.LoadingControl = loading.gameObject;
		Fill(login);
	}

	static void Game(){
		// prefabs
		MBItem mbItem = Fill(Obj("MBItem").AddComponent<MBItem>());
		// Each prefab is built like a scene object and then removed from roots by Prefab, so
		// lookups and the screen dump only meet copies, which carry "(Clone)" names.
		Prefab("MBItem", mbItem.gameObject);
		Pickup("Soul");
		Pickup("Song");
		Pickup("Gingerbread");
		RankItem rank = Obj("RankItem").AddComponent<RankItem>();
		rank.gameObject.AddComponent<UIDragScrollView>();
		rank.btnSoul = Obj("btnSoul", rank.gameObject);
		rank.btnSoul.AddComponent<BoxCollider>();
		rank.btnSoul.AddComponent<UIButtonColor>();
		Prefab("RankItem", Fill(rank).gameObject);
		ShopControl shop = Obj("Shop").AddComponent<ShopControl>();
		Prefab("Shop", Fill(shop).gameObject);
		// The name ends in "Panel", so Play.Screen lists its copies as a panel.
		MailBoxControl mailBox = Obj("MailBoxPanel").AddComponent<MailBoxControl>();
		mailBox.itemsGrid = Obj("Grid", mailBox.gameObject);
		mailBox.itemsGrid.AddComponent<UIGrid>();
		mailBox.mbItem = mbItem.gameObject;
		Prefab("MailBoxPanel", mailBox.gameObject);

		// the scene
		DataControl data = Obj("Data").AddComponent<DataControl>();
		// Both arrays have one entry per character, four in all.
		data.selectedCostume = new int[4];
		data.selectedLockedCostume = new int[4];
		MenuControl menu = Obj("Menu").AddComponent<MenuControl>();
		// Among the panels and popups built below, only TitlePanel starts active.
		GameObject title = menu.titlePanel = Obj("TitlePanel", menu.gameObject);
		GameObject play = menu.playPanel = Obj("PlayPanel", menu.gameObject, false);
		menu.pausePanel = Obj("PausePanel", menu.gameObject, false);
		GameObject over = menu.overPanel = Obj("OverPanel", menu.gameObject, false);
		menu.popupPanel = Obj("PurchasePopup", menu.gameObject, false);
		menu.askSoulPopup = Obj("AskSoulPopup", menu.gameObject, false);
		menu.askBloodPopup = Obj("AskBloodPopup", menu.gameObject, false);
		menu.sunPurchasePopup = Obj("SunPurchasePopup", menu.gameObject, false);
		menu.missionPopup = Obj("MissionPopup", menu.gameObject, false);
		menu.missionText = Obj("missionText", menu.missionPopup).AddComponent<UILabel>();
		menu.pushPopup = Obj("PushPopup", menu.gameObject, false);
		menu.pushText = Obj("pushText", menu.pushPopup).AddComponent<UILabel>();
		menu.rewardPopup = Fill(Obj("RewardPopup", menu.gameObject, false).AddComponent<PopupReward>());
		menu.overScore = Obj("overScore", over).AddComponent<UILabel>();
		menu.bonusSoulEffect = Obj("BonusSoulEffect", play);
		menu.soulGauge = Obj("soulGauge", play).AddComponent<UISlider>();
		menu.distanceQty = Obj("distanceQty", play).AddComponent<UILabel>();
		menu.scoreQty = Obj("scoreQty", play).AddComponent<UILabel>();
		// the gauge starts empty
		menu.gaugeA = Gauge("gaugeA", play);
		menu.gaugeB = Gauge("gaugeB", play);
		menu.gaugeC = Gauge("gaugeC", play);
		menu.gaugeD = Gauge("gaugeD", play);
		menu.mailBox = Fill(Obj("MailBox", title).AddComponent<MailBox>());
		GameObject costumes = Obj("Costumes", title);
		// cstItems already holds 20 slots from MenuControl's field initializer, so Costume0 to
		// Costume19 follow the order character × 5 + costume.
		for (int n = 0; n < menu.cstItems.Length; n++) {
			menu.cstItems[n] = Fill(Obj("Costume" + n, costumes).AddComponent<CstItem>());
		}
		menu.shopPrefab = shop.gameObject;
		menu.mailBoxPrefab = mailBox.gameObject;
		// Fill runs after the explicit assignments, so it only adds what is still null, under
		// TitlePanel. DataControl's missing fields likewise go under a Story object inside
		// TitlePanel.
		Fill(menu, title);
		Fill(data, Obj("Story", title));

		Obj("Text").AddComponent<TextControl>();
		Obj("Sound").AddComponent<SoundControl>();
		Obj("Main").AddComponent<MainControl>();
		Player player = Obj("Player").AddComponent<Player>();
		player.cameraTarget = Obj("CameraTarget", player.gameObject);
		Obj("Corridors").AddComponent<Corridors>();
		Obj("DeadSun").AddComponent<DeadSun>();
		// Obstacle is a child of Obstacles, which carries the Obstacles component. Its tag and
		// BoxCollider are what the "hit" command finds and passes to the player.
		GameObject obstacle = Obj("Obstacle", Obj("Obstacles"));
		obstacle.transform.parent.gameObject.AddComponent<Obstacles>();
		obstacle.tag = "Obstacle";
		obstacle.AddComponent<BoxCollider>();
		Obj("Ghost", Obj("Ghosts")).transform.parent.gameObject.AddComponent<Ghosts>();
		GameObject cam = Obj("Camera");
		cam.AddComponent<PlayerCamera>();
		CharacterAni character = Obj("CharacterAni").AddComponent<CharacterAni>();
		character.ani = Obj("Character", character.gameObject);
		character.ani.AddComponent<Animation>();
		Souls souls = Obj("Souls").AddComponent<Souls>();
		souls.moveTarget = player.gameObject;
		// One Camera object carries both PlayerCamera and the Camera that Souls uses.
		souls.gameCamera = cam.AddComponent<Camera>();
		PlayItems items = Fill(Obj("PlayItems").AddComponent<PlayItems>());
		// Once Fill has created the GameObject fields of PlayItems, each one gets a PlayItem and
		// is reset. itemBlood is one of those fields, which the tag below relies on.
		foreach (FieldInfo f in typeof(PlayItems).GetFields()) {
			GameObject item = f.GetValue(items) as GameObject;
			if (item == null) continue;
			item.AddComponent<PlayItem>().Reset();
		}
		items.itemBlood.tag = "Blood";
		Obj("IAB").AddComponent<IABControl>();

		// Social starts inactive, as does its request panel. The fields set here are kept by Fill,
		// which only fills what is still unset.
		SocialControl social = Obj("Social", null, false).AddComponent<SocialControl>();
		social.rankRoot = Obj("RankPannel", social.gameObject);
		social.rankRoot.AddComponent<UIScrollView>();
		social.uiRankGrid = Obj("Grid", social.rankRoot);
		social.rankItem = rank.gameObject;
		social.popupPannel = Obj("RequestPannel", social.gameObject, false);
		social.popupRequestFriend = Obj("RequestFriendPopup", social.popupPannel);
		Fill(social);
	}

	static UISprite Gauge(string name, GameObject parent){
		UISprite s = Obj(name, parent).AddComponent<UISprite>();
		s.enabled = false;
		return s;
	}

	// a pickup prefab: Soul, Song or Gingerbread (tag the same), with a blank texture per colour
	static void Pickup(string tag){
		// The object name and the tag are the same string.
		GameObject go = Obj(tag);
		go.tag = tag;
		Soul s = go.AddComponent<Soul>();
		s.soulRenderer = go.AddComponent<Renderer>();
		s.ani = go.AddComponent<Animation>();
		// Each Texture2D field of Soul gets its own 0×0 texture, named after the field.
		foreach (FieldInfo f in typeof(Soul).GetFields()) {
			if (f.FieldType != typeof(Texture2D)) continue;
			Texture2D t = new Texture2D(0, 0);
			t.name = f.Name;
			f.SetValue(s, t);
		}
		Prefab(tag, go);
	}

	/// <summary>
	/// Registers go under path and drops it from roots. Remove does nothing when go was a child and
	/// so never in roots.
	/// </summary>
	static void Prefab(string path, GameObject go){
		Engine.RegisterPrefab(path, go);
		roots.Remove(go);
	}
}

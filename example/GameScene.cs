// The game's scene, as its scene file would hold it: every object, component, child path, tag and
// inspector reference that the scripts use, and the prefabs they instantiate. Art is a blank
// placeholder: bare objects.
using System;
using System.Reflection;
using ASGame;
using UnityEngine;

public static class GameScene {
	public const string VersionUrl = "http://127.0.0.1:8080/GameCenter/checkVersion?gameId=10101&channelName=default";

	// Builds the scene on a fresh engine, with the game's statics cleared as a new start of the
	// player clears them. The host then calls Engine.Load.
	public static void Build () {
		// Reset has to come first because it empties the engine's object list, routines, timers,
		// input and saved prefs, so any object made before this call would be lost with the rest.
		Engine.Reset ();
		// Every static field of every type in the scripts' assembly goes back to its type's
		// default: a new zero-filled value for value types and null for the rest. Constants and
		// readonly fields are skipped because they cannot be set. Static initializers do not run
		// again, so GameState.m_currentState becomes its zero value, SelectCar, which matches its
		// initializer. Each instance pointer such as UIEvent.m_UIevent stays null until the new
		// scene's Awake sets it.
		foreach (Type type in typeof (Global).Assembly.GetTypes ()) {
			foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (!field.IsLiteral && !field.IsInitOnly) field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
			}
		}

		new GameObject ("Gameinfo").AddComponent<Gameinfo> ();
		new GameObject ("Global").AddComponent<Global> ();

		GameObject car = new GameObject ("Car");
		car.tag = "Player";
		car.AddComponent<Rigidbody> ();
		car.AddComponent<Collider> ();
		CarControl control = car.AddComponent<CarControl> ();
		car.AddComponent<ImpactEvent> ();
		car.AddComponent<CheckCollideDirection> ();
		control._CarLifeForShow = 3;
		// Node reuses a child that already exists, so the later paths under Model hang off this
		// same object and no second Model is made.
		control._CarModel = Node (car.transform, "Model").transform;
		control.shadow = Node (car.transform, "Shadow");
		control.deng = Hidden (car.transform, "Model/Lamp");
		control.N2O = Hidden (car.transform, "Model/N2O");
		// Flame sits below N2O, which the line above left inactive. Flame is active itself but
		// stays inactive in the hierarchy until N2O is shown.
		control.n2oMaterial = new GameObject[] { Node (car.transform, "Model/N2O/Flame", typeof (MeshRenderer)) };
		control.speedline = Hidden (car.transform, "SpeedLines");
		control._sheild = Hidden (car.transform, "Model/Shield");

		GameObject root = new GameObject ("UI Root");
		UIEvent ui = root.AddComponent<UIEvent> ();
		root.AddComponent<UIBuyCoins> ();
		root.AddComponent<AndroidSDK> ();
		root.AddComponent<gamePause> ();
		ui._TargetCar = car.transform;
		// Kept as a prefab, out of the scene. UIEvent.Start makes a copy of it and parents that
		// copy to the car.
		ui._CameraCenter = Engine.Prefab (new GameObject ("CameraCenter"));
		// Indexed as UI_arr: slots 0, 1 and 6 stay null, slots 2 to 5 are the state panels that
		// UIEvent.showPanel switches, and slot 10, Panel_Resurrection, is the one
		// gamePause.Button_Restart hides.
		string[] panels = { null, null, "Panel_SelectCar", "Panel_HUD", "Panel_Pause", "Panel_GameOver", null,
			"Panel_BuyCoins", "Panel_CarPackage", "Panel_PropsPackage", "Panel_Resurrection" };
		// For i = 3 Panel_HUD is made active, and for i = 7 Panel_BuyCoins is made and then
		// deactivated.
		for (int i = 0; i < panels.Length; i++) {
			// The four panels of the game states are active in the scene; UIEvent.Start hides three.
			if (panels[i] != null) ui.UI_arr[i] = i <= 5 ? Node (root.transform, panels[i]) : Hidden (root.transform, panels[i]);
		}
		// UIEvent.refreshGoldLabel finds this path below UI_arr[2]. Node reuses the
		// Panel_SelectCar made in the loop, so the label lands under that same panel.
		Node (root.transform, "Panel_SelectCar/Sprite_Gold/Label_GoldNum", typeof (UILabel));
		// Adds to the game-over panel already made, so gameOverData.closedGameOverSecond
		// deactivates UI_arr[5] itself.
		Node (root.transform, "Panel_GameOver", typeof (gameOverData));
		Node (root.transform, "Panel_BuyCoins", typeof (UIButtonDisplayFrame));
		// Must follow the loop, which fills UI_arr[3] with the HUD panel.
		BuildHUD (ui.UI_arr[3].transform, control);

		new GameObject ("Main Camera").AddComponent<SmoothFollow> ();

		GameObject sound = new GameObject ("soundControl");
		soundControl sounds = sound.AddComponent<soundControl> ();
		sounds._SpeedUpSound = sound.AddComponent<AudioSource> ();
		sounds._WaitSound = sound.AddComponent<AudioSource> ();
		sounds._HurtSound = sound.AddComponent<AudioSource> ();
		sounds._MagnetSound = sound.AddComponent<AudioSource> ();
		for (int i = 0; i < 3; i++) sounds._OneTwoThree[i] = sound.AddComponent<AudioSource> ();

		// The AI car exists only as a prefab. produceAICar.newCars instantiates it three times per
		// call, and each copy carries this trigger collider and zero-gravity body.
		GameObject ai = Engine.Prefab (new GameObject ("AICar"));
		ai.tag = "AI";
		ai.transform.localScale = new Vector3 (2, 3, 4);
		ai.AddComponent<Collider> ().isTrigger = true;
		areaMove move = ai.AddComponent<areaMove> ();
		move._area = ai.AddComponent<Rigidbody> ();
		move._area.useGravity = false;
		move.speed = 20;
		new GameObject ("produceAICar").AddComponent<produceAICar> ()._AICar = ai;
		new GameObject ("produceProps").AddComponent<produceProps> ();
		OBJBuild build = new GameObject ("OBJBuild").AddComponent<OBJBuild> ();
		build.showTime_scale = new Vector3 (1.5f, 1.5f, 1.5f);
		new GameObject ("RoadBoth").AddComponent<RoadBoth> ();

		JoyEvent joy = new GameObject ("JoyEvent").AddComponent<JoyEvent> ();
		// The array's length comes from JoyEvent's own field. Each slot gets a prefab named
		// GoldRow0, GoldRow1 and so on, tagged goldroot.
		for (int i = 0; i < joy.goldsarr.Length; i++) joy.goldsarr[i] = Pickup ("GoldRow" + i);
		joy._Magnet = Pickup ("Magnet");

		GameObject version = new GameObject ("httptest");
		httptest check = version.AddComponent<httptest> ();
		check.myurl = VersionUrl;
		check.txt = Node (version.transform, "Label_Version", typeof (UILabel)).GetComponent<UILabel> ();
		new GameObject ("ErrorDisplay").AddComponent<ErrorDisplay> ().Log = true;
		new GameObject ("print").AddComponent<print> ();
	}

	/// <summary>
	/// Gives the HUD panel its UIHUD and makes each child at the path the scripts look up. For
	/// example, UIEvent.addJoy finds Panel_Item/Button_ItemLight/Label_ItemLight below UIHUD's
	/// object, and the loop over Light and Shield makes it.
	/// </summary>
	static void BuildHUD (Transform hud, CarControl car) {
		UIHUD h = hud.gameObject.AddComponent<UIHUD> ();
		h._Car = car;
		h._ProgressSpeed = Node (hud, "Progress_Speed", typeof (UIProgressBar)).GetComponent<UIProgressBar> ();
		h._ProgressSpeedSprite = Node (hud, "Progress_Speed/Sprite_Bar", typeof (UISprite)).GetComponent<UISprite> ();
		h._LabelSpeed = Node (hud, "Label_Speed", typeof (UILabel)).GetComponent<UILabel> ();
		h._LabelMultiplier = Node (hud, "Label_Multiplier", typeof (UILabel), typeof (TweenScale)).GetComponent<UILabel> ();
		h._LabelScore = Node (hud, "Label_Score", typeof (UILabel)).GetComponent<UILabel> ();
		h._TimeCounter = Hidden (hud, "Sprite_TimeCounter", typeof (UISprite), typeof (TweenAlpha), typeof (TweenScale));
		h._RedAlert = Hidden (hud, "Sprite_RedAlert");
		h._Fog = Hidden (hud, "Sprite_Fog", typeof (TweenAlpha));
		for (int i = 0; i < 3; i++) h._BarAlert[i] = Hidden (hud, "Sprite_BarAlert" + i);
		h._SpeedUp = Hidden (hud, "Sprite_SpeedUp", typeof (UISprite), typeof (TweenAlpha), typeof (TweenPosition));
		h._LabelAddScore = new GameObject[9];
		for (int i = 0; i < 9; i++) h._LabelAddScore[i] = Hidden (hud, "Label_AddScore" + i, typeof (UILabel), typeof (TweenAlpha), typeof (TweenPosition));
		h._LabelKM = Node (hud, "Label_KM", typeof (TweenAlpha), typeof (TweenPosition));
		Node (hud, "Label_KM/Label_KMNum", typeof (UILabel));
		// Only the bar itself starts inactive; the Panel_Item and Button_ItemMagnet objects made
		// on the way stay active.
		h._ProgressMagnet = Hidden (hud, "Panel_Item/Button_ItemMagnet/Progress_ItemMagnet", typeof (UIProgressBar));
		Node (hud, "Panel_Item/Button_ItemMagnet/Label_ItemMagnet", typeof (UILabel));
		Node (hud, "Panel_Item/Button_ItemShield/Progress_ItemShield", typeof (UIProgressBar));
		foreach (string item in new string[] { "Light", "Shield" }) {
			Node (hud, "Panel_Item/Button_Item" + item + "/Label_Item" + item, typeof (UILabel));
		}
		// Each of the three buttons gets a sprite, plus Pos1 and Pos2 siblings with sprites, such
		// as Button_PausePos1.
		foreach (string button in new string[] { "Button_ItemLight", "Button_ItemShield", "Button_Pause" }) {
			Node (hud, "Panel_Item/" + button, typeof (UISprite));
			Node (hud, "Panel_Item/" + button + "Pos1", typeof (UISprite));
			Node (hud, "Panel_Item/" + button + "Pos2", typeof (UISprite));
		}
		for (int i = 1; i <= 3; i++) {
			Hidden (hud, "Panel_Tutorial/Label_Tutorial" + i, typeof (UILabel), typeof (TweenAlpha));
			Node (hud, "Sprite_Life/Sprite_Heart" + i);
		}
		Node (hud, "Sprite_Life/Label_RepairNum", typeof (UILabel));
		Node (hud, "Sprite_Coins/Label_CoinsNum", typeof (UILabel));
	}

	// The object at the path below parent, made where missing, with these components added.
	static GameObject Node (Transform parent, string path, params Type[] components) {
		// Walks the path one name at a time, looking each name up among the current object's
		// children and making it only when it is missing. Components are added on every call, so
		// two calls with the same type on one path add it twice.
		foreach (string name in path.Split ('/')) {
			Transform child = parent.Find (name);
			if (child == null) {
				child = new GameObject (name).transform;
				child.parent = parent;
			}
			parent = child;
		}
		foreach (Type type in components) parent.gameObject.AddComponent (type);
		return parent.gameObject;
	}

	/// <summary>
	/// Deactivates only the last object of the path; parents made on the way stay active.
	/// </summary>
	static GameObject Hidden (Transform parent, string path, params Type[] components) {
		GameObject go = Node (parent, path, components);
		go.SetActive (false);
		return go;
	}

	static Transform Pickup (string name) {
		GameObject go = Engine.Prefab (new GameObject (name));
		go.tag = "goldroot";
		return go.transform;
	}
}

/*
 * Drives each job the way a player would, one xUnit fact per job, on the scene and engine that the
 * GameTest constructor rebuilds for every fact. A test moves time with Engine.Frames or Seconds
 * and acts through Tap (a SendMessage to a named object), Input fields or public game fields. It
 * then asserts on shown objects, label texts, saved values and printed Lines. Game state lives in
 * statics such as Save, State and Time.timeScale, so the facts must run one at a time.
 */
using ASGame;
using UnityEngine;
using Xunit;

// One test a job, driven as a player drives the game.
public class JobTests : GameTest {
	[Fact]
	public void CarSelectionShowsItsPanelAndTurnsTheBikeOnItsStand () {
		// The rotation is read before any frame runs. Quaternion has no Equals of its own here, so
		// NotEqual compares the four floats exactly, and any turn of the stand passes.
		Quaternion before = Car.transform.rotation;
		Engine.Frames (10);
		Assert.True (Shown ("UI Root/Panel_SelectCar"));
		Assert.False (Shown (Hud));
		Assert.True (Car.rigidbody.isKinematic);
		Assert.NotEqual (before, Car.transform.rotation);
	}

	[Fact]
	public void RestartCountsDownThenStartsTheRace () {
		Tap ("UI Root", "Button_Restart");
		string[] digits = new string[3];
		for (int i = 0; i < 3; i++) {
			digits[i] = Find (Hud + "/Sprite_TimeCounter").GetComponent<UISprite> ().spriteName;
			Seconds (1);
		}
		Assert.Equal (new string[] { "game_6_3", "game_6_2", "game_6_1" }, digits);
		// After three seconds the counter reads 0, and the fourth second takes it to -1, when the
		// race is under way with three AI cars.
		Assert.Equal (0, UIHUD._UIHUD._TimeCounterNum);
		Seconds (1);
		Assert.Equal (-1, UIHUD._UIHUD._TimeCounterNum);
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("AI").Length);
		Assert.True (Shown (Hud + "/Panel_Tutorial/Label_Tutorial1"));
	}

	[Fact]
	public void TouchSpeedsTheBikeUpToItsTopAndLettingGoSlowsItToTheFloor () {
		Race ();
		// The touch is held for 13 seconds, which lifts speed to _MinSpeed[0] + _SpeedDelta. The
		// third argument makes xUnit round both values to 3 decimal places before comparing.
		Input.touchCount = 1;
		Seconds (13);
		Assert.Equal (Car._MinSpeed[0] + Car._SpeedDelta, Car._CarVelocity, 3);
		Assert.Equal ("110", Label (Hud + "/Label_Speed"));
		Assert.Equal ("x5", Label (Hud + "/Label_Multiplier"));
		Assert.InRange (int.Parse (Label (Hud + "/Label_Score")), 100, 1000);
		Input.touchCount = 0;
		Seconds (4);
		Assert.Equal (Car._MinSpeed[0], Car._CarVelocity, 3);
		Assert.Equal ("60", Label (Hud + "/Label_Speed"));
		Assert.Equal ("x1", Label (Hud + "/Label_Multiplier"));
	}

	[Fact]
	public void TiltingPastTheEdgeCostsALifeAndPutsTheBikeBackInTheMiddle () {
		Race ();
		// Nine frames of full right tilt reach the edge warning, and Crash adds twelve more frames
		// to go over.
		Input.acceleration = new Vector3 (1, 0, 0);
		Engine.Frames (9);
		Assert.True (Shown (Hud + "/Sprite_RedAlert"));
		Crash ();
		Assert.Single (Lines, line => line == "Addforce");
		Assert.Equal (2, Car._CarLife);
		Assert.False (Shown (Hud + "/Sprite_Life/Sprite_Heart3"));
		// Times are counted from the impact: at 0.5 s the bike is in the air (y above 1), at 2.2 s
		// it is back at x 0 within 2 units past crashZ, and at 3.4 s the run is on again.
		float crashZ = Car.GetComponent<ImpactEvent> ()._impactpos.z;
		Seconds (0.5f);
		Assert.True (Car.transform.position.y > 1);
		Seconds (1.7f);
		Assert.Equal (0, Car.transform.position.x);
		Assert.InRange (Car.transform.position.z, crashZ, crashZ + 2);
		Seconds (1.2f);
		Assert.Equal (GameState._currentState.GameStart, State);
		Assert.True (Car._IsControllable);
	}

	[Fact]
	public void LosingTheLastLifeEndsTheRunAndAnUnpaidReviveRestartsIt () {
		Race ();
		Car._CarLife = 1;
		Crash ();
		Assert.Equal (GameState._currentState.Dead, State);
		Assert.True (Shown ("UI Root/Panel_GameOver"));
		Assert.False (Shown ("UI Root/Panel_Resurrection"));
		Seconds (1);
		Assert.True (Shown ("UI Root/Panel_Resurrection"));
		Tap ("UI Root", "button_Panel_Resurrection_NO");
		Assert.False (Shown ("UI Root/Panel_Resurrection"));
		// The paid flags stay false, yet YES records GetResurrecting and restarts the run, with
		// the countdown back at 3 and the bike at z 10.
		Tap ("UI Root", "button_Panel_Resurrection_YES");
		Assert.Equal ("GetResurrecting", Global.Instance.strReceivePayInformation);
		Assert.Equal (GameState._currentState.GameStart, State);
		Assert.False (Shown ("UI Root/Panel_GameOver"));
		Assert.Equal ("game_6_3", Find (Hud + "/Sprite_TimeCounter").GetComponent<UISprite> ().spriteName);
		Assert.Equal (10, Car.transform.position.z);
		// The crash that ended the last run leaves the new one alone, whenever the restart comes.
		Seconds (4);
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("AI").Length);
		Car._CarLife = 1;
		Crash ();
		Seconds (2.5f);
		Tap ("UI Root", "Button_Restart");
		Seconds (4);
		Assert.False (Car.rigidbody.isKinematic);
		Assert.True (Car._IsControllable);
	}

	[Fact]
	public void AnAICarCloseAtTheSideBoostsTheBikeForHalfASecond () {
		Race ();
		// The third AI car is put 2 units to the bike's right. Two frames later the boost shows
		// and the body outruns _CarVelocity, and after 0.6 s, past the half second, all is back to
		// normal.
		GameObject.FindGameObjectsWithTag ("AI")[2].transform.position = Car.transform.position + new Vector3 (2, 0, 0);
		Engine.Frames (2);
		Material flame = Find ("Car/Model/N2O/Flame").GetComponent<MeshRenderer> ().materials[0];
		Assert.True (Shown ("Car/SpeedLines"));
		Assert.Equal (new Color (1, 1, 0, 1), flame.color);
		Assert.True (Car.rigidbody.velocity.z > Car._CarVelocity);
		Seconds (0.6f);
		Assert.False (Shown ("Car/SpeedLines"));
		Assert.Equal (new Color (1, 1, 1, 1), flame.color);
	}

	[Fact]
	public void FogLightTurnsTheLampOnForAboutASecond () {
		// This stocks item 0, the fog light. The label reads 0 straight after one use, before any
		// frame runs.
		Save.Save_AddJoy (0);
		Race ();
		Tap (Hud, "Button_FogLight");
		Assert.Equal ("0", Label (Hud + "/Panel_Item/Button_ItemLight/Label_ItemLight"));
		Engine.Frames (2);
		Assert.True (Shown ("Car/Model/Lamp"));
		Seconds (1.1f);
		Assert.False (Shown ("Car/Model/Lamp"));
	}

	[Fact]
	public void ShieldAndMagnetRunDownOverFifteenSeconds () {
		// Items 1 and 3 are the shield and the magnet. At 7.5 of 15 seconds both bars round to 0.5
		// at one decimal place, and at 15.1 s both have run out.
		Save.Save_AddJoy (1);
		Save.Save_AddJoy (3);
		Race ();
		Tap (Hud, "Button_Shield");
		Tap (Hud, "Button_UseMagnet");
		string magnet = Hud + "/Panel_Item/Button_ItemMagnet/Progress_ItemMagnet";
		Seconds (7.5f);
		Assert.True (Shown ("Car/Model/Shield"));
		Assert.Equal (0.5f, Find (Hud + "/Panel_Item/Button_ItemShield/Progress_ItemShield").GetComponent<UIProgressBar> ().value, 1);
		Assert.Equal (0.5f, Find (magnet).GetComponent<UIProgressBar> ().value, 1);
		Seconds (7.6f);
		Assert.False (Shown ("Car/Model/Shield"));
		Assert.False (Shown (magnet));
		Assert.False (JoyEvent.UseSheild || JoyEvent.UseMagnet);
	}

	[Fact]
	public void PowerUpsWithNoStockAskTheJavaBridgeToSellOne () {
		Race ();
		Tap (Hud, "Button_FogLight");
		// With no stock, each tap records a Fail request for the Java side instead of using the
		// item.
		Assert.Equal ("GetFogLightFail", Global.Instance.strReceivePayInformation);
		Tap (Hud, "Button_Shield");
		Assert.Equal ("GetShieldFail", Global.Instance.strReceivePayInformation);
		Tap (Hud, "Button_UseMagnet");
		Assert.Equal ("GetMagnetFail", Global.Instance.strReceivePayInformation);
		Engine.Frames (2);
		Assert.False (Shown ("Car/Model/Lamp") || Shown ("Car/Model/Shield") || JoyEvent.UseMagnet);
	}

	[Fact]
	public void CoinsAreCountedAndPickupsPlacedAndCleared () {
		Race ();
		Tap ("JoyEvent", "Recordgold");
		Assert.Equal ("1", Label (Hud + "/Sprite_Coins/Label_CoinsNum"));
		// Seeding the stub's System.Random fixes where InstantiateGoldAndManget(2) places pickups,
		// so these z values hold for seed 1 only. The array keeps creation order.
		UnityEngine.Random.InitState (1);
		JoyEvent.m_joyevent.InstantiateGoldAndManget (2);
		GameObject[] placed = GameObject.FindGameObjectsWithTag ("goldroot");
		Assert.Equal (new float[] { 3650, 3850, 3520 }, System.Array.ConvertAll (placed, p => p.transform.position.z));
		Tap ("JoyEvent", "DestroyAnything");
		Assert.Empty (GameObject.FindGameObjectsWithTag ("goldroot"));
	}

	[Fact]
	public void BillingPlugInSavesCoinsOnlyWhenPaid () {
		Tap ("UI Root/Panel_BuyCoins", "ShowGetUIBuyCoinsBackground");
		// While unpaid, the 1000 pack leaves money at 0 and the panel open. Once paid, the 100000
		// pack brings saved money to 100060 and closes the panel.
		Tap ("UI Root", "cmCoins1000");
		Assert.Equal (0, Save.LoadMoney ());
		Assert.True (Shown ("UI Root/Panel_BuyCoins"));
		CmBillingAndroid.paid = true;
		Tap ("UI Root", "cmCoins100000");
		Assert.Equal (100060, Save.LoadMoney ());
		Assert.Equal ("100060", Label ("UI Root/Panel_SelectCar/Sprite_Gold/Label_GoldNum"));
		Assert.False (Shown ("UI Root/Panel_BuyCoins"));
		Tap ("UI Root", "button_shopPackage");
		Tap ("UI Root", "button_PayProps");
		for (int i = 0; i < 4; i++) Assert.Equal (1, Save.Load_joynum (i));
		Assert.False (Shown ("UI Root/Panel_PropsPackage"));
	}

	[Fact]
	public void JavaBridgeGrantsTheItemOnlyWhenPaid () {
		// While ADManager.paid is false, neither the shield nor the coins arrive, so their sum
		// stays 0. Once paid, the shield, the repair and 1000 coins each arrive.
		Tap ("Global", "GetShield");
		Tap ("UI Root", "button_carBuyCoins");
		Assert.Equal (0, Save.Load_joynum (1) + Save.LoadMoney ());
		com.Motorcycle.selledor.ADManager.paid = true;
		Tap ("Global", "GetShield");
		Assert.Equal ("1", Label (Hud + "/Panel_Item/Button_ItemShield/Label_ItemShield"));
		Tap ("UI Root/Panel_BuyCoins", "GetPropsDisplayFrame");
		Assert.Equal ("1", Label (Hud + "/Sprite_Life/Label_RepairNum"));
		Tap ("UI Root", "button_carBuyCoins");
		Assert.Equal ("1000", Label ("UI Root/Panel_SelectCar/Sprite_Gold/Label_GoldNum"));
	}

	[Fact]
	public void ShopPanelsOpenAndClose () {
		string[] open = { "button_carPackage", "button_shopPackage", "button_Rebirth" };
		string[] close = { "closeBuyAllCarUI", "closeBuyAllPropsUI", "closePanel_ResurrectionUI" };
		string[] panels = { "Panel_CarPackage", "Panel_PropsPackage", "Panel_Resurrection" };
		for (int i = 0; i < 3; i++) {
			Tap ("UI Root", open[i]);
			Assert.True (Shown ("UI Root/" + panels[i]));
			Tap ("UI Root", close[i]);
			Assert.False (Shown ("UI Root/" + panels[i]));
		}
		Tap ("UI Root/Panel_BuyCoins", "ShowGetUIBuyCoinsBackground");
		Assert.True (Shown ("UI Root/Panel_BuyCoins"));
		Tap ("UI Root/Panel_BuyCoins", "HideGetUIBuyCoinsBackground");
		Assert.False (Shown ("UI Root/Panel_BuyCoins"));
	}

	[Fact]
	public void CarsBoughtWithMoneyAreSaved () {
		Tap ("UI Root", "buyCar3_SDKCallback");
		Assert.Equal (1, Save.LoadCarBought (2));
		Assert.Equal (0, Save.LoadCarBought (3));
		Tap ("UI Root", "button_carPackage");
		Tap ("UI Root", "button_PayCar_SDKCallback");
		for (int i = 0; i <= 6; i++) Assert.Equal (1, Save.LoadCarBought (i));
		Assert.False (Shown ("UI Root/Panel_CarPackage"));
	}

	[Fact]
	public void PauseFreezesTheRunAndRestartBeginsAgain () {
		Race ();
		// Pause sets timeScale to 0, and a second of frames must leave z exactly unchanged.
		// Restart from there sets timeScale back to 1 and puts the bike at z 10.
		Tap (Hud, "gamePause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("UI Root/Panel_Pause"));
		float z = Car.transform.position.z;
		Seconds (1);
		Assert.Equal (z, Car.transform.position.z);
		Tap ("UI Root", "Button_Restart");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shown (Hud));
		Assert.Equal (10, Car.transform.position.z);
	}

	[Fact]
	public void CameraFollowsTheBikeNearAndFar () {
		Race ();
		Transform camera = Find ("Main Camera").transform;
		// The camera starts 20 behind the bike. After LargerDistance it sits 14.43 behind (6.32 -
		// 20.75), and after NearDisntance 6.36 behind (3.5 + 2.86), each checked to 2 decimal
		// places one frame later.
		Assert.Equal (Car.transform.position.z - 20, camera.position.z, 2);
		Tap ("Main Camera", "LargerDistance");
		Engine.Frames (1);
		Assert.Equal (Car.transform.position.z + 6.32f - 20.75f, camera.position.z, 2);
		Tap ("Main Camera", "NearDisntance");
		Engine.Frames (1);
		Assert.Equal (Car.transform.position.z - 3.5f - 2.86f, camera.position.z, 2);
	}

	[Fact]
	public void PriceLabelsAreAskedForAfterAFifthOfASecond () {
		Tap ("UI Root", "refreshLabelByCountry");
		// Nine frames are too few, and the tenth brings the callback line, which pins the
		// fifth-of-a-second wait to that frame.
		Engine.Frames (9);
		Assert.DoesNotContain ("refreshLabelByCountry_SDKCallback", Lines);
		Engine.Frames (1);
		Assert.Contains ("refreshLabelByCountry_SDKCallback", Lines);
	}

	[Fact]
	public void VersionCheckShowsTheServersVersionAndLogsAnErrorWithoutIt () {
		// Port 0 lets the system pick a free loopback port. The probe is then stopped so the test
		// server can take that port.
		System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener (System.Net.IPAddress.Loopback, 0);
		probe.Start ();
		int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop ();
		string url = "http://127.0.0.1:" + port + "/GameCenter/checkVersion?gameId=10101&channelName=default";
		System.Net.HttpListener server = GameCenter.Serve (port, "1.0.1");
		Start (url);
		// The download completes apart from the frames, so frames run until the label fills, up to
		// 250 of them.
		for (int i = 0; i < 250 && Label ("httptest/Label_Version") == ""; i++) Engine.Frame ();
		Assert.Equal ("(1.0.1)", Label ("httptest/Label_Version"));
		Tap ("httptest", "SwitchVesion");
		Assert.Contains ("[device] open http://127.0.0.1:" + port + "/GameCenter/download?gameId=10101", Lines);
		server.Stop ();
		// With the server stopped, the same URL must make the game print error and leave the label
		// empty.
		Start (url);
		for (int i = 0; i < 250 && System.Array.IndexOf (Lines, "error") < 0; i++) Engine.Frame ();
		Assert.Contains ("error", Lines);
		Assert.Equal ("", Label ("httptest/Label_Version"));
	}

	[Fact]
	public void OnScreenLogShowsEveryLineWhileLogIsOn () {
		Tap ("UI Root", "Button_Restart");
		Engine.Frames (1);
		// drawn holds the last frame's labels. Its first entry is the whole log, one message per
		// line, here including the 0 printed at start and Button_Restart.
		Assert.Contains ("\n0\n", GUILayout.drawn[0]);
		Assert.Contains ("\nButton_Restart\n", GUILayout.drawn[0]);
		Find ("ErrorDisplay").GetComponent<ErrorDisplay> ().Log = false;
		Engine.Frames (1);
		Assert.Empty (GUILayout.drawn);
	}

	[Fact]
	public void TouchingAnAICarLogsTheSideOfContact () {
		Race ();
		GameObject[] cars = GameObject.FindGameObjectsWithTag ("AI");
		// Overlap is tested between boxes sized by localScale. A car 2 ahead in z logs DOWN~~~~,
		// and one 1.4 to the right logs LEFT.
		cars[1].transform.position = Car.transform.position + new Vector3 (0, 0, 2);
		Engine.Frames (1);
		Assert.Contains ("DOWN~~~~", Lines);
		cars[0].transform.position = Car.transform.position + new Vector3 (1.4f, 0, 0);
		Engine.Frames (1);
		Assert.Contains ("LEFT", Lines);
	}

	[Fact]
	public void PrintLogsTheArcTangentOfZeroAtStart () {
		// Lines is an array, so Contains needs a whole line equal to 0, which the arc tangent of
		// zero printed at start gives.
		Assert.Contains ("0", Lines);
	}
}

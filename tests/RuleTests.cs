/*
 * Checks game rules with xUnit facts that drive play through GameTest helpers such as Race,
 * Seconds, Tap and Crash. The facts then assert on HUD objects found by path and on static fields
 * of the car, UIHUD and save classes. Some facts write a car field directly, then refresh the HUD
 * or step frames to see the result.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : GameTest {
	[Fact]
	public void TutorialShowsItsLabelsInTurnOnTheFirstRunOnly () {
		Race ();
		Seconds (9);
		// The second label shows at nine seconds and the third four seconds later. The saved flag
		// turns 1 only after four more seconds, so the next race skips the tutorial.
		Assert.False (Shown (Hud + "/Panel_Tutorial/Label_Tutorial1"));
		Assert.True (Shown (Hud + "/Panel_Tutorial/Label_Tutorial2"));
		Seconds (4);
		Assert.True (Shown (Hud + "/Panel_Tutorial/Label_Tutorial3"));
		Assert.Equal (0, Save.LoadIsTutorialOver ());
		Seconds (4);
		Assert.Equal (1, Save.LoadIsTutorialOver ());
		Assert.False (Shown (Hud + "/Panel_Tutorial/Label_Tutorial3"));
		Race ();
		Assert.False (Shown (Hud + "/Panel_Tutorial/Label_Tutorial1"));
	}

	[Fact]
	public void RestartDuringTheCountdownCountsDownAgainFromThree () {
		Tap ("UI Root", "Button_Restart");
		Seconds (1.5f);
		Tap ("UI Root", "Button_Restart");
		// A second restart 1.5 s in resets the sprite to game_6_3; the counter is 0 at 3.9 s and
		// -1 at 4.0 s.
		Assert.Equal ("game_6_3", Find (Hud + "/Sprite_TimeCounter").GetComponent<UISprite> ().spriteName);
		Seconds (3.9f);
		Assert.Equal (0, UIHUD._UIHUD._TimeCounterNum);
		Seconds (0.1f);
		Assert.Equal (-1, UIHUD._UIHUD._TimeCounterNum);
	}

	[Fact]
	public void SpeedAboveTheFloorSetsTheMultiplierAndBelowItIsShownAsIs () {
		Race ();
		float[] share = { 0.3f, 0.5f, 0.7f, 0.9f, 1 };
		for (int i = 0; i < share.Length; i++) {
			// Each share of the band above the current floor maps to the next multiplier, from 0.3
			// giving x1 to 1 giving x5.
			Car._CarVelocity = Car._CurMinSpeed + Car._SpeedDelta * share[i];
			UIHUD._UIHUD.refreshSpeedLabel ();
			Assert.Equal ("x" + (i + 1), Label (Hud + "/Label_Multiplier"));
		}
		Assert.Equal (new Color (0.90f, 0.15f, 0.35f), Find (Hud + "/Label_Multiplier").GetComponent<UILabel> ().color);
		// Velocity 14 must read 18 with the multiplier back at x1.
		Car._CarVelocity = 14;
		UIHUD._UIHUD.refreshSpeedLabel ();
		Assert.Equal ("18", Label (Hud + "/Label_Speed"));
		Assert.Equal ("x1", Label (Hud + "/Label_Multiplier"));
	}

	[Fact]
	public void DistanceIsShownEachThousandAndEachSegmentRaisesTheSpeedLevel () {
		Race ();
		// At z 995 the label reads 1KM while the level stays 0. At z 2499 the level is 1, and the
		// speed-up sprite hides after three seconds.
		Car.transform.position = new Vector3 (0, 0, 995);
		Engine.Frames (10);
		Assert.Equal ("1KM", Label (Hud + "/Label_KM/Label_KMNum"));
		Assert.Equal (0, Car._CurSpeedLevel);
		Car.transform.position = new Vector3 (0, 0, 2499);
		Engine.Frames (3);
		Assert.Equal (1, Car._CurSpeedLevel);
		Assert.True (Shown (Hud + "/Sprite_SpeedUp"));
		Assert.Equal ("game_15_1", Find (Hud + "/Sprite_SpeedUp").GetComponent<UISprite> ().spriteName);
		Seconds (3);
		Assert.False (Shown (Hud + "/Sprite_SpeedUp"));
		Assert.Equal (Car._MinSpeed[1], Car._CurMinSpeed);
		Assert.Equal (Car._MinSpeed[1], Car._CarVelocity);
	}

	[Fact]
	public void EveryOneOfTheFiveGoldRowsCanBePlaced () {
		// A fixed seed makes the fifty placements repeatable.
		UnityEngine.Random.InitState (7);
		for (int i = 0; i < 50; i++) JoyEvent.m_joyevent.InstantiateGoldAndManget (1);
		HashSet<string> rows = new HashSet<string> ();
		foreach (GameObject placed in GameObject.FindGameObjectsWithTag ("goldroot")) rows.Add (placed.name);
		Assert.Contains ("GoldRow4(Clone)", rows);
		Assert.Equal (6, rows.Count);
	}

	[Fact]
	public void APaidRevivePutsTheBikeBackAtTheCrashWithItsLives () {
		Race ();
		Car._CarLife = 1;
		Crash ();
		// The revive must return the bike to this z with x and y at zero.
		Vector3 crash = Car.GetComponent<ImpactEvent> ()._impactpos;
		Seconds (1);
		com.Motorcycle.selledor.ADManager.paid = true;
		Tap ("UI Root", "button_Panel_Resurrection_YES");
		Assert.Equal (GameState._currentState.GameStart, State);
		Assert.True (Shown (Hud));
		Assert.False (Shown ("UI Root/Panel_GameOver") || Shown ("UI Root/Panel_Resurrection"));
		Assert.Equal (3, Car._CarLife);
		Assert.True (Shown (Hud + "/Sprite_Life/Sprite_Heart3"));
		Assert.Equal (new Vector3 (0, 0, crash.z), Car.transform.position);
		Assert.False (Car.rigidbody.isKinematic);
		Assert.True (Car._IsControllable);
		// Control must still hold three seconds after the revive.
		Seconds (3);
		Assert.True (Car._IsControllable);
		Assert.Equal (GameState._currentState.GameStart, State);
	}
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game as the example does: the scene built and loaded on a fresh engine, a
// new save, purchases unpaid, and what the game prints kept for the test to read.
public abstract class GameTest : IDisposable {
	protected const string Hud = "UI Root/Panel_HUD";
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();

	protected GameTest () {
		Console.SetOut (output);
		Start (GameScene.VersionUrl);
	}

	public void Dispose () {
		Console.SetOut (console);
		CmBillingAndroid.paid = com.Motorcycle.selledor.ADManager.paid = false;
		// The engine logs a script's exception and goes on, as Unity does; no job may throw one.
		Assert.DoesNotContain (Lines, line => line.Contains ("Exception: "));
	}

	protected static void Start (string versionUrl) {
		GameScene.Build ();
		Find ("httptest").GetComponent<httptest> ().myurl = versionUrl;
		Engine.Load ();
	}

	protected string[] Lines { get { return output.ToString ().Split ('\n'); } }
	protected static CarControl Car { get { return UIEvent.m_UIevent._TargetCar.GetComponent<CarControl> (); } }
	protected static Gameinfo Save { get { return Gameinfo.m_gameinfo; } }
	protected static GameState._currentState State { get { return GameState.m_currentState; } }

	protected static GameObject Find (string path) {
		return Engine.Lookup (path);
	}

	protected static bool Shown (string path) {
		return Find (path).activeInHierarchy;
	}

	protected static string Label (string path) {
		return Find (path).GetComponent<UILabel> ().text;
	}

	protected static void Tap (string path, string method, string text = null) {
		Find (path).SendMessage (method, text);
	}

	protected static void Seconds (float seconds) {
		Engine.Frames ((int)Math.Round (seconds / Engine.FrameTime));
	}

	// Starts a run and waits out the countdown.
	protected static void Race () {
		Tap ("UI Root", "Button_Restart");
		Seconds (4);
	}

	// Tilts the bike over the right edge of the road.
	protected static void Crash () {
		Input.acceleration = new Vector3 (1, 0, 0);
		Engine.Frames (12);
		Input.acceleration = Vector3.zero;
	}
}

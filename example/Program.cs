// The start: does Unity's part. It builds and loads the game's scene, then runs it on commands typed
// on standard input, one a line, until the input ends (see README.md).
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program {
	public static void Main () {
		// Build must come first; Load then runs Awake, OnEnable and Start on the built scene
		// before any command is read.
		GameScene.Build ();
		Engine.Load ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// Each match is a double-quoted run, kept without its quotes, or a run of non-space
			// characters. For example, tap "UI Root" Button_BuyShield gives tap, UI Root and
			// Button_BuyShield.
			MatchCollection words = Regex.Matches (line, "\"([^\"]*)\"|(\\S+)");
			// Blank lines and lines starting with # are skipped without an echo.
			if (words.Count == 0 || line.TrimStart ().StartsWith ("#")) continue;
			Console.WriteLine ("> " + line.Trim ());
			// At least four slots, so a missing word reads as null instead of indexing past the
			// end.
			string[] w = new string[Math.Max (words.Count, 4)];
			for (int i = 0; i < words.Count; i++) w[i] = words[i].Groups[1].Success ? words[i].Groups[1].Value : words[i].Value;
			switch (w[0]) {
			case "frames":
				Engine.Frames (int.Parse (w[1]));
				break;
			case "touch":
				Input.touchCount = int.Parse (w[1]);
				break;
			case "tilt":
				Input.acceleration = new Vector3 (float.Parse (w[1], CultureInfo.InvariantCulture), 0, 0);
				break;
			case "tap":
				// Any object of the scene, as an NGUI button's target may be.
				GameObject target = Engine.Lookup (w[1]);
				int number;
				// A whole-number fourth word reaches the method as an int, any other word as a
				// string, and a missing one as null. For example, tap "UI Root" useDollars 2
				// passes the int 2.
				object argument = int.TryParse (w[3], out number) ? (object)number : w[3];
				if (target == null) Console.WriteLine (w[1] + ": not in the scene"); else target.SendMessage (w[2], argument);
				break;
			case "look":
				Console.WriteLine (Look (w[1]));
				break;
			case "gui":
				// Engine.Frame clears this list right before OnGUI, so it holds what the last
				// frame's OnGUI drew.
				foreach (string text in GUILayout.drawn) Console.WriteLine (text);
				break;
			default:
				Console.WriteLine ("commands: frames N, touch N, tilt X, tap OBJECT METHOD [TEXT], look PATH, gui");
				break;
			}
		}
	}

	/// <summary>
	/// Adds label text, sprite name and bar value (two decimals) only for the components the object
	/// has, and velocity only when it has a Rigidbody.
	/// </summary>
	static string Look (string path) {
		GameObject go = Engine.Lookup (path);
		if (go == null) return path + ": not in the scene";
		string text = path + ": " + (go.activeInHierarchy ? "active" : "inactive");
		UILabel label = go.GetComponent<UILabel> ();
		UISprite sprite = go.GetComponent<UISprite> ();
		UIProgressBar bar = go.GetComponent<UIProgressBar> ();
		Rigidbody body = go.GetComponent<Rigidbody> ();
		if (label != null) text += ", label \"" + label.text + "\"";
		if (sprite != null) text += ", sprite \"" + sprite.spriteName + "\"";
		if (bar != null) text += ", bar " + bar.value.ToString ("F2", CultureInfo.InvariantCulture);
		text += ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles;
		if (body != null) text += ", velocity " + body.velocity;
		return text;
	}
}

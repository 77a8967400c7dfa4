// Stand-in for the game's Java side on Android: Unity's player class and the game's Java billing bridge
// (com.Motorcycle.selledor.ADManager). Only the members the game's scripts call, reached through
// AndroidJavaClass / AndroidJavaObject by these exact names. Billing is not rebuilt: purchases answer unpaid.
using UnityEngine;

namespace com.unity3d.player {
	public class UnityPlayer {
		// The Android activity; the scripts only fetch it.
		public static object currentActivity = new object();

		public static void UnitySendMessage(string objectName, string method, string text) {
			GameObject.Find(objectName).SendMessage(method, text);
		}
	}
}

namespace com.Motorcycle.selledor {
	public class ADManager {
		static ADManager instance = new ADManager();

		// Nothing in the project sets this; only a test's own call may switch purchases to paid.
		public static bool paid;

		// By code: 0 coins, 1 thunder, 2 fog light, 3 shield, 4 magnet, 5 revive (Global's switches).
		static readonly string[] paidNames = { "GetTenKCoins", "GetThunder", "GetFogLight", "GetShield", "GetMagnet", "GetResurrecting" };
		static readonly string[] failNames = { "GetTenKCoins", "GetThunderFail", "GetFogLightFail", "GetShieldFail", "GetMagnetFail", "GetResurrecting" };

		public static ADManager getInstance() {
			return instance;
		}

		public void BuyCoinsOrPropsOrResurrection(int code) {
			System.Console.WriteLine("[java] BuyCoinsOrPropsOrResurrection(" + code + "): " + (paid ? "paid" : "unpaid"));
			if (paid)
				com.unity3d.player.UnityPlayer.UnitySendMessage("Global", "ReceivePaySucessInformation", paidNames[code]);
			else
				com.unity3d.player.UnityPlayer.UnitySendMessage("Global", "ReceivePayFailInformation", failNames[code]);
		}
	}
}

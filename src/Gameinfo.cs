/*
 * Keeps the player's money, item counts, bought cars and settings in PlayerPrefs under fixed keys,
 * through the one instance that Awake publishes as m_gameinfo. Achievement flags live only in
 * memory, in a 38-slot array.
 */
using UnityEngine;

public class Gameinfo : MonoBehaviour {
	public static Gameinfo m_gameinfo;
	public int rebirthCount;
	public int[] achievement_IsSucces = new int[38];

	void Awake () {
		m_gameinfo = this;
	}

	public void SaveMoney (int n) {
		print ("SaveMoney");
		// A key never set reads as 0, so a first SaveMoney(100) stores 100; a negative n
		// subtracts.
		PlayerPrefs.SetInt ("Money", LoadMoney () + n);
	}

	public int LoadMoney () {
		return PlayerPrefs.GetInt ("Money");
	}

	public int Load_joynum (int i) {
		return PlayerPrefs.GetInt ("joynum" + i);
	}

	public void Save_UseJoy (int i) {
		print ("Save_UseJoy");
		// The key is joynum followed by the index; for example, joynum3 holds the magnet count
		// that UIEvent buys with index 3.
		PlayerPrefs.SetInt ("joynum" + i, Load_joynum (i) - 1);
	}

	public void Save_AddJoy (int i) {
		print ("Save_AddJoy");
		PlayerPrefs.SetInt ("joynum" + i, Load_joynum (i) + 1);
	}

	public void SaveCarBought (int i) {
		print ("SaveCarBought");
		// A car counts as bought when its key holds 1; LoadCarBought gives 0 for one never saved.
		PlayerPrefs.SetInt ("CarBought" + i, 1);
	}

	public int LoadCarBought (int i) {
		return PlayerPrefs.GetInt ("CarBought" + i);
	}

	public int Load_sensitivityLevel () {
		return PlayerPrefs.GetInt ("sensitivityLevel");
	}

	public int Load_SwitchSound () {
		return PlayerPrefs.GetInt ("SwitchSound");
	}

	public int Load_LefthandOrRightHand () {
		return PlayerPrefs.GetInt ("LefthandOrRightHand");
	}

	public int LoadIsTutorialOver () {
		return PlayerPrefs.GetInt ("IsTutorialOver");
	}

	public void SaveIsTutorialOver (int v) {
		print ("SaveIsTutorialOver");
		PlayerPrefs.SetInt ("IsTutorialOver", v);
	}
}

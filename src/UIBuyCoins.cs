/*
 * Runs the in-game purchase and revival panels. Purchase buttons call AndroidSDK.pay with a
 * product index, and the matching callback grants the reward and hides the panel in UIEvent's
 * shared UI_arr. Callbacks that take a result string act only when its second '|' field is "1";
 * callbacks with no parameters act without a check. The revive path asks Global for item 5, and
 * its callback closes the panel and rebuilds the running game.
 */
using UnityEngine;
using System.Collections;

public class UIBuyCoins : MonoBehaviour {
	/// <summary>
	/// Set only in Start, so it stays null for any script that reads it earlier; the last instance
	/// to run Start wins.
	/// </summary>
	public static UIBuyCoins _Instance;
	// Use this for initialization
	void Start () {
		_Instance = this;
	}
	
	void FixedUpdate () {
	
	}
	// 关闭购买金币的UI
	public void closeBuyCoinsUI()
	{
		print("closeBuyCoinsUI");
		UIEvent.m_UIevent.UI_arr[7].SetActive(false);
	}
	// 关闭大礼包的UI
	public void closeBuyAllCarUI()
	{
		print("closeBuyAllCarUI");
		UIEvent.m_UIevent.UI_arr[8].SetActive(false);
	}
	// 关闭道具大礼包的UI
	public void closeBuyAllPropsUI()
	{
		print("closeBuyAllPropsUI");
		UIEvent.m_UIevent.UI_arr[9].SetActive(false);
	}
	public void closePanel_ResurrectionUI()
	{
		print("closePanel_ResurrectionUI");
		UIEvent.m_UIevent.UI_arr[10].SetActive(false);
	}
	// 获得1W游戏币接口
	public void getCoins_10000 ()
	{
		print ("getCoins_10000");
		// Nothing is granted here; coins arrive only when getCoins_10000_SDKCallback runs.
		AndroidSDK._instance.pay(0);
	}
	public void getCoins_10000_SDKCallback()
	{
		print ("getCoins_10000_SDKCallback");
		// Credits without checking anything, because this callback receives no status.
		refreshGoldLabel (10000);
		closeBuyCoinsUI ();
	}
	// 获得5W游戏币接口
	public void getCoins_50000 ()
	{
		print ("getCoins_50000");
		AndroidSDK._instance.pay(1);
	}
	public void getCoins_50000_SDKCallback()
	{
		print ("getCoins_50000_SDKCallback");
		refreshGoldLabel (50000);
		closeBuyCoinsUI ();
	}
	// 获得10W游戏币接口
	public void getCoins_100000 ()
	{
		print ("getCoins_100000");
		AndroidSDK._instance.pay(2);
	}
	public void getCoins_100000_SDKCallback()
	{
		print ("getCoins_100000_SDKCallback");
		refreshGoldLabel (100000);
		closeBuyCoinsUI ();
	}
	// 移动购买游戏币的接口(1000/游戏币)
	public void cmCoins1000 ()
	{
		print ("cmCoins1000");
		AndroidSDK._instance.pay(0);
	}
	public void cmCoins1000Callback (string result)
	{
		print ("cmCoins1000Callback");
		// Only the second field counts: "1" credits coins and closes the panel, and anything else
		// leaves both unchanged. A result with no '|' has a single field, so arr[1] throws
		// IndexOutOfRangeException.
		string[] arr = result.Split('|');
		if (arr[1] == "1") {
			refreshGoldLabel (1000);
			closeBuyCoinsUI ();
		}
	}
	// 移动购买游戏币的接口(10000/游戏币)
	public void cmCoins10000 ()
	{
		print ("cmCoins10000");
		AndroidSDK._instance.pay(1);
	}
	public void cmCoins10000Callback (string result)
	{
		print ("1");
		string[] arr = result.Split('|');
		if (arr[1] == "1") {
			refreshGoldLabel (10001);
			closeBuyCoinsUI ();
		}
	}
	// 移动购买游戏币的接口(20000/游戏币)
	public void cmCoins20000 ()
	{
		print ("1");
		AndroidSDK._instance.pay(2);
	}
	public void cmCoins20000Callback (string result)
	{
		print ("1");
		string[] arr = result.Split('|');
		if (arr[1] == "1") {
			refreshGoldLabel (20010);
			closeBuyCoinsUI ();
		}
	}
	// 移动购买游戏币的接口(60000/游戏币)
	public void cmCoins60000 ()
	{
		print ("1");
		AndroidSDK._instance.pay(3);
	}
	public void cmCoins60000Callback (string result)
	{
		print ("1");
		string[] arr = result.Split('|');
		if (arr[1] == "1") {
			refreshGoldLabel (60040);
			closeBuyCoinsUI ();
		}
	}
	// 移动购买游戏币的接口(80000/游戏币)
	public void cmCoins80000 ()
	{
		print ("1");
		AndroidSDK._instance.pay(4);
	}
	public void cmCoins80000Callback (string result)
	{
		print ("1");
		string[] arr = result.Split('|');
		if (arr[1] == "1") {
			refreshGoldLabel (80050);
			closeBuyCoinsUI ();
		}
	}
	// 移动购买游戏币的接口(100000/游戏币)
	public void cmCoins100000 ()
	{
		print ("1");
		AndroidSDK._instance.pay(5);
	}
	public void cmCoins100000Callback (string result)
	{
		print ("1");
		string[] arr = result.Split('|');
		if (arr[1] == "1") {
			refreshGoldLabel (100060);
			closeBuyCoinsUI ();
		}
	}
	// 刷新游戏币的UILabel
	void refreshGoldLabel (int num)
	{
		print ("1");
		// Saves the increment first, so the label shows LoadMoney's stored total rather than num:
		// a stored 5000 plus a 1000 credit displays 6000. If the child path changes, Find returns
		// null and GetComponent throws.
		Gameinfo.m_gameinfo.SaveMoney (num);
		UILabel label = UIEvent.m_UIevent.UI_arr [2].transform.Find ("Sprite_Gold/Label_GoldNum").GetComponent<UILabel>();
			label.text = "" + Gameinfo.m_gameinfo.LoadMoney ();
	}
	public void button_carBuyCoins()
	{
		print ("button_carBuyCoins");
		Global.Instance.GetProps(0);
	}
	public void button_Rebirth()
	{
		print ("button_Rebirth");
		UIEvent.m_UIevent.UI_arr[10].SetActive(true);
	}
	/// <summary>
	/// Must be started with StartCoroutine. It waits one second of scaled time, so a timeScale of
	/// zero holds the panel back indefinitely.
	/// </summary>
	public IEnumerator Background_Rebirth()
	{
		print ("Background_Rebirth");
		yield return new WaitForSeconds (1);
		UIEvent.m_UIevent.UI_arr[10].SetActive(true);
	}
	/// <summary>
	/// 车辆按钮触发
	/// </summary>
	public void button_carPackage()
	{
		print ("1");
		UIEvent.m_UIevent.UI_arr [8].SetActive (true);
	}
	public void button_shopPackage()
	{
		print ("button_shopPackage");
		UIEvent.m_UIevent.UI_arr [9].SetActive (true);
	}
	/// <summary>
	/// 购买车辆大礼包(付费)
	/// </summary>
	public void button_PayCar()
	{
		print ("1");
		AndroidSDK._instance.pay(9);
	}
	public void button_PayCar_SDKCallback()
	{
		print ("1");
		// UIEvent grants the car package before the panel closes; with no result string, there is
		// no success check.
		UIEvent.m_UIevent.button_PayAllCar();
		closeBuyAllCarUI ();
	}
	/// <summary>
	/// 购买道具大礼包(付费)
	/// </summary>
	public void button_PayProps()
	{
		print ("1");
		AndroidSDK._instance.pay(10);
	}
	public void button_PayProps_SDKCallback(string result)
	{
		print ("1");
		string[] arr = result.Split ('|');
		if (arr [1] == "1") {
			UIEvent.m_UIevent.button_PayAllProps();
			closeBuyAllPropsUI ();
		}
	}
	public void button_Panel_Resurrection_NO()
	{
		print ("button_Panel_Resurrection_NO");
		closePanel_ResurrectionUI ();
	}
	/// <summary>
	/// 复活Start
	/// </summary>
	public void button_Panel_Resurrection_YES()
	{
		print ("button_Panel_Resurrection_YES");
		// Only requests the revive; the restart itself runs in
		// button_Panel_Resurrection_YES_SDKCallback.
		Global.Instance.GetProps(5);
	}
	public void button_Panel_Resurrection_YES_SDKCallback()
	{
		print ("button_Panel_Resurrection_YES_SDKCallback");
		closePanel_ResurrectionUI ();
		yes_Callback ();
	}
	void yes_Callback()
	{
		print ("1");
		// Achievement 7 fires only while its entry is 0, so it is awarded on the first revive.
		if (Gameinfo.m_gameinfo.achievement_IsSucces[7] == 0) {
			SwitchAchevement.achevement (7);
		}
		// Clear the spawned cars, props and other objects, then freeze the player car so physics
		// cannot move it during the reset. Set GameRestart before UI_change so the UI follows the
		// new state, then respawn pickups, refresh the revive count, spawn cars and reset.
		produceAICar.getInstance ().destroyAll ();
		produceProps.getInstance ().destroyAll ();
		JoyEvent.m_joyevent.DestroyAnything ();
		UIEvent.m_UIevent._TargetCar.GetComponent<Rigidbody> ().useGravity = false;
		UIEvent.m_UIevent._TargetCar.GetComponent<Rigidbody> ().isKinematic = true;
		GameState.m_currentState = GameState._currentState.GameRestart;
		UIEvent.m_UIevent.UI_change ();
		gameOverData.getInstance ().closedGameOverSecond ();
		JoyEvent.m_joyevent.InstantiateGoldAndManget (RoadBoth.m_roadboth._bothTimes);
		UIHUD._UIHUD.refreshReviveNum ();
		produceAICar.getInstance ().newCars ();
		JoyEvent.m_joyevent.Reset ();
	}
	// 游戏币不足 跳转到购买N个游戏币界面，作为副通道(购买车辆)
	public void buyCar3_SDKCallback()
	{
		print ("1");
		// Each buyCarN callback passes N minus one, so buyCar3 calls useDollars(2).
		UIEvent.m_UIevent.useDollars (2);
	}
	public void buyCar4_SDKCallback()
	{
		print ("1");
		UIEvent.m_UIevent.useDollars (3);
	}
	public void buyCar5_SDKCallback()
	{
		print ("1");
		UIEvent.m_UIevent.useDollars (4);
	}
	public void buyCar6_SDKCallback()
	{
		print ("1");
		UIEvent.m_UIevent.useDollars (5);
	}
	public void buyCar7_SDKCallback()
	{
		print ("1");
		UIEvent.m_UIevent.useDollars (6);
	}
}

/*
 * Handles in-app purchases for coins, items and revivals, and grants the bought item when the
 * result comes back. On Android each Get method sends a numeric code to a Java object through
 * BuyCoinsOrPropsOrResurrection. The purchase result then arrives as a string through
 * ReceivePaySucessInformation or ReceivePayFailInformation. On other platforms the Get methods
 * report success at once through Instance. Both callbacks store the name and flags, then AddCoins
 * dispatches on them to the Buy methods, which call UIEvent and Gameinfo.
 */
using UnityEngine;
using System;
using ASGame;

public class Global : MonoBehaviour {

    public bool DontDestroyOnLoad = true;
    public bool DontCreateNewWhenBackToThisScene = true;
    /// <summary>
    /// Set by the first Awake and never cleared here; the non-Android Get methods route their
    /// results through it.
    /// </summary>
    public static Global Instance = null;
	public string strReceivePayInformation ="2";
	AndroidJavaClass unityPlayer;
	/// <summary>
	/// On Android this ends up holding the object returned by ADManager.getInstance, and every
	/// store request is sent to it by Call. On other platforms it stays unset, and the Get methods
	/// never read it there.
	/// </summary>
	public static AndroidJavaObject currentActivity;
	AndroidJavaClass androidCall;
	public bool isResurrecting;
	public bool isReturn;
	public bool isBuySucessOrFail;
	void Awake () {
		
		// A second copy destroys its own game object and returns before any setup, so Instance and
		// the Java handles keep the first copy's values.
		if (Instance != null) {
			Destroy(gameObject);
			return;
		}
		Instance = this;
		
		if (DontDestroyOnLoad) {
			//SO stuffv persists from scene to scene
			UnityEngine.Object.DontDestroyOnLoad(this);
		}
		if (Application.platform == RuntimePlatform.Android) {
			unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
			androidCall = new AndroidJavaClass ("com.Motorcycle.selledor.ADManager");
			// This overwrites the activity fetched on the line before, so later calls go to the
			// ADManager instance instead.
			currentActivity = androidCall.CallStatic<AndroidJavaObject> ("getInstance");
		}
	}


	/// <summary>
	/// Success callback whose string names the item, such as "GetShield". The flags are set before
	/// AddCoins reads isBuySucessOrFail.
	/// </summary>
	public void ReceivePaySucessInformation(String wupin)
	{
		strReceivePayInformation = wupin;
		isResurrecting = true;
		isReturn = true;
		isBuySucessOrFail = true;
		AddCoins ();
	}
	
	//失败接受的回调函数
	public void ReceivePayFailInformation(String wupin)
	{
		// Same as the success callback but clears isResurrecting and isBuySucessOrFail, so
		// AddCoins takes its failure branch.
		strReceivePayInformation = wupin;
		isResurrecting = false;
		isReturn = true;
		isBuySucessOrFail = false; 
		AddCoins ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// On success each of the six known names grants its item, and "GetTenKCoins" saves 1000
	/// through SaveMoney. Any other name does nothing.
	/// </summary>
	void AddCoins()
	{
		if(isBuySucessOrFail == true)
		{
			switch(strReceivePayInformation)
			{
			case "GetTenKCoins":
				BuyTenKcoins(1000);
				break;
			case "GetThunder":
				BuyThunder();
				break;
			case "GetFogLight":
				BuyFogLight();
				break;
			case "GetShield":
				BuyShield();
				break;
			case "GetMagnet":
				BuyMagnet();
				break;
			case "GetResurrecting":
				BuyResurrecting();
				break;
			default:
				break;
			}
		}
		else{
			// On failure only two names act: "GetTenKCoins" saves 0 and redraws the gold label,
			// and "GetResurrecting" calls the pause screen's restart. The item names here carry a
			// "Fail" suffix and do nothing.
			switch(strReceivePayInformation)
			{
			case "GetTenKCoins":
				BuyTenKcoins(0);
				break;
			case "GetThunderFail":
				break;
			case "GetFogLightFail":
				break;
			case "GetShieldFail":
				break;
			case "GetMagnetFail":
				break;
			case "GetResurrecting":
				gamePause.m_gamepause.Button_Restart();
				break;
			default:
				break;
			}
			
		}
	}
	void BuyTenKcoins(int TenKcoins)
	{
		
		print ("BuyTenKcoins");
		// The amount goes to SaveMoney first, so the label redraw that follows shows the saved
		// total.
		Gameinfo.m_gameinfo.SaveMoney (TenKcoins);
		UIEvent.m_UIevent.refreshGoldLabel ();		
		
	}
	void BuyThunder()
	{
		print ("GetThunder");
		UIEvent.m_UIevent.Button_BuyItem2 ();
	}
	void BuyFogLight()
	{
		print("BuyFogLight");
		UIEvent.m_UIevent.Button_BuyFogLight ();
	}
	void BuyShield()
	{
		print ("BuyShield");
		UIEvent.m_UIevent.Button_BuyShield ();
	}
	void BuyMagnet()
	{
		print("BuyMagnet");
		UIEvent.m_UIevent.Button_BuyMagnet ();
	}
	void BuyResurrecting()
	{
		print ("BuyResurrecting");
		UIEvent.m_UIevent.Button_BuyResurrecting ();
	}

	void AddProps()
	{
		if(isBuySucessOrFail == true)
		{
			switch(strReceivePayInformation)
			{
			case "GetTenKCoins":
				BuyProps(0,1000);
				break;
			case "GetThunder":
				BuyProps(1,0);
				break;
			case "GetFogLight":
				BuyProps(2,0);
				break;
			case "GetShield":
				BuyProps(3,0);
				break;
			case "GetMagnet":
				BuyProps(4,0);
				break;
			case "GetResurrecting":
				BuyProps(5,0);
				break;
			default:
				break;
			}
		}
		else{
			print ("flase");			
		}
	}

	/// <summary>
	/// Codes 0 to 5 follow the same order as GetProps, and GaveCount is used only for code 0.
	/// </summary>
	void BuyProps(int buyCode,int GaveCount)
	{
		switch(buyCode)
		{
		case 0:
			BuyTenKcoins(GaveCount);
			break;
		case 1:
			BuyThunder();
			break;
		case 2:
			BuyFogLight();
			break;
		case 3:
			BuyShield();
			break;
		case 4:
			BuyMagnet();
			break;
		case 5:
			BuyResurrecting();
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// On Android this sends code 0 and waits for the callback. Elsewhere it reports success at
	/// once, so the coins are granted without a store call.
	/// </summary>
	public void GetTenKCoins(){

		if (Application.platform == RuntimePlatform.Android) {
	
			currentActivity.Call ("BuyCoinsOrPropsOrResurrection",0);
		} else {
			Instance.ReceivePaySucessInformation("GetTenKCoins");
		}	
	}

	public void GetThunder(){
		
		if (Application.platform == RuntimePlatform.Android) {
			
			currentActivity.Call ("BuyCoinsOrPropsOrResurrection",1);
		} else {
			Instance.ReceivePaySucessInformation("GetThunder");
		}	
	}
	public void GetFogLight(){
		
		if (Application.platform == RuntimePlatform.Android) {
			
			currentActivity.Call ("BuyCoinsOrPropsOrResurrection",2);
		} else {
			Instance.ReceivePaySucessInformation("GetFogLight");
		}	
	}
	public void GetShield(){
		
		if (Application.platform == RuntimePlatform.Android) {
			
			currentActivity.Call ("BuyCoinsOrPropsOrResurrection",3);
		} else {
			Instance.ReceivePaySucessInformation("GetShield");
		}	
	}
	public void GetMagnet(){
		
		if (Application.platform == RuntimePlatform.Android) {
			
			currentActivity.Call ("BuyCoinsOrPropsOrResurrection",4);
		} else {
			Instance.ReceivePaySucessInformation("GetMagnet");
		}	
	}
	public void GetResurrecting(){
		
		if (Application.platform == RuntimePlatform.Android) {
			
			currentActivity.Call ("BuyCoinsOrPropsOrResurrection",5);
		} else {
			Instance.ReceivePaySucessInformation("GetResurrecting");
		}	
	}

	
	/// <summary>
	/// On Android any code is passed through unchecked. Elsewhere codes 0 to 5 map to the names the
	/// single Get methods use, for example 3 gives "GetShield", and any other code does nothing.
	/// </summary>
	public void GetProps(int SDKCode){
		
		if (Application.platform == RuntimePlatform.Android) {
			
			currentActivity.Call ("BuyCoinsOrPropsOrResurrection",SDKCode);
		} else {
			switch(SDKCode)
			{
	
			case 0:
				Instance.ReceivePaySucessInformation("GetTenKCoins");
				break;
			case 1:
				Instance.ReceivePaySucessInformation("GetThunder");
				break;
			case 2:
				Instance.ReceivePaySucessInformation("GetFogLight");
				break;
			case 3:
				Instance.ReceivePaySucessInformation("GetShield");
				break;
			case 4:
				Instance.ReceivePaySucessInformation("GetMagnet");
				break;
			case 5:
				Instance.ReceivePaySucessInformation("GetResurrecting");
				break;
			default:
				break;
			}
		}	
	}

	
}

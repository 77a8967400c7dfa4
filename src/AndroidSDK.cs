/*
 * Starts in-app purchases by mapping a numeric purchase ID to a billing request, and refreshes
 * price labels on a short delay. Start stores the component in the static _instance. pay turns
 * each ID into a product code plus the name of a callback method on "UI Root".
 * refreshLabelByCountry waits 0.2 seconds, then passes a fixed country code to a callback that
 * only logs. The price label fields are declared here but not used in this file.
 */
using UnityEngine;

public class AndroidSDK : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static AndroidSDK _instance;

	public UILabel[] _LabelPrice1;
	public UILabel[] _LabelPrice2;
	public UILabel[] _LabelPrice3;
	public UILabel[] _LabelPrice4;
	public UILabel[] _LabelPrice7;
	public UILabel _LabelCarPrice;

	void Start () {
		_instance = this;
	}
	
	void Update () {
	
	}

	/// <summary>
	/// IDs 0–5 and 10 send product codes "001"–"007". IDs 6, 7 and 9, and any ID not listed, do
	/// nothing.
	/// </summary>
	public void pay(int purchaseID){
		print ("pay");
		//IAP payment
		switch(purchaseID){
		case 0:
			CmBillingAndroid.Instance.DoBilling(true,true,"001",null,"UI Root","cmCoins1000Callback");
			break;
		case 1:
			CmBillingAndroid.Instance.DoBilling(true,true,"002",null,"UI Root","cmCoins10000Callback");
			
			break;
		case 2:
			CmBillingAndroid.Instance.DoBilling(true,true,"003",null,"UI Root","cmCoins20000Callback");
			
			break;
		case 3:
			CmBillingAndroid.Instance.DoBilling(true,true,"004",null,"UI Root","cmCoins60000Callback");
			
			break;
		case 4:
			CmBillingAndroid.Instance.DoBilling(true,true,"005",null,"UI Root","cmCoins80000Callback");
			break;
		case 5:
			CmBillingAndroid.Instance.DoBilling(true,true,"006",null,"UI Root","cmCoins100000Callback");
			break;
		case 6:
			break;
		case 7:

			break;
		case 8:
			
			// ID 8 skips billing and runs the resurrection callback straight away.
			UIBuyCoins._Instance.button_Panel_Resurrection_YES_SDKCallback();
			break;
		case 9:
			break;
		case 10:
			CmBillingAndroid.Instance.DoBilling(true,true,"007",null,"UI Root","button_PayProps_SDKCallback");
			break;
		}		
	}

	#region getPrice labels
	public void refreshLabelByCountry(){
		// Invoke looks up the method by its string name, so renaming refreshLabel makes this call
		// silently do nothing.
		Invoke ("refreshLabel", 0.2f);
	}
	
	public void refreshLabel(){
		print ("refreshLabel");

		// The country code is fixed, so the callback gets "US" every time.
		refreshLabelByCountry_SDKCallback("US");
		
	}
	
	public void refreshLabelByCountry_SDKCallback(string countryCode){
		print("refreshLabelByCountry_SDKCallback");
	}
	
	#endregion getPrice labels
}

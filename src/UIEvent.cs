/*
 * Switches the UI panels by the shared game state and handles the shop buttons. Awake publishes
 * the instance, and Start shows the panel for the current state and hangs a copy of the
 * camera-center prefab on the car. UI_change maps each state to one of the four panels in UI_arr
 * slots 2 to 5; for GameRestart it also revives the car and sets the state back to GameStart.
 * Purchase buttons raise stored counts through Gameinfo and rewrite HUD labels.
 */
using UnityEngine;

public class UIEvent : MonoBehaviour {
	public static UIEvent m_UIevent;
	public Transform _TargetCar;
	/// <summary>
	/// Slots 2 to 5 are select, HUD, pause and game over; showPanel touches only those, so other
	/// slots keep their state.
	/// </summary>
	public GameObject[] UI_arr = new GameObject[11];
	public GameObject _CameraCenter;

	void Awake () {
		m_UIevent = this;
	}

	void Start () {
		UI_change ();
		// Created with the bike's rotation so that its local rotation is zero and it faces the
		// way the bike faces once the bike is straightened for a run.
		GameObject center = (GameObject)Instantiate (_CameraCenter, _TargetCar.position, _TargetCar.rotation);
		center.transform.parent = _TargetCar;
	}

	public void UI_change () {
		print ("UI_change");
		switch (GameState.m_currentState) {
		case GameState._currentState.SelectCar:
			showPanel (2);
			_TargetCar.GetComponent<CarControl> ().resetCarForSelect ();
			break;
		case GameState._currentState.GameStart:
			showPanel (3);
			break;
		case GameState._currentState.GameRestart:
			showPanel (3);
			_TargetCar.GetComponent<CarControl> ().resetCarForRevive ();
			_TargetCar.rigidbody.isKinematic = false;
			_TargetCar.GetComponent<CarControl> ()._IsControllable = true;
			ImpactEvent.isCrashing = false;
			UIHUD._UIHUD.refreshLifeIcon ();
			// GameRestart only passes through: once the car is revived the state is GameStart
			// again without another UI_change.
			GameState.m_currentState = GameState._currentState.GameStart;
			break;
		case GameState._currentState.Pause:
			showPanel (4);
			break;
		case GameState._currentState.Dead:
			showPanel (5);
			StartCoroutine (UIBuyCoins._Instance.Background_Rebirth ());
			break;
		}
	}

	void showPanel (int index) {
		for (int i = 2; i <= 5; i++) {
			// For example, showPanel(4) leaves only the pause panel active; slots 2 to 5 must all
			// be filled.
			UI_arr[i].SetActive (i == index);
		}
	}

	public void refreshGoldLabel () {
		print ("refreshGoldLabel");
		UI_arr[2].transform.Find ("Sprite_Gold/Label_GoldNum").GetComponent<UILabel> ().text = "" + Gameinfo.m_gameinfo.LoadMoney ();
	}

	public void Button_BuyFogLight () {
		print ("Button_BuyFogLight");
		addJoy (0, "Panel_Item/Button_ItemLight/Label_ItemLight");
	}

	public void Button_BuyShield () {
		print ("Button_BuyShield");
		addJoy (1, "Panel_Item/Button_ItemShield/Label_ItemShield");
	}

	public void Button_BuyItem2 () {
		print ("Button_BuyItem2");
		Gameinfo.m_gameinfo.Save_AddJoy (2);
		// Index 2 has no label here; refreshReviveNum shows its count instead.
		UIHUD._UIHUD.refreshReviveNum ();
	}

	public void Button_BuyMagnet () {
		print ("Button_BuyMagnet");
		addJoy (3, "Panel_Item/Button_ItemMagnet/Label_ItemMagnet");
	}

	void addJoy (int i, string labelPath) {
		Gameinfo.m_gameinfo.Save_AddJoy (i);
		// The label shows the new stored count, so a first purchase turns 0 into 1.
		UIHUD._UIHUD.transform.Find (labelPath).GetComponent<UILabel> ().text = Gameinfo.m_gameinfo.Load_joynum (i).ToString ();
	}

	public void Button_BuyResurrecting () {
		print ("Button_BuyResurrecting");
		UIBuyCoins._Instance.button_Panel_Resurrection_YES_SDKCallback ();
	}

	public void button_PayAllProps () {
		print ("button_PayAllProps");
		Button_BuyFogLight ();
		Button_BuyShield ();
		Button_BuyItem2 ();
		Button_BuyMagnet ();
	}

	public void useDollars (int i) {
		print ("useDollars");
		Gameinfo.m_gameinfo.SaveCarBought (i);
	}

	public void button_PayAllCar () {
		print ("button_PayAllCar");
		// Seven cars, indexes 0 to 6.
		for (int i = 0; i <= 6; i++) {
			Gameinfo.m_gameinfo.SaveCarBought (i);
		}
	}
}

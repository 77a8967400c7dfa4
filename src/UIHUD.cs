/*
 * Drives the in-game heads-up display. During GameStart, each FixedUpdate maps the car's speed
 * above its current minimum to a 0–1 bar. It picks a score multiplier of 1 to 5 from that bar,
 * adds speed-based score, and ticks the magnet and shield bars. Other scripts reach it through the
 * static _UIHUD to show or hide alerts, fog, popups, coins and lives. _TimeCounterNum orders the
 * start: showTimeCounter shows 3, 2, 1, then timeCounterOver sets it to -1, which the fog light
 * and shield buttons require. resetHUD restores counters and labels for a new run.
 */
using UnityEngine;
using System.Collections;

public class UIHUD : MonoBehaviour
{
	
	/// <summary>
	/// Static handle that Awake assigns, so it is null until a HUD has awakened.
	/// </summary>
	public static UIHUD _UIHUD;
	
	public CarControl _Car;
	public UIProgressBar _ProgressSpeed;
	public UISprite _ProgressSpeedSprite;
	public UILabel _LabelSpeed;
	public UILabel _LabelMultiplier;
	public UILabel _LabelScore;
	
	/// <summary>
	/// Accumulates fractional points; only its floor is shown on the label.
	/// </summary>
	[HideInInspector]
	public float _Score;
	[HideInInspector]
	public int _Coins;

	
	public GameObject _TimeCounter;
	public GameObject _RedAlert;
	public GameObject _Fog;
	/// <summary>
	/// One alert per lane; showBarAlert indexes it by lane ID, so valid IDs are 0–2.
	/// </summary>
	public GameObject[] _BarAlert = new GameObject[3];
	public GameObject _SpeedUp;
	/// <summary>
	/// Popup pool laid out as three slots per lane at index slot*3 + lane, so showAddScore needs at
	/// least nine entries.
	/// </summary>
	public GameObject[] _LabelAddScore;
	public GameObject _LabelKM;
	
	public GameObject _ProgressMagnet;
	public UIProgressBar _ProgressShield;

	
	/// <summary>
	/// Counts 3 to 1 while digits show, sits at 0 after the last digit, and becomes -1 in
	/// timeCounterOver.
	/// </summary>
	public int _TimeCounterNum = 3;
	/// <summary>
	/// Cycles 1, 2, 3 to pick the speed-up sprite frame.
	/// </summary>
	int _SpeedUpID=1;
	/// <summary>
	/// Next pool slot (0–2) per lane, so consecutive popups in one lane use different objects.
	/// </summary>
	int[] _LabelAddScoreID = new int[3];
	int _MultiplierNum = 1;

	/// <summary>
	/// Last multiplier drawn; resetHUD sets it to 0 so the next refreshMultiplier always redraws.
	/// </summary>
	int _PrevMultiplier;

	/// <summary>
	/// Stops showDistance from repeating inside one 1000-unit window until hideDistance clears it.
	/// </summary>
	bool _IsShowingDistance;
	
    void Awake() {
        _UIHUD = this;
		// Found by path, replacing any value assigned in the inspector.
		_ProgressShield = transform.Find ("Panel_Item/Button_ItemShield/Progress_ItemShield").GetComponent<UIProgressBar>();
        for(int j = 0; j < _LabelAddScoreID.Length ; j++) {
			_LabelAddScoreID[j] =0;
		}
        // The magnet label shows the stored count for item slot 3.
        UILabel magnetLabel = GameObject.Find("Label_ItemMagnet").GetComponent <UILabel>();
        magnetLabel.text = Gameinfo.m_gameinfo.Load_joynum(3).ToString();
    }

	void Start () {
	}
	
	/// <summary>
	/// Restarts at 25 seconds whenever it runs out; apart from printing, nothing here reads it.
	/// </summary>
	private float time = 25f;

    void FixedUpdate()
    {

        // Inside FixedUpdate, Time.deltaTime is the fixed timestep.
        time -= Time.deltaTime;

        if (time <= 0)
        {
            time = 25.0f;
            print("增加雾出现的频率");
        }

		if(GameState.m_currentState == GameState._currentState.GameStart){
			refreshSpeedLabel();
			// Passes the 15-second item duration and the active flags to JoyEvent each step.
			// refreshMagnet and refreshShield then read the remaining time back.
			JoyEvent.m_joyevent.GetMagnet(15.0f, JoyEvent.UseMagnet);
			JoyEvent.m_joyevent.SheildEvent(15.0f, JoyEvent.UseSheild);
			refreshMagnet();
			refreshShield();
			// Score per physics step grows with velocity and multiplier. For example, velocity 100
			// at x3 adds 100/50/5*3 = 1.2 points.
			float score = _Car._CarVelocity / 50 / 5f * _MultiplierNum;
			refreshScore(score);
			
			// Fires in the first 10 units past each 1000-unit mark after the first. At z = 2005,
			// 2005 % 1000 = 5 < 10, so it shows 2KM once.
			if(_Car.transform.position.z > 1000){
				if(_Car.transform.position.z%1000 < 10 && !_IsShowingDistance){
					_IsShowingDistance = true;
					showDistance();
				}
				
			}
			
		
		}
	}
	
	/// <summary>
	/// Hides the tutorial labels, zeroes score and coins, and puts the countdown back to 3. It also
	/// reloads the stored counts for item slots 0–2 into their labels.
	/// </summary>
	public void resetHUD(){
        print("resetHUD");
        transform.Find("Panel_Tutorial/Label_Tutorial1").gameObject.SetActive(false);
        transform.Find("Panel_Tutorial/Label_Tutorial2").gameObject.SetActive(false);
        transform.Find("Panel_Tutorial/Label_Tutorial3").gameObject.SetActive(false);

        _TimeCounterNum = 3;
		_Score =0;
		_Coins = 0;
		_PrevMultiplier = 0;
		_MultiplierNum=1;
		_IsShowingDistance = false;
		transform.Find ("Panel_Item/Button_ItemLight/Label_ItemLight").GetComponent<UILabel>().text = Gameinfo.m_gameinfo.Load_joynum(0).ToString();
		transform.Find ("Panel_Item/Button_ItemShield/Label_ItemShield").GetComponent<UILabel>().text = Gameinfo.m_gameinfo.Load_joynum(1).ToString();
		transform.Find ("Sprite_Life/Label_RepairNum").GetComponent<UILabel>().text= Gameinfo.m_gameinfo.Load_joynum(2).ToString();
		refreshLifeIcon();
		// Passing 0 adds nothing; it redraws the coin label and runs the coin achievement checks.
		refreshCoins(_Coins);

        // Layout is reapplied on every reset so it follows the stored hand preference.
        leftOrRightHand();
        hideFog();
	}
	
	/// <summary>
	/// Shows one heart per remaining life for 0–3 lives; any other value leaves the hearts
	/// unchanged.
	/// </summary>
	public void  refreshLifeIcon(){
        print("refreshLifeIcon");
		switch(_Car._CarLife){
			case 0:{

				transform.Find("Sprite_Life/Sprite_Heart1").gameObject.SetActive(false);
				transform.Find("Sprite_Life/Sprite_Heart2").gameObject.SetActive(false);
				transform.Find("Sprite_Life/Sprite_Heart3").gameObject.SetActive(false);
			}break;
			case 1:{
				transform.Find("Sprite_Life/Sprite_Heart1").gameObject.SetActive(true);
				transform.Find("Sprite_Life/Sprite_Heart2").gameObject.SetActive(false);
				transform.Find("Sprite_Life/Sprite_Heart3").gameObject.SetActive(false);
			}break;
			case 2:{
				transform.Find("Sprite_Life/Sprite_Heart1").gameObject.SetActive(true);
				transform.Find("Sprite_Life/Sprite_Heart2").gameObject.SetActive(true);
				transform.Find("Sprite_Life/Sprite_Heart3").gameObject.SetActive(false);
			}break;
			case 3:{
				transform.Find("Sprite_Life/Sprite_Heart1").gameObject.SetActive(true);
				transform.Find("Sprite_Life/Sprite_Heart2").gameObject.SetActive(true);
				transform.Find("Sprite_Life/Sprite_Heart3").gameObject.SetActive(true);
			}break;
		}
	}
	
	public void refreshReviveNum(){
        print("refreshReviveNum");
        transform.Find("Sprite_Life/Label_RepairNum").GetComponent<UILabel>().text = Gameinfo.m_gameinfo.Load_joynum(2).ToString();
    }
	
	/// <summary>
	/// The label shows the floor of the total; for example, 12.9 displays 12.
	/// </summary>
	public void refreshScore(float score){
		_Score+=score;
		_LabelScore.text = Mathf.FloorToInt(_Score).ToString();
	}
	
	/// <summary>
	/// Runs achievement checks 9, 36 and 37 on every call, including the zero-coin redraw from
	/// resetHUD.
	/// </summary>
	public void refreshCoins(int coins){
        print("refreshCoins");
		_Coins+=coins;
		SwitchAchevement.achevement(9);
		SwitchAchevement.achevement (36);
		
        SwitchAchevement.achevement(37);
		transform.Find ("Sprite_Coins/Label_CoinsNum").GetComponent<UILabel>().text = _Coins.ToString();
	}
    /// <summary>
    /// Needs a stored count in slot 0 and a finished countdown (-1). The car model's local z must
    /// also be above -0.2 with no crash in progress. Any failed check falls through to the purchase
    /// prompt for prop 2.
    /// </summary>
    public void Button_FogLight()
    {

        print("Button_FogLight");
        if (Gameinfo.m_gameinfo.Load_joynum(0) > 0 && _TimeCounterNum == -1)
        {
            if (UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._CarModel.localPosition.z > -0.2f && !ImpactEvent.isCrashing)
            {
                UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>().isLight = true;
                SwitchAchevement.achevement(2);
                SwitchAchevement.achevement(5);
                // Consumes one unit, then rereads the count for the label.
                Gameinfo.m_gameinfo.Save_UseJoy(0);
                transform.Find("Panel_Item/Button_ItemLight/Label_ItemLight").GetComponent<UILabel>().text = Gameinfo.m_gameinfo.Load_joynum(0).ToString();
                JoyEvent.m_joyevent.resetFoglight();
                return;
            }
        }

        print("你需要购买雾灯");
        Global.Instance.GetProps(2);
    }
    /// <summary>
    /// Same checks as the fog light, plus no shield already active. On success it fills the bar,
    /// which refreshShield then drains. The purchase prompt for prop 3 appears only when no shield
    /// is active.
    /// </summary>
    public void Button_Shield()
    {

        print("Button_Shield");
        if (Gameinfo.m_gameinfo.Load_joynum(1) > 0 && !JoyEvent.UseSheild && _TimeCounterNum == -1)
        {
            if (UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._CarModel.localPosition.z > -0.2f && !ImpactEvent.isCrashing)
            {
                SwitchAchevement.achevement(2);
                SwitchAchevement.achevement(3);
                Gameinfo.m_gameinfo.Save_UseJoy(1);
                transform.Find("Panel_Item/Button_ItemShield/Label_ItemShield").GetComponent<UILabel>().text = Gameinfo.m_gameinfo.Load_joynum(1).ToString();
                JoyEvent.UseSheild = true;
                _ProgressShield.value = 1.0f;
                return;
            }
        }

        print("你需要购买护盾");
        if (!JoyEvent.UseSheild)
        {
            Global.Instance.GetProps(3);
        }
    }

    /// <summary>
    /// Redraws only when the multiplier changes: it sets the xN text, restarts the scale tween, and
    /// tints label and bar. The tint uses the same bar thresholds refreshSpeedLabel uses to choose
    /// the multiplier.
    /// </summary>
    public void refreshMultiplier(){
		
		if(_PrevMultiplier!=_MultiplierNum){
			_PrevMultiplier = _MultiplierNum;
			_LabelMultiplier.text = "x"+_MultiplierNum;
			_LabelMultiplier.GetComponent<TweenScale>().ResetToBeginning();
			_LabelMultiplier.GetComponent<TweenScale>().Play();
			if(_ProgressSpeed.value <= 0.4){
				_ProgressSpeedSprite.color = new Color(0.25f,0.80f,1.00f);
				_LabelMultiplier.color = new Color(0.25f,0.80f,1.00f);
			}else{
				if(_ProgressSpeed.value <= 0.6){
					_ProgressSpeedSprite.color = new Color(0.50f,0.90f,0.30f);
					_LabelMultiplier.color = new Color(0.50f,0.90f,0.30f);
				}else{
					if(_ProgressSpeed.value <= 0.8){
						_ProgressSpeedSprite.color = new Color(1.00f,0.90f,0.30f);
						_LabelMultiplier.color = new Color(1.00f,0.90f,0.30f);
					}else{
						if(_ProgressSpeed.value <= 0.99){
							_ProgressSpeedSprite.color = new Color(1.00f,0.30f,0.20f);
							_LabelMultiplier.color = new Color(1.00f,0.30f,0.20f);
						}else{
							if(_ProgressSpeed.value >= 0.99){
								_ProgressSpeedSprite.color = new Color(0.90f,0.15f,0.35f);
								_LabelMultiplier.color = new Color(0.90f,0.15f,0.35f);
							}
						}
					}
				}
			}
		}
	}
	
	public void refreshSpeedLabel(){
		
		if(GameState.m_currentState == GameState._currentState.GameStart){
			// Mathf.Clamp returns 0 whenever velocity is below the current minimum, so the bar
			// empties. For example, velocity 70, minimum 50 and delta 40 give 20/40 = 0.5.
			float temp = Mathf.Clamp(_Car._CarVelocity - _Car._CurMinSpeed, 0, _Car._CarVelocity - _Car._CurMinSpeed);
			_ProgressSpeed.value = temp/_Car._SpeedDelta;
			// Bands are x1 up to 0.4, x2 up to 0.6, x3 up to 0.8, x4 up to 0.99 and x5 above. The
			// 0.5 from the example gives x2.
			if(_ProgressSpeed.value <= 0.4){
				_MultiplierNum = 1;
			}else{
				if(_ProgressSpeed.value <= 0.6){
					_MultiplierNum = 2;
				}else{
					if(_ProgressSpeed.value <= 0.8){
						_MultiplierNum = 3;
					}else{
						if(_ProgressSpeed.value <= 0.99){
							_MultiplierNum = 4;
						}else{
							if(_ProgressSpeed.value >= 0.99){
								_MultiplierNum = 5;
							}
						}
					}
				}
			}
			refreshMultiplier();
			float speed;
			// Below the minimum, velocity 28 shows 28*3.6/2.8 = 36. Otherwise the display is the
			// level's floor plus up to 50 by bar fill, so floor 120 at 0.5 shows 145.
			if(_Car._CarVelocity < _Car._CurMinSpeed){
				speed = _Car._CarVelocity*(3.6f)/2.8f;

			}else{
				speed = _Car._MinSpeedForDisplay[_Car._CurSpeedLevel] +50*_ProgressSpeed.value;
			}
			_LabelSpeed.text = "" +Mathf.Round(speed);
			
		}
	}
	
	/// <summary>
	/// Each call above 0 shows the next digit with fade, scale and sound, then decrements.
	/// timeCounterOver is scheduled only by a call made once the count is 0.
	/// </summary>
	public void showTimeCounter(){
        print("showTimeCounter");
		if(_TimeCounterNum == 0){
			Invoke ("timeCounterOver", 1.0f);
		}
		if(_TimeCounterNum > 0){
			_TimeCounter.SetActive(true);
			// The digit selects the sprite; for example, 3 gives game_6_3.
			_TimeCounter.GetComponent<UISprite>().spriteName = "game_6_" + _TimeCounterNum;
			_TimeCounter.GetComponent<TweenAlpha>().ResetToBeginning();
			_TimeCounter.GetComponent<TweenAlpha>().Play();
			_TimeCounter.GetComponent<TweenScale>().ResetToBeginning();
			_TimeCounter.GetComponent<TweenScale>().Play();
			soundControl.getInstance().playOneTwoThree(_TimeCounterNum);
			_TimeCounterNum --;
		}
	}
	
	
	/// <summary>
	/// Hands the player car to the AI spawner and starts spawning. It then marks the countdown
	/// finished so the item buttons work, and runs the tutorial while the stored flag is 0.
	/// </summary>
	void timeCounterOver(){
        print("timeCounterOver");
        //设置AI生成器  
        produceAICar.getInstance().player = UIEvent.m_UIevent._TargetCar;
	    produceAICar.getInstance().newCars();
		

		_TimeCounterNum = -1;
	
        if (Gameinfo.m_gameinfo.LoadIsTutorialOver() == 0)
        {
            StartCoroutine(showTutorial());
        }

    }
	
	/// <summary>
	/// Fades three labels in and out in turn, with a second message on the first, then stores the
	/// flag so the tutorial does not run again. WaitForSeconds uses scaled time, so a pause
	/// stretches it.
	/// </summary>
	IEnumerator showTutorial(){
        print("showTutorial");
        UILabel label1 = transform.Find("Panel_Tutorial/Label_Tutorial1").GetComponent <UILabel>();
		UILabel label2 = transform.Find("Panel_Tutorial/Label_Tutorial2").GetComponent <UILabel>();
		UILabel label3 = transform.Find("Panel_Tutorial/Label_Tutorial3").GetComponent <UILabel>();
	
		label1.gameObject.SetActive(true);
		label1.GetComponent<TweenAlpha>().ResetToBeginning();
		label1.GetComponent<TweenAlpha>().Play();
		
		yield return new WaitForSeconds(3.0f);
		label1.GetComponent<TweenAlpha>().PlayReverse();
		yield return new WaitForSeconds(1.0f);
		label1.text = "Tap to accelerate";
	
		yield return new WaitForSeconds(0.2f);
		label1.GetComponent<TweenAlpha>().ResetToBeginning();
		label1.GetComponent<TweenAlpha>().Play();
		yield return new WaitForSeconds(3.0f);
		label1.GetComponent<TweenAlpha>().PlayReverse();
		yield return new WaitForSeconds(1.0f);
		
		label1.gameObject.SetActive(false);
		label2.gameObject.SetActive(true);
        label2.GetComponent<TweenAlpha>().ResetToBeginning();
        label2.GetComponent<TweenAlpha>().Play();
		yield return new WaitForSeconds(3.0f);
		label2.GetComponent<TweenAlpha>().PlayReverse();
		yield return new WaitForSeconds(1.0f);
		
		label2.gameObject.SetActive(false);
		label3.gameObject.SetActive(true);
        label3.GetComponent<TweenAlpha>().ResetToBeginning();
        label3.GetComponent<TweenAlpha>().Play();
		yield return new WaitForSeconds(3.0f);
		label3.GetComponent<TweenAlpha>().PlayReverse();
		yield return new WaitForSeconds(1.0f);
		
		label3.gameObject.SetActive(false);
		Gameinfo.m_gameinfo.SaveIsTutorialOver(1);
	}
	
	public void showRedAlert(){
        print("showRedAlert");
		_RedAlert.SetActive(true);
	}

	public void hideRedAlert(){
		_RedAlert.SetActive(false);
	}
	
	/// <summary>
	/// lineID must be 0–2.
	/// </summary>
	public void showBarAlert(int lineID){
        print("showBarAlert");
		_BarAlert[lineID].SetActive(true);
	}
	
	public void hideBarAlert(){
        print("hideBarAlert");
		for(int j = 0; j < _BarAlert.Length ; j++) {
			_BarAlert[j].SetActive(false);
		}
	}
	
	public void showAddScore(int lineID){
        print("showAddScore");
		// Lane 1 at slot 2 uses index 2*3+1 = 7; the slot then wraps 2 back to 0.
		int index = _LabelAddScoreID[lineID]*3 + lineID;
        
		_LabelAddScore[index].SetActive(true);
		_LabelAddScore[index].GetComponent<TweenAlpha>().ResetToBeginning();
		_LabelAddScore[index].GetComponent<TweenAlpha>().Play();
		_LabelAddScore[index].GetComponent<TweenPosition>().ResetToBeginning();
		_LabelAddScore[index].GetComponent<TweenPosition>().Play();
		_LabelAddScoreID[lineID]++;
		if(_LabelAddScoreID[lineID] > 2){
			_LabelAddScoreID[lineID] = 0;
		}
		// Every popup also adds a flat 10 points.
		refreshScore(10);
	}
	
	/// <summary>
	/// clearFog only reverses the fade and leaves the object active; hideFog deactivates it at
	/// once.
	/// </summary>
	public void showFog(){
		_Fog.SetActive(true);
		_Fog.GetComponent<TweenAlpha>().Play();
	}
	
	public void clearFog(){
        print("clearFog");
		_Fog.GetComponent<TweenAlpha>().PlayReverse();
	}
	
	public void hideFog(){
        print("hideFog");
		_Fog.SetActive(false);
	}
	
	public void speedUpAnimation(){
        print("speedUpAnimation");
		_SpeedUp.GetComponent<UISprite>().spriteName = "game_15_" + _SpeedUpID;
		_SpeedUp.GetComponent<TweenPosition>().ResetToBeginning();
		_SpeedUp.GetComponent<TweenPosition>().Play();
		_SpeedUpID++;
		if(_SpeedUpID > 3){
			_SpeedUpID = 1;
		}
	}
	
	/// <summary>
	/// Hides in two stages: the fade reverses after 1 s and the object deactivates 1.5 s later, 2.5
	/// s after showing.
	/// </summary>
	public void showSpeedUp(){
        print("showSpeedUp");
		_SpeedUp.SetActive(true);
		_SpeedUp.GetComponent<TweenAlpha>().Play();
		speedUpAnimation();
		Invoke ("hideSpeedUp", 1.0f);
	}
	
	public void hideSpeedUp(){
        print("hideSpeedUp");
		_SpeedUp.GetComponent<TweenAlpha>().PlayReverse();
		Invoke ("hideSpeedUpStep2", 1.5f);
	}
	
	public void hideSpeedUpStep2(){
		_SpeedUp.SetActive(false);
	}
	
	public void showDistance(){
        print("showDistance");
		_LabelKM.GetComponent<TweenAlpha>().Play();
		_LabelKM.GetComponent<TweenPosition>().Play();
		// Rounds z to whole kilometres, so 2005 shows 2KM.
		_LabelKM.transform.Find("Label_KMNum"). GetComponent <UILabel>().text = Mathf.RoundToInt(_Car.transform.position.z/1000).ToString() + "KM";
		Invoke ("hideDistance",2.0f);
	}
	
	public void hideDistance(){
        print("hideDistance");
		_IsShowingDistance = false;
		_LabelKM.GetComponent<TweenAlpha>().PlayReverse();
		_LabelKM.GetComponent<TweenPosition>().PlayReverse();
	}
	
	/// <summary>
	/// Unlike the fog light and shield, this checks only the stored count in slot 3, not the
	/// countdown or crash state. The sound plays when the stored sound setting is 0.
	/// </summary>
	public void Button_UseMagnet(){
        print("Button_UseMagnet");
        if (Gameinfo.m_gameinfo.Load_joynum(3) > 0)
        {
            JoyEvent.UseMagnet = true;
            // Fills the magnet bar, which refreshMagnet drains each step.
            _UIHUD.showMagnet();
            SwitchAchevement.achevement(8);
            if (Gameinfo.m_gameinfo.Load_SwitchSound() == 0)
            {
                soundControl.getInstance().playMagnetProps();
            }
            Gameinfo.m_gameinfo.Save_UseJoy(3);
            UILabel magnetLabel = GameObject.Find("Label_ItemMagnet").GetComponent<UILabel>();
            magnetLabel.text = Gameinfo.m_gameinfo.Load_joynum(3).ToString();
        }
        else {
            print("你需要购买磁铁");
            Global.Instance.GetProps(4);
        }

    }
	
	public void showMagnet(){
        print("showMagnet");
		_ProgressMagnet.SetActive(true);
		_ProgressMagnet.GetComponent<UIProgressBar>().value =1;
	}
	
	public void hideMagNet(){
        print("hideMagNet");
		_ProgressMagnet.SetActive(false);
		_ProgressMagnet.GetComponent<UIProgressBar>().value =0;
	}
	
	/// <summary>
	/// Ticks only while the bar is above 0. When remaining time over 15 s reaches 0, it hides the
	/// bar and resets the magnet, and later calls skip until showMagnet refills it.
	/// </summary>
	public void refreshMagnet(){
		if(_ProgressMagnet.GetComponent<UIProgressBar>().value > 0){
			float pr = JoyEvent.m_joyevent.GetMagnet_time(15.0f)/15.0f;
			_ProgressMagnet.GetComponent<UIProgressBar>().value = pr;
            if (_ProgressMagnet.GetComponent<UIProgressBar>().value <= 0)
            {
                _ProgressMagnet.SetActive(false);
                JoyEvent.m_joyevent.resetMagnet();
            }
		}
	}
	
	/// <summary>
	/// While the flag is set, the bar follows remaining shield time over 15 s; otherwise it stays
	/// empty.
	/// </summary>
	public void refreshShield(){
		if(JoyEvent.UseSheild == true){
			
			float pr = JoyEvent.m_joyevent.Get_ShieldTime(15.0f)/15.0f;
            _ProgressShield.value = pr;
        }
        else
        {
            _ProgressShield.value = 0.0f;
        }
    }
	
	/// <summary>
	/// Does nothing in the Dead state; otherwise it stops time and sets Pause before calling
	/// UI_change.
	/// </summary>
	public void gamePause(){
        print("gamePause");
		if(GameState.m_currentState != GameState._currentState.Dead){
            Time.timeScale =0.0f;
			GameState.m_currentState = GameState._currentState.Pause;
			UIEvent.m_UIevent.UI_change();
			soundControl.getInstance().pauseAllSound();
		}
	}


    /// <summary>
    /// Moves the light, shield and pause buttons by copying left and right anchors from marker
    /// sprites. It uses the Pos1 markers when the stored preference is 0 and the Pos2 markers
    /// otherwise.
    /// </summary>
    public void leftOrRightHand() {

        UISprite itemlight = transform.Find("Panel_Item/Button_ItemLight").GetComponent <UISprite>();
        UISprite itemshield = transform.Find("Panel_Item/Button_ItemShield").GetComponent <UISprite>();
        UISprite Button_Pause = transform.Find("Panel_Item/Button_Pause").GetComponent<UISprite>();

        UISprite light1 = transform.Find("Panel_Item/Button_ItemLightPos1").GetComponent <UISprite>();
        UISprite shield1 = transform.Find("Panel_Item/Button_ItemShieldPos1").GetComponent <UISprite>();
        UISprite pause1 = transform.Find("Panel_Item/Button_PausePos1").GetComponent<UISprite>();

        UISprite light2 = transform.Find("Panel_Item/Button_ItemLightPos2").GetComponent <UISprite>();
        UISprite shield2 = transform.Find("Panel_Item/Button_ItemShieldPos2").GetComponent <UISprite>();
        UISprite pause2 = transform.Find("Panel_Item/Button_PausePos2").GetComponent<UISprite>();
        if (Gameinfo.m_gameinfo.Load_LefthandOrRightHand() == 0)//左手操作
        {

            itemlight.leftAnchor = light1.leftAnchor;
            itemlight.rightAnchor = light1.rightAnchor;

            itemshield.leftAnchor = shield1.leftAnchor;
            itemshield.rightAnchor = shield1.rightAnchor;

            Button_Pause.leftAnchor = pause1.leftAnchor;
            Button_Pause.rightAnchor = pause1.rightAnchor;

        }
        else {
            itemlight.leftAnchor = light2.leftAnchor;
            itemlight.rightAnchor = light2.rightAnchor;

            itemshield.leftAnchor = shield2.leftAnchor;
            itemshield.rightAnchor = shield2.rightAnchor;

            Button_Pause.leftAnchor = pause2.leftAnchor;
            Button_Pause.rightAnchor = pause2.rightAnchor;
        }
    }
}

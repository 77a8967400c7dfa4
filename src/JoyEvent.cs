/*
 * Runs the timed pickups of a run (magnet, fog and shield) and places gold and magnet prefabs
 * along the track. A static singleton set in Awake lets other code reach one instance, and the
 * spawn helpers read their prefabs through it. The pickup methods are meant to be called each
 * frame with a duration: each adds deltaTime to its own timer, and the getters report the duration
 * minus that timer. Timers and the static Use flags go back to zero or false through the reset
 * methods or Reset, which also hides the car's shield and zeroes the rebirth count.
 */
using UnityEngine;

public class JoyEvent : MonoBehaviour {
    private static Transform mytransform;

    /// <summary>
    /// Static, so one value is shared by every JoyEvent and is read without an instance.
    /// </summary>
    public static bool UseMagnet=false;
    public static bool UseSheild=false;
    public static bool UseFogLight = false;

    public  Transform _Magnet;								//磁铁

    delegate void Allgold(GameObject go);
	Allgold Alldelegate;

	public Transform[] goldsarr = new Transform[5];
    public static JoyEvent m_joyevent = null;

    void Awake()
    {
        // The last instance to wake replaces any earlier one here.
        m_joyevent = this; 
    }

    public float timeforMagnet = 0f;
    /// <summary>
    /// Call once per frame while active; each call adds one frame's deltaTime. It does no work when
    /// the time runs out, and UseMagnet is cleared only by resetMagnet or Reset.
    /// </summary>
    public  void GetMagnet(float Duration,bool isStart) { 
        if(isStart)
        {
            timeforMagnet += Time.deltaTime;
            while (timeforMagnet <= Duration)
            {   
                return;
            }
        }  
    }
    public void resetMagnet()
    {
		print ("resetMagnet");
		UseMagnet = false;
		timeforMagnet = 0;
		print ("磁铁方法结束");
    }

    /// <summary>
    /// Remaining magnet time: a duration of 8 with 3.5 s used gives 4.5, and the result drops below
    /// zero if GetMagnet keeps adding time past the duration.
    /// </summary>
    public float GetMagnet_time(float duration)
    {
        return (duration - timeforMagnet);
    }
    public void Recordgold()
    {
        print("Recordgold");
		UIHUD._UIHUD.refreshCoins (1);
    }


    private float timeforfoglight = 0;
    public void FogLightEvent(float Duration, bool isstart)
    {
        if (isstart)
        {
			// Called every frame while running, so the fog is shown again each frame until the
			// timer reaches Duration; resetFoglight then zeroes the timer and clears the flag.
			UIHUD._UIHUD.showFog ();
            timeforfoglight += Time.deltaTime;
            if (timeforfoglight >= Duration)
            {
			    UIHUD._UIHUD.clearFog();
                resetFoglight();
            }
        }
    }
    public void resetFoglight()
    {
        print("resetFoglight");

		UIHUD._UIHUD.clearFog();
		timeforfoglight = 0;
        UseFogLight = false;
    }


    // 无敌
    private float timeforSheild = 0;    
    public void SheildEvent(float Duration, bool isStart)
    {
	    if (isStart)
	    {
		    timeforSheild += Time.deltaTime;
		    // Switched on every frame while running; only expiry or Reset switches it off.
		    UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._sheild.SetActive(true);
		    if (timeforSheild >= Duration)
		    {
			    UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._sheild.SetActive(false);
			    timeforSheild = 0;
			    UseSheild = false;
		    }
	    }
    }

    public void resetSheild()
    {
        print("1");
        timeforSheild = 0;
        UseSheild = false;
    }
    /// <summary>
    /// After expiry the timer is back at zero, so this returns the full Duration; mid-run, a
    /// Duration of 5 with 3.2 s used gives 1.8.
    /// </summary>
    public float Get_ShieldTime(float Duration)
    {
        return (Duration - timeforSheild);
    }



    public void  Reset()
    {
        print("Reset");
        UseMagnet = false;
        UseFogLight = false;
        UseSheild = false;
        timeforfoglight = 0;
        timeforMagnet = 0;
        timeforSheild = 0;
        UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._sheild.SetActive(false);
		Gameinfo.m_gameinfo.rebirthCount = 0;
    }
    public  Transform Setmytransform()
    {
        print("1");
        mytransform = GameObject.FindWithTag("Player").GetComponent<Transform>();
        return mytransform;
    }
    public  void Clearmytransform()
    {
        print("1");
        mytransform = null;
    }
    public void InstantiateGoldAndManget(int value)
    {
        print("InstantiateGoldAndManget" );
        InstGold(value);
        InstManget(value);
    }
    public void DestroyAnything()
    {
        print("DestroyAnything");
        // Removes every spawned gold group and city piece by tag, then hides the magnet and fog
        // HUD.
        GameObject[] goldsRoot = GameObject.FindGameObjectsWithTag("goldroot");
        for (int i = 0; i < goldsRoot.Length; i++)
        {
            Destroy(goldsRoot[i]);
        }
        GameObject[] cities = GameObject.FindGameObjectsWithTag("citie");
        for (int i = 0; i < cities.Length; i++)
        {
            Destroy(cities[i]);
        }
		UIHUD._UIHUD.hideMagNet ();
		UIHUD._UIHUD.clearFog ();
    }


    void InstGold(int value)
    {
        print("InstGold");
        // Range excludes its upper bound, so every one of the five rows can be picked.
        int randGoldDisantce = Random.Range(0, goldsarr.Length);
        // Drawn independently, so both rows can be the same prefab.
        int randomGold = Random.Range(0, goldsarr.Length);
        if (value == 1)
        {
            Instantiate(m_joyevent.goldsarr[randGoldDisantce], new Vector3(0, 0.8f, 1150), Quaternion.identity);
            Instantiate(m_joyevent.goldsarr[randomGold], new Vector3(0, 0.8f, 1350), Quaternion.identity);
        }
        else
        {
            // Each value step moves the pair 2500 units forward: value 3 puts them at z 6150 and
            // 6350, and value 1 would give the same 1150 and 1350 as the first branch.
            Instantiate(m_joyevent.goldsarr[randGoldDisantce], new Vector3(0, 0.8f, 1150 + (value - 1) * 2500), Quaternion.identity);
            Instantiate(m_joyevent.goldsarr[randomGold], new Vector3(0, 0.8f, 1350 + (value - 1) * 2500), Quaternion.identity);
        }
    }
    void InstManget(int value)
    {
        print("InstManget");
        // Integer Range excludes its maximum, so ran is 0 to 98 and the magnet spawns unless ran
        // is 0, in 98 of 99 calls; the x offset is -4 to 3.
        int ran = UnityEngine.Random.Range(0, 99);
        int RanMagretDis = Random.Range(-4, 4);
        if (ran > 0)
        {
            if (value == 1)
            {
                Instantiate(m_joyevent._Magnet, new Vector3(RanMagretDis, 2.4f, 1020), Quaternion.identity);
            }
            else
            {
                Instantiate(m_joyevent._Magnet, new Vector3(RanMagretDis, 2.4f, 1020 + (value - 1) * 2500), Quaternion.identity);
            }
        }

    }
}

/*
 * Static entry points for ads, rating and version lookup. Every method body is empty, and
 * Getversion returns null, so callers get no version string. The constants match the Android
 * Gravity flag values.
 */
using UnityEngine;

public class UseAndroidMethod : MonoBehaviour
{
    public static UseAndroidMethod myuse;

    public const int TOP = 48;
    public const int BOTTOM = 80;
    public const int LEFT = 3;
    public const int CENTER_VERTICAL = 16;
    public const int RIGHT = 5;
    public const int FILL_VERTICAL = 112;
    public const int CENTER_HORIZONTAL = 1;
  
   public static void DisplayInterstitial()
    {
        
     }

    public  static void HideBanner()
    {
      
    }

    public static void DisPlayBannerWithPosition(int PositionX, int PositionY)
    {
     
    }


    public static void Rate()
    {
       
    }


    //获取当前的版本号
    public static string Getversion()
    {
        return null;
    }



   



}

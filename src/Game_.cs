/*
 * Public methods that other objects can call to show an AdMob or StartApp interstitial or a Unity
 * Ads video. An AdMob interstitial is preloaded on Awake.
 */
using UnityEngine;

public class Game_ : MonoBehaviour
{
   void Awake ()
   {
		   AdNetwork.PreLoad_AdMobInterstitial ();
   }

   // Use this for initialization
   void Start ()
   {
   }

   // Update is called once per frame
   void Update ()
   {
   }

   public void ShowChartboost ()
   {
           
   }

   public void ShowAdmobIntersttial ()
   {
		   AdNetwork.showAdMobInterstitial ();           
   }

   public void ShowStartAppInterstitial ()
   {
		  StartAppManager.ShowStartApp_Interstitial (); 
   }

   public void ShowUnityAds ()
   {
           if (UnityEngine.Advertisements.Advertisement.isReady ()) {
                   UnityEngine.Advertisements.Advertisement.Show ();
           }
   }
}

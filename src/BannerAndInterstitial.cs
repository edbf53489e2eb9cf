/*
 * Asks the Android activity to show ads through its "PorukaOdUnity" Java method: a banner once per
 * run, guarded by GlobalVariables.bannerShown, and an interstitial on demand. Any exception from
 * the Java call is caught and only logged.
 */
using UnityEngine;

public class BannerAndInterstitial : MonoBehaviour {

	void Start () {
		if(!GlobalVariables.bannerShown)
		{
			ShowBanner ();
			GlobalVariables.bannerShown = true;
		}
	}
	
	public void ShowBanner()
	{
		try
		{
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("PorukaOdUnity", "ShowBanner");
				}
			}
		}
		catch
		{
			Debug.Log("Error Contacting Android!");
		}
	}

	public static void ShowInterstitial()
	{
		// Only even counts show the ad. DeathCollider raises gamesInSession before calling this,
		// so starting from 0 the second, fourth and later even deaths show it.
		if(GlobalVariables.gamesInSession % 2 == 0)
		{
			try
			{
				using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						jo.Call("PorukaOdUnity", "ShowAd");
					}
				}
			}
			catch
			{
				Debug.Log("Error Contacting Android!");
			}
		}
	}
}

// Stand-ins for the ad services: Unity Ads and the AdMob and Chartboost ad handler. Plain stand-ins:
// they show nothing and only write one line for each call.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = true;
			Debug.Log("ad: Unity Ads initialised" + (testMode ? " in test mode" : ""));
		}

		/// <summary>True once initialised.</summary>
		public static bool isReady() { return initialized; }

		public static void Show() { Debug.Log("ad: Unity Ads shows an ad"); }
	}
}

public class AdsHandler
{
	public static readonly AdsHandler Instance = new AdsHandler();

	public void HideAdmob() { Debug.Log("ad: AdMob banner hidden"); }
	public void VisibleAdmob() { Debug.Log("ad: AdMob banner shown"); }
	public void ShowAdmobInterstitial() { Debug.Log("ad: AdMob interstitial"); }
	public void ShowChartboost() { Debug.Log("ad: Chartboost"); }
}

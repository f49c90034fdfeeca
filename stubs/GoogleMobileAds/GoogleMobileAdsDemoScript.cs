// Stand-in for the AdMob interstitial script that the scenes carry, an ad service: it shows
// nothing and logs that an interstitial was asked for.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void ShowInterstitial()
	{
		print("AdMob: interstitial asked for");
	}
}

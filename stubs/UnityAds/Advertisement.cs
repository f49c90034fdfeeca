// Stand-in for Unity Ads, an ad service: no ad is ever ready unless the host (a test) sets isReady,
// and Show shows nothing but logs that an ad was asked for.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isReady;

		public static bool IsReady() { return isReady; }

		public static void Show() { MonoBehaviour.print("Unity Ads: video ad asked for"); }
	}
}

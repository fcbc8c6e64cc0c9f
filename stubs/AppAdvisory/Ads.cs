// Stand-in for AppAdvisory's ads kit: an ad service is not rebuilt. It shows nothing and records the calls.
namespace AppAdvisory.Ads
{
	public class Singleton<T> where T : class, new()
	{
		static T single;
		public static T instance { get { if (single == null) single = new T(); return single; } }
	}

	public class AdsManager : Singleton<AdsManager>
	{
		public bool bannerShown;
		public int interstitialCalls;
		public void ShowBanner() { bannerShown = true; }
		public void HideBanner() { bannerShown = false; }
		public void ShowInterstitial() { interstitialCalls++; }
	}
}

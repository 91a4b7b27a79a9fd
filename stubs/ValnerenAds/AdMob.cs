// Stand-in for the maker's ValnerenAds package, AdMob network: logs the ad it would show; no
// network is reached.
using UnityEngine;

namespace ValnerenAds {

	public class AdMob {

		public enum AdMobBannerPos {
			Top,
			Bottom
		}

		private static AdMob _instance = null;

		public static AdMob getInstance
		{
			get {
				if (_instance == null) {
					_instance = new AdMob ();
				}
				return _instance;
			}
		}

		public void RequestBanner(AdMobBannerPos pos)
		{
			Debug.Log ("Ad: AdMob banner at " + pos);
		}

		public void HideBannerAds()
		{
			Debug.Log ("Ad: AdMob banner hidden");
		}

		public void RequestInterstitial()
		{
			Debug.Log ("Ad: AdMob interstitial requested");
		}
	}
}

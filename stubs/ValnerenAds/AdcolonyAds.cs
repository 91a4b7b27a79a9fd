// Stand-in for the maker's ValnerenAds package, AdColony network: logs the ad it would show; no
// network is reached.
using UnityEngine;

namespace ValnerenAds {

	public class AdcolonyAds {

		private static AdcolonyAds _instance = null;

		public static AdcolonyAds getInstance
		{
			get {
				if (_instance == null) {
					_instance = new AdcolonyAds ();
				}
				return _instance;
			}
		}

		public void RequestInterstitial()
		{
			Debug.Log ("Ad: AdcolonyAds interstitial requested");
		}
	}
}

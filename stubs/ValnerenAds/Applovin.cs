// Stand-in for the maker's ValnerenAds package, AppLovin network: logs the ad it would show; no
// network is reached.
using UnityEngine;

namespace ValnerenAds {

	public class Applovin {

		private static Applovin _instance = null;

		public static Applovin getInstance
		{
			get {
				if (_instance == null) {
					_instance = new Applovin ();
				}
				return _instance;
			}
		}

		public void reqInterstitialAds()
		{
			Debug.Log ("Ad: Applovin interstitial requested");
		}
	}
}

// Stand-in for the maker's ValnerenAds package, StartApp network: logs the ad it would show; no
// network is reached.
using UnityEngine;

namespace ValnerenAds {

	public class StartApp {

		private static StartApp _instance = null;

		public static StartApp getInstance
		{
			get {
				if (_instance == null) {
					_instance = new StartApp ();
				}
				return _instance;
			}
		}

		public void RequestInterstitial()
		{
			Debug.Log ("Ad: StartApp interstitial requested");
		}
	}
}

// Stand-in for the maker's ValnerenAds package, Unity Ads network: logs the ad it would show; no
// network is reached.
using UnityEngine;

namespace ValnerenAds {

	public class UnityAds {

		private static UnityAds _instance = null;

		public static UnityAds getInstance
		{
			get {
				if (_instance == null) {
					_instance = new UnityAds ();
				}
				return _instance;
			}
		}

		public void ShowAds()
		{
			Debug.Log ("Ad: UnityAds video shown");
		}
	}
}

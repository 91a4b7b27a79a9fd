// Stand-in for the Google Mobile Ads plug-in's types that the game's ad interfaces name. Nothing
// uses any of their members, so they are empty.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
	}

	public class CustomNativeEventArgs : EventArgs {
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}
}

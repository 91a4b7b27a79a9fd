/*
 * Reaches Android through Unity's Java bridge: the current activity supplies the application
 * context that Toast.makeText needs, and show then displays the toast.
 */
using UnityEngine;

/// <summary>
/// Shows a short Android toast with the given text.
/// </summary>
public class ToastMessage {

	public void showToastOnUiThread(string toastString)
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject context = currentActivity.Call<AndroidJavaObject> ("getApplicationContext");

		AndroidJavaClass toastClass = new AndroidJavaClass ("android.widget.Toast");
		// The duration comes from Toast's own LENGTH_SHORT constant.
		AndroidJavaObject toast = toastClass.CallStatic<AndroidJavaObject> ("makeText", context, toastString, toastClass.GetStatic<int> ("LENGTH_SHORT"));
		toast.Call ("show");
	}
}

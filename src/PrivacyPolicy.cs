/*
 * When enabled, raises the shared popup flag, enables touch and builds a web view that shows
 * PrivacyUrl. An address starting with "http" loads directly. Otherwise the page and its matching
 * .jpg and .js files are copied from streaming assets to persistent storage, and the page is
 * loaded from there as a file URL.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class PrivacyPolicy : MonoBehaviour {

	public string PrivacyUrl;
	public WebViewObject webViewObject;

	private static PrivacyPolicy _instance = null;

	public static PrivacyPolicy GetInstance
	{
		get {
			return _instance;
		}
		set {
			_instance = value;
		}
	}

	void OnEnable()
	{
		GetInstance = this;
		HelperClass.GetInstance.isPopup = true;
		EventValneren.Touch.TouchEnable ();
		StartCoroutine(CreateWebView());
	}
	IEnumerator CreateWebView()
	{
		webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
		webViewObject.Init(
			cb: (msg) => {
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
			},
			err: (msg) => {
				Debug.Log(string.Format("CallOnError[{0}]", msg));
			},
			ld: (msg) => {
				Debug.Log(string.Format("CallOnLoaded[{0}]", msg));
				webViewObject.EvaluateJS("Unity.call('ua=' + navigator.userAgent)");
			},
			enableWKWebView: true,
			started: (msg) => {
				Debug.Log(string.Format("CallOnStarted[{0}]", msg));
			}
		);

		webViewObject.SetMargins(5, 90, 5, Screen.height / 10);
		webViewObject.SetVisibility(true);

		// "https" also matches, so any web address goes straight to the view, with spaces escaped
		// as %20.
		if (PrivacyUrl.StartsWith("http")) {
			webViewObject.LoadURL(PrivacyUrl.Replace(" ", "%20"));
		} else {
			// ".html" must stay last. Each pass swaps the ".html" in PrivacyUrl for the current
			// extension, and the ".html" pass loads the page and leaves the loop. For
			// "p/index.html" the passes copy p/index.jpg, then p/index.js, then p/index.html.
			var exts = new string[]{
				".jpg",
				".js",
				".html"  // should be last
			};
			foreach (var ext in exts) {
				var url = PrivacyUrl.Replace (".html", ext);
				var src = System.IO.Path.Combine (Application.streamingAssetsPath, url);
				var dst = System.IO.Path.Combine (Application.persistentDataPath, url);
				byte[] result = null;
				if (src.Contains ("://")) {  // for Android
					var www = new WWW (src);
					yield return www;
					result = www.bytes;
					www.Dispose ();
				} else if (System.IO.File.Exists (src)) {
					result = System.IO.File.ReadAllBytes (src);
				}
				if (result != null) {
					System.IO.File.WriteAllBytes (dst, result);
				}
				if (ext == ".html") {
					webViewObject.LoadURL ("file://" + dst.Replace (" ", "%20"));
					break;
				}
			}
		}
		yield break;
	}

}

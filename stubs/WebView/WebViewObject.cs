// Stand-in for the unity-webview plug-in's WebViewObject: renders nothing. It records its callbacks,
// margins, visibility and the URL loaded, logs what it would show, and on LoadURL calls `started`
// then `ld` as a loading page would.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour {

	Action<string> callFromJS;
	Action<string> onError;
	Action<string> onLoaded;
	Action<string> onStarted;
	bool wkWebView;
	string url;
	string lastJS;
	bool visible;
	int[] margins = new int[4];
	bool marginsRelative;

	public Action<string> Callback { get { return callFromJS; } }
	public Action<string> OnError { get { return onError; } }
	public Action<string> OnLoaded { get { return onLoaded; } }
	public Action<string> OnStarted { get { return onStarted; } }
	public bool EnableWKWebView { get { return wkWebView; } }
	public string Url { get { return url; } }
	public string LastJS { get { return lastJS; } }
	public bool Visible { get { return visible; } }
	// Left, top, right, bottom.
	public int[] Margins { get { return (int[])margins.Clone(); } }
	public bool MarginsRelative { get { return marginsRelative; } }

	public void Init(Action<string> cb = null, Action<string> err = null, Action<string> ld = null, bool enableWKWebView = false, Action<string> started = null)
	{
		callFromJS = cb;
		onError = err;
		onLoaded = ld;
		onStarted = started;
		wkWebView = enableWKWebView;
	}

	public void LoadURL(string url)
	{
		this.url = url;
		Debug.Log ("WebView: loading " + url);
		if (onStarted != null) {
			onStarted (url);
		}
		if (onLoaded != null) {
			onLoaded (url);
		}
	}

	public void EvaluateJS(string js)
	{
		lastJS = js;
		Debug.Log ("WebView: script " + js);
	}

	public void SetMargins(int left, int top, int right, int bottom, bool relative = false)
	{
		margins = new int[] { left, top, right, bottom };
		marginsRelative = relative;
		Debug.Log ("WebView: margins " + left + "," + top + "," + right + "," + bottom);
	}

	public void SetVisibility(bool v)
	{
		visible = v;
		Debug.Log ("WebView: visible " + v);
	}
}

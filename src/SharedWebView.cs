/*
 * Wraps one lazily created, scene-persistent UniWebView that opens a URL behind a loading
 * indicator and shows the page once loading succeeds. The page is hidden and the indicator dropped
 * when the page sends a "close" message or the web view asks to close. A failed load only drops
 * the indicator.
 */
using UnityEngine;

public class SharedWebView
{
	private static SharedWebView _instance = null;
	private UniWebView webview;

	public SharedWebView() {
		GameObject webobj = new GameObject ();
		// Keeps the web view's object alive across scene loads, so the single cached instance
		// stays usable.
		Object.DontDestroyOnLoad (webobj);

		webview = webobj.AddComponent<UniWebView> ();
		webview.OnReceivedMessage += OnReceivedMessage;
		webview.OnLoadComplete += OnLoadComplete;
		webview.OnWebViewShouldClose += OnWebViewShouldClose;	
		webview.OnEvalJavaScriptFinished += OnEvalJavaScriptFinished;
		webview.InsetsForScreenOreitation += InsetsForScreenOreitation;

		webview.backButtonEnable = false;
	}
	
	private static bool toInit = true;
	public static SharedWebView instance
	{
		get
		{
			if( toInit )
			{
				_instance = new SharedWebView();
				toInit = false;
			}
			return _instance;
		}
	}
	
	public void Load (string url)
	{
		// The loading indicator stays up until the page sends close, the player backs out or the
		// page fails to load.
		Loading.Show ();
		webview.url = url;
		webview.Load ();
	}
	
	private void OnLoadComplete(UniWebView webView, bool success, string errorMessage) {

		if (success) {
			webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
		} else {
			Loading.Hide();
		}
	}

	private void OnReceivedMessage(UniWebView webView, UniWebViewMessage message) {
		if (string.Equals(message.path, "close")) {
			webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f, null);
			Loading.Hide();
		}
	}

	private void OnEvalJavaScriptFinished(UniWebView webView, string result) {
		
	}

	private bool OnWebViewShouldClose(UniWebView webView) {
		webview.Hide(false, UniWebViewTransitionEdge.None, 0.4f, null);
		Loading.Hide();
		// Returning false stops the web view from closing itself; it is only hidden, so later Load
		// calls can reuse it.
		return false;
	}

	private UniWebViewEdgeInsets InsetsForScreenOreitation(UniWebView webView, UniWebViewOrientation orientation) {

		// Zero insets let the page fill the whole screen in every orientation.
		return new UniWebViewEdgeInsets(0, 0, 0, 0);
	}
}

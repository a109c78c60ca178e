// Stand-in for UniWebView: a web view component that fetches nothing; Load "completes" (OnLoadComplete, success when a
// url is set) at the start of the next frame, Show/Hide set `shown`. Test hooks: UniWebView.loaded (urls asked to load),
// UniWebView.ReceiveMessageForTest("uniwebview://close?a=b") (the page sends a message to every live web view;
// delivered at the start of the next frame), UniWebView.views (the live web views), UniWebView.offline (loads fail, as
// with no network).
using System;
using System.Collections.Generic;
using UnityEngine;

public enum UniWebViewTransitionEdge { None }

public enum UniWebViewOrientation { Portrait, LandScape }

public struct UniWebViewEdgeInsets
{
	public int top, left, bottom, right;

	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight) { top = aTop; left = aLeft; bottom = aBottom; right = aRight; }
}

public struct UniWebViewMessage
{
	public string path;
	public Dictionary<string, string> args;

	// "scheme://path?key=value&key2=value2", parts unescaped.
	public UniWebViewMessage(string raw)
	{
		args = new Dictionary<string, string>();
		int s = raw.IndexOf("://", StringComparison.Ordinal);
		string rest = s < 0 ? raw : raw.Substring(s + 3);
		int q = rest.IndexOf('?');
		path = Uri.UnescapeDataString(q < 0 ? rest : rest.Substring(0, q));
		if (q < 0) return;
		foreach (string pair in rest.Substring(q + 1).Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			int e = pair.IndexOf('=');
			string k = Uri.UnescapeDataString(e < 0 ? pair : pair.Substring(0, e));
			args[k] = e < 0 ? "" : Uri.UnescapeDataString(pair.Substring(e + 1));
		}
	}
}

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
	public delegate UniWebViewEdgeInsets InsetsForScreenOreitationDelegate(UniWebView webView, UniWebViewOrientation orientation);

	public event LoadCompleteDelegate OnLoadComplete;
	public event ReceivedMessageDelegate OnReceivedMessage;
	public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;
	/// <summary>
	/// Never raised in this stub, unlike UniWebView, which asks it before the view closes, for
	/// example on the Android back button.
	/// </summary>
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;
	public event InsetsForScreenOreitationDelegate InsetsForScreenOreitation;

	public static List<string> loaded = new List<string>();
	public static List<UniWebView> views = new List<UniWebView>();
	public static bool offline;

	public string url;
	public bool backButtonEnable = true;
	public bool shown;
	public UniWebViewEdgeInsets insets;

	void Awake() { views.Add(this); }
	void OnDestroy() { views.Remove(this); }

	public void Load() { Load(url); }

	public void Load(string aUrl)
	{
		url = aUrl;
		loaded.Add(aUrl);
		Player.Later(() =>
		{
			if (this == null) return;
			bool ok = !offline && !string.IsNullOrEmpty(url);
			OnLoadComplete?.Invoke(this, ok, ok ? null : offline ? "No network" : "No url to load");
		});
	}

	/// <summary>
	/// The fade, edge and duration arguments are ignored here: the view counts as shown at once and
	/// finishAction runs at the start of the next frame, whereas UniWebView plays the transition
	/// before calling it.
	/// </summary>
	public void Show(bool fade = false, UniWebViewTransitionEdge direction = UniWebViewTransitionEdge.None, float duration = 0.4f, Action finishAction = null)
	{
		if (InsetsForScreenOreitation != null)
			insets = InsetsForScreenOreitation(this, Screen.width > Screen.height ? UniWebViewOrientation.LandScape : UniWebViewOrientation.Portrait);
		shown = true;
		if (finishAction != null) Player.Later(finishAction);
	}

	public void Hide(bool fade = false, UniWebViewTransitionEdge direction = UniWebViewTransitionEdge.None, float duration = 0.4f, Action finishAction = null)
	{
		shown = false;
		if (finishAction != null) Player.Later(finishAction);
	}

	public static void ReceiveMessageForTest(string rawMessage)
	{
		UniWebViewMessage m = new UniWebViewMessage(rawMessage);
		foreach (UniWebView v in views.ToArray())
			Player.Later(() => { if (v != null) v.OnReceivedMessage?.Invoke(v, m); });
	}

	internal static void Reset() { loaded.Clear(); views.RemoveAll(v => v == null); offline = false; }
}

// Stand-in for NGUI's events (EventDelegate, UIEventListener, UIButton, UICamera): presses reach the objects as NGUI delivers them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>A call to a parameterless method: a delegate, or a method of a target found by name.</summary>
[Serializable]
public class EventDelegate {
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	Callback mCachedCallback;
	bool mHadTarget;

	public EventDelegate() {}
	public EventDelegate(Callback call) { Set(call); }
	public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

	public MonoBehaviour target {
		get { return mTarget; }
		set { mTarget = value; mHadTarget = !ReferenceEquals(value, null); mCachedCallback = null; }
	}

	/// <summary>Changing the name makes the next Execute look the method up again on the target.</summary>
	public string methodName {
		get { return mMethodName; }
		set { mMethodName = value; mCachedCallback = null; }
	}

	public void Set(Callback call) {
		mCachedCallback = call;
		mTarget = call != null ? call.Target as MonoBehaviour : null;
		mHadTarget = !ReferenceEquals(mTarget, null);
		mMethodName = call != null ? call.Method.Name : null;
	}

	public void Set(MonoBehaviour target, string methodName) {
		this.target = target;
		mMethodName = methodName;
	}

	/// <summary>Calls the method; a destroyed target or a missing method calls nothing. Returns whether a call was made.</summary>
	public bool Execute() {
		if (mHadTarget && mTarget == null) return false;
		if (mCachedCallback == null && mTarget != null && !string.IsNullOrEmpty(mMethodName)) {
			for (Type t = mTarget.GetType(); t != null && mCachedCallback == null; t = t.BaseType) {
				MethodInfo mi = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (mi != null) mCachedCallback = (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, mi);
			}
			if (mCachedCallback == null) Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
		}
		if (mCachedCallback == null) return false;
		mCachedCallback();
		return true;
	}

	public static void Execute(List<EventDelegate> list) {
		if (list == null) return;
		for (int i = 0; i < list.Count; i++) {
			if (list[i] != null) list[i].Execute();
		}
	}

	public override string ToString() {
		return mTarget != null ? mTarget.GetType() + "/" + mMethodName : mMethodName;
	}
}

/// <summary>Sits on an object and passes the NGUI messages it receives to delegates.</summary>
public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool pressed) { if (onPress != null) onPress(gameObject, pressed); }
	void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

	/// <summary>The object's listener, added when it has none.</summary>
	public static UIEventListener Get(GameObject go) {
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

public class UIButton : MonoBehaviour {
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	/// <summary>As in NGUI, a button is switched through its collider (or itself when it has none).</summary>
	public bool isEnabled {
		get {
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set {
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			else enabled = value;
		}
	}

	void OnClick() {
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

/// <summary>
/// The host's touch: sends NGUI's messages to an object as UICamera does when the player touches it.
/// An inactive object, one whose collider is off, or one with a switched-off UIButton receives nothing.
/// </summary>
public class UICamera : MonoBehaviour {
	public static bool IsReachable(GameObject go) {
		if (go == null || !go.activeInHierarchy) return false;
		Collider col = go.GetComponent<Collider>();
		if (col != null && !col.enabled) return false;
		UIButton button = go.GetComponent<UIButton>();
		return button == null || button.isEnabled;
	}

	/// <summary>A tap: OnPress(true), OnPress(false), then OnClick if the object can still be touched. Returns whether it was reached.</summary>
	public static bool Click(GameObject go) {
		if (!Press(go, true)) return false;
		Press(go, false);
		if (!IsReachable(go)) return true;
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}

	public static bool Press(GameObject go, bool pressed) {
		if (!IsReachable(go)) return false;
		go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
		return true;
	}

	public static bool Drag(GameObject go, Vector2 delta) {
		if (!IsReachable(go)) return false;
		go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
		return true;
	}
}

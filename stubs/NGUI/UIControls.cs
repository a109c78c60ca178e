// Stand-in for NGUI's input controls and text boxes (UIInput, UIProgressBar/UISlider, UIPopupList, UITextList, UITooltip).
using System.Collections.Generic;
using UnityEngine;

/// <summary>A text field: value is what was typed; the label shows it.</summary>
public class UIInput : MonoBehaviour {
	public UILabel label;
	[SerializeField] string mValue = "";

	public string value {
		get { return mValue; }
		set {
			mValue = value ?? "";
			if (label != null) label.text = mValue;
		}
	}
}

public class UIProgressBar : MonoBehaviour {
	public static UIProgressBar current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] float mValue = 1f;

	/// <summary>Kept within 0..1; a change runs onChange.</summary>
	public float value {
		get { return mValue; }
		set {
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			if (current != null) return;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = null; }
		}
	}
}

public class UISlider : UIProgressBar {}

/// <summary>A drop-down list: its items and the chosen one.</summary>
public class UIPopupList : MonoBehaviour {
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] string mValue = "";

	/// <summary>Choosing a different item runs onChange.</summary>
	public string value {
		get { return mValue; }
		set {
			if (mValue == value) return;
			mValue = value;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = null; }
		}
	}

	void Start() {
		if (string.IsNullOrEmpty(mValue) && items.Count > 0) value = items[0];
	}

	public void Clear() { items.Clear(); }

	public void AddItem(string text) { items.Add(text); }
}

/// <summary>A scrolling text box: the latest paragraphHistory paragraphs, shown one a line in textLabel.</summary>
public class UITextList : MonoBehaviour {
	public UILabel textLabel;
	public int paragraphHistory = 100;
	public List<string> paragraphs = new List<string>();

	public void Add(string text) {
		paragraphs.Add(text ?? "");
		while (paragraphs.Count > Mathf.Max(1, paragraphHistory)) paragraphs.RemoveAt(0);
		Show();
	}

	void Show() {
		if (textLabel != null) textLabel.text = string.Join("\n", paragraphs);
	}
}

/// <summary>The one tooltip: Show puts the text in its label and makes its widgets visible, Hide fades them out.</summary>
public class UITooltip : MonoBehaviour {
	static UITooltip mInstance;
	/// <summary>The last text shown (kept after Hide).</summary>
	public static string shownText;

	public UILabel text;

	void Awake() { mInstance = this; }
	void OnDestroy() { if (mInstance == this) mInstance = null; }

	public static void Show(string tooltipText) {
		if (string.IsNullOrEmpty(tooltipText)) { Hide(); return; }
		shownText = tooltipText;
		if (mInstance == null) return;
		if (mInstance.text != null) mInstance.text.text = tooltipText;
		mInstance.SetAlpha(1f);
	}

	public static void Hide() {
		if (mInstance != null) mInstance.SetAlpha(0f);
	}

	void SetAlpha(float a) {
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>()) w.alpha = a;
	}
}

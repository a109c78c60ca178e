// Stand-in for NGUI's UIPanel and UIScrollView: the clip region, its offset and the scrolling that moves them.
using UnityEngine;

/// <summary>A clipped area: baseClipRegion is (centre x, centre y, width, height); clipOffset shifts it.</summary>
public class UIPanel : UIRect {
	public delegate void OnClippingMoved(UIPanel panel);
	/// <summary>Called whenever clipOffset changes.</summary>
	public OnClippingMoved onClipMove;

	[SerializeField] float mAlpha = 1f;
	[SerializeField] Vector2 mClipOffset = Vector2.zero;
	Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }

	public Vector2 clipOffset {
		get { return mClipOffset; }
		set {
			if (mClipOffset.x == value.x && mClipOffset.y == value.y) return;
			mClipOffset = value;
			if (onClipMove != null) onClipMove(this);
		}
	}
}

/// <summary>
/// Scrolls the content of its panel: the object moves one way and the clip offset the other, so the
/// clip region follows the content. A drag moves it at once and leaves momentum that runs out after release.
/// </summary>
public class UIScrollView : MonoBehaviour {
	public enum Movement { Horizontal, Vertical }
	public Movement movement = Movement.Horizontal;
	public float momentumAmount = 35f;
	/// <summary>Distance still to travel after the drag is released.</summary>
	public Vector3 currentMomentum = Vector3.zero;

	bool mPressed;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	public void MoveRelative(Vector3 relative) {
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
	}

	Vector3 Constrain(Vector2 delta) {
		if (movement == Movement.Horizontal) return new Vector3(delta.x, 0f, 0f);
		return new Vector3(0f, delta.y, 0f);
	}

	/// <summary>A drag of delta pixels along the allowed axes.</summary>
	public void Drag(Vector2 delta) {
		Vector3 offset = Constrain(delta);
		MoveRelative(offset);
		currentMomentum = offset * (momentumAmount * 0.01f);
	}

	/// <summary>The stand-in has no spring back to the edges: this stops the motion left by a drag.</summary>
	public void DisableSpring() {
		currentMomentum = Vector3.zero;
	}

	void OnPress(bool pressed) {
		mPressed = pressed;
		if (pressed) currentMomentum = Vector3.zero;
	}

	void OnDrag(Vector2 delta) { Drag(delta); }

	void LateUpdate() {
		if (mPressed || currentMomentum == Vector3.zero) return;
		Vector3 step = currentMomentum * Mathf.Min(1f, 9f * Time.deltaTime);
		currentMomentum -= step;
		if (currentMomentum.magnitude < 0.01f) {
			step += currentMomentum;
			currentMomentum = Vector3.zero;
		}
		MoveRelative(step);
	}
}

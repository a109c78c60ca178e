// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UISprite, UITexture, UI2DSprite, UIAtlas): what they show is kept as plain state.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour {
	public abstract float alpha { get; set; }
}

/// <summary>Base of what is drawn: colour (its alpha included), size in pixels. Pivot is the centre.</summary>
public class UIWidget : UIRect {
	[SerializeField] Color mColor = Color.white;
	public int width = 100;
	public int height = 100;

	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = Mathf.Clamp01(value); } }

	/// <summary>Snaps the position to whole pixels, as NGUI does; widgets with a natural size also take it.</summary>
	public virtual void MakePixelPerfect() {
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), pos.z);
	}
}

public class UILabel : UIWidget {
	[SerializeField] string mText = "";
	/// <summary>Null becomes "", as in NGUI.</summary>
	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget {
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName = "";
	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value ?? ""; } }

	/// <summary>The atlas entry of spriteName, or null when there is no atlas or no such sprite.</summary>
	public UISpriteData GetAtlasSprite() {
		return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
	}

	/// <summary>Takes the sprite's size from the atlas (when it is known), then snaps the position.</summary>
	public override void MakePixelPerfect() {
		UISpriteData sd = GetAtlasSprite();
		if (sd != null) {
			width = sd.width;
			height = sd.height;
		}
		base.MakePixelPerfect();
	}
}

public class UITexture : UIWidget {
	public Texture mainTexture;
}

/// <summary>A widget that draws a Unity sprite.</summary>
public class UI2DSprite : UIWidget {
}

public class UISpriteData {
	public string name = "";
	public int width, height;
}

/// <summary>A named set of sprites with their sizes in pixels.</summary>
public class UIAtlas : MonoBehaviour {
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name) {
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0; i < spriteList.Count; i++) {
			if (spriteList[i] != null && spriteList[i].name == name) return spriteList[i];
		}
		return null;
	}
}

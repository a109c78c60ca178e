using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Dresses the table in the player's choice: the wallpaper sprite on every wall renderer (the tiles
/// RepeatSpriteBoundary makes register here) and the tile back on every tile renderer. A choice is
/// found by its sprite's name, which is the item's key.
/// </summary>
public class MjTextureController : MonoBehaviour
{
	public static MjTextureController instance;
	public Sprite[] wallpapers;
	public Sprite[] tilebacks;
	public List<SpriteRenderer> wallrenderers = new List<SpriteRenderer>();
	public List<SpriteRenderer> tilerenderers = new List<SpriteRenderer>();

	void Awake()
	{
		instance = this;
	}

	public void SetWallpaper(string wallpaper)
	{
		Apply(wallrenderers, Find(wallpapers, wallpaper));
	}

	public void SetTile(string tileback)
	{
		Apply(tilerenderers, Find(tilebacks, tileback));
	}

	static Sprite Find(Sprite[] sprites, string name)
	{
		if(sprites != null)
			foreach(Sprite s in sprites)
				if(s != null && s.name == name) return s;
		Debug.LogWarning("MjTextureController: no sprite " + name);
		return null;
	}

	/// <summary>
	/// An unknown choice leaves the renderers as they are.
	/// </summary>
	static void Apply(List<SpriteRenderer> renderers, Sprite sprite)
	{
		if(sprite == null) return;
		renderers.RemoveAll(r => r == null);
		foreach(SpriteRenderer r in renderers) r.sprite = sprite;
	}
}

/// <summary>
/// A sprite of the atlas with the size it is shown at, e.g. new SpriteInfo("Alto_Coin", 64, 56).
/// </summary>
public class SpriteInfo
{
	public string sprite;
	public int width;
	public int height;

	public SpriteInfo(string sprite, int w, int h)
	{
		this.sprite = sprite;
		width = w;
		height = h;
	}
}

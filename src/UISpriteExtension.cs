/// <summary>
/// Shows a SpriteInfo on an NGUI sprite: its sprite name and its size.
/// </summary>
public static class UISpriteExtension
{
	public static void SetSprite(this UISprite sprite, SpriteInfo info)
	{
		sprite.spriteName = info.sprite;
		sprite.width = info.width;
		sprite.height = info.height;
	}
}

/// <summary>
/// Language shown in the slot lobby's settings, stepped Tw, En, Jp and back to Tw.
/// </summary>
public enum LangType
{
	Tw,
	En,
	Jp,
}

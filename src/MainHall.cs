/// <summary>
/// Settings of the match about to start, set by the lobby before MjGameControl.StartGame.
/// </summary>
public static class MainHall
{
	/// <summary>Cheat level of the match; 0 plays it normally.</summary>
	public static int godMode;
	/// <summary>Stage played: the highest one whose table (MjConfig.PointValue times 50) the coins cover, 0 to 38.</summary>
	public static int extraStage;
	/// <summary>Difficulty of the stage.</summary>
	public static int eStageDiff;
	/// <summary>Bonus items taken into the match (empty for none).</summary>
	public static string xUp = string.Empty;
	public static string cUp = string.Empty;
}

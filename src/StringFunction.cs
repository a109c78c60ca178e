/// <summary>
/// Text helpers for what the player reads.
/// </summary>
public static class StringFunction
{
	/// <summary>
	/// A coin amount with thousands grouped, e.g. 12500 gives "12,500".
	/// </summary>
	public static string MjCoinString(int coin)
	{
		return coin.ToString("N0");
	}
}

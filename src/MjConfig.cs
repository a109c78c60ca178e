using System.Collections.Generic;

/// <summary>
/// The game's fixed tables: the titles with their back sprites, and each stage's point value.
/// </summary>
public class MjConfig
{
	private static MjConfig instance;
	public static MjConfig Instance
	{
		get
		{
			if(instance == null) instance = new MjConfig();
			return instance;
		}
	}

	/// <summary>The title everyone has; the gallery leaves it out.</summary>
	public const string defaultTitle = "TLE00000";

	/// <summary>
	/// Title key to the sprite drawn behind the title's word; the key is also the word's sprite
	/// name and its text key. Backs go by rank: plain, bronze, silver, gold.
	/// </summary>
	public Dictionary<string, string> titleBack = new Dictionary<string, string>
	{
		{ defaultTitle, "TitleBack_Plain" },
		{ "TLE00001", "TitleBack_Bronze" },
		{ "TLE00002", "TitleBack_Bronze" },
		{ "TLE00003", "TitleBack_Bronze" },
		{ "TLE00004", "TitleBack_Bronze" },
		{ "TLE00005", "TitleBack_Silver" },
		{ "TLE00006", "TitleBack_Silver" },
		{ "TLE00007", "TitleBack_Silver" },
		{ "TLE00008", "TitleBack_Silver" },
		{ "TLE00009", "TitleBack_Gold" },
		{ "TLE00010", "TitleBack_Gold" },
		{ "TLE00011", "TitleBack_Gold" },
		{ "TLE00012", "TitleBack_Gold" },
	};

	/// <summary>
	/// Coins one point is worth on stages 1 to 38; a stage's table asks for 50 points of coins.
	/// </summary>
	private static readonly int[] pointValues =
	{
		10, 20, 30, 40, 50, 60, 80, 100,
		120, 150, 200, 250, 300, 400, 500, 600, 800, 1000,
		1200, 1500, 2000, 2500, 3000, 4000, 5000, 6000, 8000, 10000,
		12000, 15000, 20000, 25000, 30000, 40000, 50000, 60000, 80000, 100000,
	};

	/// <summary>
	/// The point value of a stage (1 to 38); stages outside that take the nearest one's.
	/// </summary>
	public static int PointValue(int stage)
	{
		if(stage < 1) stage = 1;
		if(stage > pointValues.Length) stage = pointValues.Length;
		return pointValues[stage - 1];
	}
}

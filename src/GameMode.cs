/// <summary>
/// How a match is played; a resumed room is a single match.
/// </summary>
public enum GameMode
{
	SingleMatch,
}

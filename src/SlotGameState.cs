/// <summary>
/// Reels of the slot demo: stopped, spinning, then slowing down to stop.
/// </summary>
public enum SlotGameState
{
	Stop,
	Spin,
	Slow,
}

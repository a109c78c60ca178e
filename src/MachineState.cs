/// <summary>
/// State of one slot machine in the lobby list: open to play, closed, locked by level, or just unlocked.
/// </summary>
public enum MachineState
{
	Open,
	Close,
	Lock,
	Unlock,
}

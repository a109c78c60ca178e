/// <summary>
/// Which list a FriendButt row is in; it decides the row's action buttons.
/// </summary>
public enum FriendPanelType
{
	Friend,
	Search,
	Invite,
	Battle,
}

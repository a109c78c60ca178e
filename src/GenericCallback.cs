/// <summary>
/// Answer of a window or query with one value, e.g. the player's yes/no of a ConfirmationWindow.
/// </summary>
public delegate void GenericCallback<T>(T value);

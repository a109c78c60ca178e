/// <summary>
/// A signal with no value: a button release, a drag out of bounds, a delay run out.
/// </summary>
public delegate void GenericTrigger();

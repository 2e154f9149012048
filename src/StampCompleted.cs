
/// <summary>
/// Parameterless handler signature that carries no data about the completed stamp.
/// </summary>
public delegate void StampCompletedEventHandler();

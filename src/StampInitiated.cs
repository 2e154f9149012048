
/// <summary>
/// Parameterless handler signature that carries no data about the initiated stamp.
/// </summary>
public delegate void StampInitiatedEventHandler();

/// <summary>
/// Called with no arguments when a map becomes active.
/// </summary>
public delegate void MapActivatedEventHandler();


/// <summary>
/// Parameterless handler signature that carries no detail about the failure.
/// </summary>
public delegate void RegistrationFailedEventHandler();

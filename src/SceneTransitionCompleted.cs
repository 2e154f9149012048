
/// <summary>
/// Parameterless handler signature that carries no data about the transition.
/// </summary>
public delegate void SceneTransitionCompletedEventHandler();

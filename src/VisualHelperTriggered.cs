
/// <summary>
/// Handler signature receiving the VisualHelper that was triggered.
/// </summary>
public delegate void VisualHelperTriggeredEventHandler(VisualHelper visualHelper);

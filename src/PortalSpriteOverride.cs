
/// <summary>
/// Portal sprite choice; None has value zero, so it is the default.
/// </summary>
public enum PortalSpriteOverride
{
    None,
    FoxDen,
    SourceMap
}


/// <summary>
/// Eleven name colour pairings; WhiteAndBlack has value zero and is the default.
/// </summary>
public enum NameStyle
{
    WhiteAndBlack,
    BlackAndWhite,
    RedAndBlack,
    PinkAndBlack,
    YellowAndBlack,
    GreenAndBlack,
    TurquoiseAndBlack,
    BlueAndBlack,
    PurpleAndBlack,
    BeigeAndBlack,
    BrownAndBlack
}

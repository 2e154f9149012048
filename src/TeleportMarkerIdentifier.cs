
/// <summary>
/// Teleport markers; Unknown is zero, so the four FoxDen markers take values one to four.
/// </summary>
public enum TeleportMarkerIdentifier
{
	Unknown,
	
	FoxDen_1,
	FoxDen_2,
	FoxDen_3,
	FoxDen_4,
}

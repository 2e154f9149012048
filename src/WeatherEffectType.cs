
/// <summary>
/// Weather effect kinds: None at 0 and FallingLeaves at 1.
/// </summary>
public enum WeatherEffectType
{
	None,
	FallingLeaves
}

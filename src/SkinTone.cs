
/// <summary>
/// Unknown is 0, so tones One through Ten map to 1 through 10.
/// </summary>
public enum SkinTone
{
	Unknown,
	One,
	Two,
	Three,
	Four,
	Five,
	Six,
	Seven,
	Eight,
	Nine,
	Ten
}

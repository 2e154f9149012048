
/// <summary>
/// Surface kinds with None at 0, then Grass through Ice.
/// </summary>
public enum Surface
{
	None,
	Grass,
	Stone,
	Wood,
	Snow,
	Ice
}

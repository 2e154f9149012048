
/// <summary>
/// Reasons a spell can fail, numbered 0 to 3 in order.
/// </summary>
public enum SpellFailureReason
{
	InCooldown,
	InsufficientMana,
	InsufficientPoints,
	NoWeapon
}

/// <summary>
/// Kinds of invitation: to a house or to a party.
/// </summary>
internal enum InvitationType
{
	House,
	Party
}

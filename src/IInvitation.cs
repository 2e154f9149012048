/// <summary>
/// Anything usable as an invitation, exposing which kind it is.
/// </summary>
internal interface IInvitation
{
	InvitationType Type { get; }
}

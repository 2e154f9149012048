/// <summary>
/// An item that carries only its identifier, with no other data.
/// </summary>
public class EnemySpiritItem : Item
{
	public EnemySpiritItem(ItemIdentifier identifier)
	{
		Identifier = identifier;
	}
}

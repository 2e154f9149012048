
/// <summary>
/// Two entity kinds; Item has value zero and is the default.
/// </summary>
public enum EntityType
{
    Item,
    Spell
}

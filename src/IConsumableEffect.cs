/// <summary>
/// The effect of a consumable item: stat modifiers, recovery or experience. The client looks
/// effects up by item (ItemData.GetConsumableEffect); they do not travel.
/// </summary>
public interface IConsumableEffect
{
}

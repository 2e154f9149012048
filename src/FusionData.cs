/// <summary>
/// Base for fusion entries. Type tells the GUI how to show Recipe.
/// </summary>
public abstract class FusionData
{
	public required FusionRecipe Recipe;
	public required FusionType Type;
}

/// <summary>
/// Fusion type for the GUI to determine which icons to use and what the formula should look like.
/// </summary>
public enum FusionType
{
	/// <summary>
	/// Skill fusion type for the GUI.
	/// </summary>
	Skill,
	/// <summary>
	/// Gear fusion type for the GUI.
	/// </summary>
	Gear
}

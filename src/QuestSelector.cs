using Godot;

/// <summary>
/// Represents a selector that can be configured with text and a <see cref="RegionIdentifier"/> texture.
/// </summary>
/// <remarks>
/// <para>
/// This class is used to allow the user to select a quest. The quest is represented by a text and a destination,
/// an image is loaded into the selecter depending on the <see cref="RegionIdentifier"/> type of the destination.
/// </para>
/// </remarks>
public partial class QuestSelector : HBoxContainer
{
	[Export]
	private Label _label;

	[Export]
	private TextureRect _texture;

	[Export]
	public AudibleTextureButton Button;

	/// <summary>
	/// Loaded once for the type and shared by every selector, so configuring many entries does not
	/// reload the images.
	/// </summary>
	private static readonly CompressedTexture2D _questForestTexture = ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/book_panel/quests_page/quest_forest.png");
	private static readonly CompressedTexture2D _questCaveTexture = ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/book_panel/quests_page/quest_cave.png");
	private static readonly CompressedTexture2D _questMountainTexture = ResourceLoader.Load<CompressedTexture2D>("res://assets/user_interface/book_panel/quests_page/quest_mountain.png");

	/// <summary>
	/// Configures the selector by adding a text and a texture depending upon <paramref name="regionIdentifier"/>,
	/// passed into the function.
	/// </summary>
	/// <param name="text">The text for the selector.</param>
	/// <param name="regionIdentifier">The region identifier to select the correct texture for the selector.</param>
	public void Configure(string text, RegionIdentifier regionIdentifier)
	{
		// Unassigned exports are skipped instead of throwing.
		_label?.SetText(text);

		var texture = GetRegionIcon(regionIdentifier);

		// Regions without a mapped icon give null, and the texture already shown is then kept
		// rather than cleared.
		if (texture is not null)
			_texture?.SetTexture(texture);
	}

	/// <summary>
	/// Gets an icon depending on the <paramref name="regionIdentifier"/> passed into the function.
	/// </summary>
	/// <param name="regionIdentifier">The region identifier to select the correct texture for the selector.</param>
	public static CompressedTexture2D GetRegionIcon(RegionIdentifier regionIdentifier) => regionIdentifier switch
	{
		RegionIdentifier.Forest => _questForestTexture,
		RegionIdentifier.Cave => _questCaveTexture,
		RegionIdentifier.Mountain => _questMountainTexture,
		_ => null
	};
}

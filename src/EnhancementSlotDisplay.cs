/*
 * Shows one enhancement slot on an equipped item. SetEnhancementData maps a StatModifier to a
 * frame tint and a spirit-fragment symbol through two parallel switches over the same eight
 * modifiers. When the grade is None, the symbol is dimmed. The textures and colours are static, so
 * they are loaded once and shared by every slot display.
 */
using Godot;


public partial class EnhancementSlotDisplay : TextureRect
{
	[Export] private TextureRect _enhancementSlotFrame;
	[Export] private TextureRect _enhancementSymbol;

	/// <summary>
	/// Each symbol has a matching frame colour below, and GetEnhancementSymbol pairs them by
	/// StatModifier. When adding a modifier, add it to both switches.
	/// </summary>
	private static readonly Texture2D _redSpiritFragmentSymbol =
		GD.Load<Texture2D>("res://assets/items/consumables/enhancements/red_spirit_fragment.png");

	private static readonly Texture2D _blueSpiritFragmentSymbol =
		GD.Load<Texture2D>("res://assets/items/consumables/enhancements/blue_spirit_fragment.png");

	private static readonly Texture2D _purpleSpiritFragmentSymbol =
		GD.Load<Texture2D>("res://assets/items/consumables/enhancements/purple_spirit_fragment.png");

	private static readonly Texture2D _greenSpiritFragmentSymbol =
		GD.Load<Texture2D>("res://assets/items/consumables/enhancements/green_spirit_fragment.png");

	private static readonly Texture2D _orangeSpiritFragmentSymbol =
		GD.Load<Texture2D>("res://assets/items/consumables/enhancements/orange_spirit_fragment.png");

	private static readonly Texture2D _yellowSpiritFragmentSymbol =
		GD.Load<Texture2D>("res://assets/items/consumables/enhancements/yellow_spirit_fragment.png");

	private static readonly Texture2D _pinkSpiritFragmentSymbol =
		GD.Load<Texture2D>("res://assets/items/consumables/enhancements/pink_spirit_fragment.png");

	private static readonly Texture2D _cyanSpiritFragmentSymbol =
		GD.Load<Texture2D>("res://assets/items/consumables/enhancements/cyan_spirit_fragment.png");

	private static readonly Color _redFrameColor = new Color("#e6241a");
	private static readonly Color _blueFrameColor = new Color("#0f38df");
	private static readonly Color _purpleFrameColor = new Color("#952ce5");
	private static readonly Color _greenFrameColor = new Color("#69d61c");
	private static readonly Color _orangeFrameColor = new Color("#f0651d");
	private static readonly Color _yellowFrameColor = new Color("#fddc22");
	private static readonly Color _pinkFrameColor = new Color("#f763b5");
	private static readonly Color _cyanFrameColor = new Color("#6fe5f8");

	public void SetEnhancementData(StatModifier attribute, EnhancementGrade grade)
	{
		// The null-conditional calls let the method run even when an exported node is not assigned
		// in the scene.
		_enhancementSlotFrame?.SetSelfModulate(GetFrameColor(attribute));
		
		_enhancementSymbol?.SetTexture(GetEnhancementSymbol(attribute));
		// This only lowers alpha to 0.25 when the grade is None; other grades leave the symbol's
		// current modulate as it is.
		if (grade == EnhancementGrade.None)
			_enhancementSymbol?.SetSelfModulate(new Color(1, 1, 1, 0.25f));
	}

	/// <summary>
	/// A modifier outside the eight handled cases gets PlayerDisplayHandler.CosmeticWhite, so the
	/// frame still shows with a neutral tint.
	/// </summary>
	private static Color GetFrameColor(StatModifier enhancementAttribute)
	{
		return enhancementAttribute switch
		{
			StatModifier.MaxLifeFixed => _redFrameColor,
			StatModifier.MaxManaFixed => _blueFrameColor,
			StatModifier.WisdomFixed => _purpleFrameColor,
			StatModifier.DexterityFixed => _greenFrameColor,
			StatModifier.WillpowerFixed => _orangeFrameColor,
			StatModifier.MovementSpeedFixed => _yellowFrameColor,
			StatModifier.CriticalChanceFixed => _pinkFrameColor,
			StatModifier.DamageReductionIgnoreFixed => _cyanFrameColor,
			_ => PlayerDisplayHandler.CosmeticWhite
		};
	}
	
	/// <summary>
	/// An unhandled modifier returns null, which clears the symbol texture, unlike the frame
	/// colour, which falls back to white.
	/// </summary>
	private static Texture2D GetEnhancementSymbol(StatModifier enhancementAttribute)
	{
		return enhancementAttribute switch
		{
			StatModifier.MaxLifeFixed => _redSpiritFragmentSymbol,
			StatModifier.MaxManaFixed => _blueSpiritFragmentSymbol,
			StatModifier.WisdomFixed => _purpleSpiritFragmentSymbol,
			StatModifier.DexterityFixed => _greenSpiritFragmentSymbol,
			StatModifier.WillpowerFixed => _orangeSpiritFragmentSymbol,
			StatModifier.MovementSpeedFixed => _yellowSpiritFragmentSymbol,
			StatModifier.CriticalChanceFixed => _pinkSpiritFragmentSymbol,
			StatModifier.DamageReductionIgnoreFixed => _cyanSpiritFragmentSymbol,
			_ => null
		};
	}
}

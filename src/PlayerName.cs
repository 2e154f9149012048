/*
 * A name Label that recolors its font from a cosmetic color and drives an exported PartyBanner.
 * While it is in the tree, it listens for banner color and icon events and forwards each change
 * straight to the banner, even while the banner is hidden. Showing the banner first reapplies the
 * saved color and icon settings. Hiding it changes only visibility.
 */
using Godot;

//~~Handles the display of the player name and party banner.
public partial class PlayerName : Label
{
	[Export]
	PartyBanner _partyBanner;

	/// <summary>
	/// Cached once so SetStyle does not build new StringNames on each call.
	/// </summary>
	static readonly StringName _fontColorPropertyPath = new("theme_override_colors/font_color");
	static readonly StringName _fontOutlineColorPropertyPath = new("theme_override_colors/font_outline_color");

	#region MonoBehaviour

	public override void _Ready()
	{
		Events.PartyBannerColorChanged += OnPartyBannerColorChanged;
		Events.PartyBannerIconChanged += OnPartyBannerIconChanged;
		// The banner starts hidden until a caller asks to show it.
		DisplayPartyBanner(false);
	}

	public override void _ExitTree()
	{
		Events.PartyBannerColorChanged -= OnPartyBannerColorChanged;
		Events.PartyBannerIconChanged -= OnPartyBannerIconChanged;
	}	

	#endregion

	#region Public method(s)

	public void SetStyle(CosmeticColor cosmeticColor)
	{
		var (fontColor, fontOutlineColor) = PlayerDisplayHandler.GetNameStyleColors(cosmeticColor);
		Set(_fontColorPropertyPath, fontColor);
		Set(_fontOutlineColorPropertyPath, fontOutlineColor);
	}

	public void DisplayPartyBanner(bool visible)
	{
		if(visible)
		{
			// If the settings hold nothing, the defaults give a white banner with a star icon.
			_partyBanner?.SetBannerColor(Settings.GetGameWorldSetting<PartyBanner.BannerColor>("party_banner_color", (int)PartyBanner.BannerColor.White));
			_partyBanner?.SetIcon(Settings.GetGameWorldSetting<PartyBanner.BannerIcon>("party_banner_icon", (int)PartyBanner.BannerIcon.Star));
		}
		_partyBanner?.SetVisible(visible);
	}

	#endregion
	
	#region Event listener method(s)

	void OnPartyBannerColorChanged(PartyBanner.BannerColor color)
	{
		_partyBanner?.SetBannerColor(color);
	}

	void OnPartyBannerIconChanged(PartyBanner.BannerIcon bannerIcon)
	{
		_partyBanner?.SetIcon(bannerIcon);
	}

	#endregion
}

/*
 * Shows a party banner as a tinted banner texture with an icon drawn over it. Callers pick a color
 * and an icon from the two enums, and the class turns each choice into a cosmetic color or a
 * loaded texture. GetBannerColor is static, so other code can use the same palette without a
 * banner node. Both setters do nothing when their exported TextureRect is unassigned.
 */
using Godot;

public partial class PartyBanner : CenterContainer
{
	/// <summary>
	/// PlayerName reads these from settings with int defaults, so reordering members would change
	/// what stored values mean.
	/// </summary>
	public enum BannerColor
	{
		White,
		Red,
		Green,
		Blue,
		Yellow,
		Pink,
		Purple
	}

	public enum BannerIcon
	{
		Fish,
		Heart,
		House,
		O,
		Plant,
		Skull,
		Star,
		Sword,
		Tower
	}

	[Export]
	TextureRect _banner;

	[Export]
	TextureRect _icon;

	#region Public method(s)

	public void SetIcon(BannerIcon bannerIcon)
	{
		_icon?.SetTexture(GetIconTexture(bannerIcon));
	}

	public void SetBannerColor(BannerColor color)
	{
		// SelfModulate tints only this rect and does not pass the tint down to its child nodes.
		_banner?.SetSelfModulate(GetBannerColor(color));
	}

	public static Color GetBannerColor(BannerColor color)
	{
		switch (color)
		{
			case BannerColor.White:
				return PlayerDisplayHandler.CosmeticWhite;
			case BannerColor.Red:
				return PlayerDisplayHandler.CosmeticRed;
			case BannerColor.Green:
				return PlayerDisplayHandler.CosmeticGreen;
			case BannerColor.Blue:
				return PlayerDisplayHandler.CosmeticBlue;
			case BannerColor.Yellow:
				return PlayerDisplayHandler.CosmeticYellow;
			case BannerColor.Pink:
				return PlayerDisplayHandler.CosmeticPink;
			case BannerColor.Purple:
				return PlayerDisplayHandler.CosmeticPurple;
		}
		// Any value outside the seven named members, such as an int cast to this enum, falls
		// through to plain white.
		return Colors.White;
	}

	#endregion

	#region Private method(s)

	static Texture2D GetIconTexture(BannerIcon bannerIcon)
	{
		switch(bannerIcon)
		{
			case BannerIcon.Fish:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/party_banner/party_fish.png");
			case BannerIcon.Heart:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/party_banner/party_heart.png");
			case BannerIcon.House:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/party_banner/party_house.png");
			case BannerIcon.O:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/party_banner/party_o.png");
			case BannerIcon.Plant:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/party_banner/party_plant.png");
			case BannerIcon.Skull:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/party_banner/party_skull.png");
			case BannerIcon.Star:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/party_banner/party_star.png");
			case BannerIcon.Sword:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/party_banner/party_sword.png");
			case BannerIcon.Tower:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/party_banner/party_tower.png");
		}
		// An unknown icon value returns null, which SetIcon passes on, leaving the icon rect with
		// no texture.
		return null;
	}

	#endregion
}

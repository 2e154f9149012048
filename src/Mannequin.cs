/*
 * Dresses a mannequin sprite in a random outfit when it enters the scene tree. _Ready reads the
 * region from the parent wrapper and builds a map from slot to (item, color) for that region. Each
 * entry is then sent to the exported layer sprites for its slot, with textures from
 * PlayerDisplayHandler and tints from ItemDisplayHandler. Last, the optional shadow is fitted to
 * this sprite's own texture. Any layer sprite left unassigned in the editor stays null and is
 * skipped by the null-conditional calls.
 */
using Godot;
using System;
using System.Collections.Generic;

public partial class Mannequin : Sprite2D
{
	/// <summary>
	/// One sprite per drawn layer. Tops, gloves and shoes are split into back and front layers, so
	/// a single cosmetic can fill two or three of these sprites.
	/// </summary>
	[Export] private Sprite2D _accessoryOne;
	[Export] private Sprite2D _accessoryTwo;
	[Export] private Sprite2D _backGlove;
	[Export] private Sprite2D _backShoe;
	[Export] private Sprite2D _backSleeve;
	[Export] private Sprite2D _bottom;
	[Export] private Sprite2D _frontGlove;
	[Export] private Sprite2D _frontShoe;
	[Export] private Sprite2D _frontSleeve;
	[Export] private Sprite2D _headwear;
	[Export] private Sprite2D _top;
	[Export] private Sprite2D _weapon;

	/// <summary>
	/// Optional, and resized only once, after the outfit is applied.
	/// </summary>
	[Export] private StaticShadow _shadow;
	

	public override void _Ready()
	{
		// The node must sit directly under a MannequinWrapper, because that parent's
		// RegionIdentifier decides which outfit table is used.
		var mannequinWrapper = GetParent<MannequinWrapper>();
		var regionIdentifier = mannequinWrapper.RegionIdentifier;
		var cosmetics = GetCosmeticsByRegion(regionIdentifier);
		DisplayCosmetics(cosmetics);
		// The shadow is sized from this node's own texture, not from any cosmetic layer drawn over
		// it.
		_shadow?.AdjustToSprite(GetTexture());
	}
	
	/// <summary>
	/// Every region, including values with no case of their own, ends up at the forest table, so
	/// this never returns without an outfit.
	/// </summary>
	private static Dictionary<CosmeticSlotType, (ItemIdentifier, CosmeticColor)> GetCosmeticsByRegion(RegionIdentifier regionIdentifier)
	{
		return regionIdentifier switch
		{
			RegionIdentifier.Forest => GetForestMannequinCosmetics(),
			_ => GetForestMannequinCosmetics()
		};
	}

	private static Dictionary<CosmeticSlotType, (ItemIdentifier, CosmeticColor)> GetForestMannequinCosmetics()
	{
		// Next(0, 10) yields 0 to 9, so the full lily set is chosen on a roll of 0, about 1 time
		// in 10.
		if (Random.Shared.Next(0, 10) == 0)
		{
			// Gloves and AccessoryTwo are not in this set, so those sprites keep whatever texture
			// the scene gave them.
			return new Dictionary<CosmeticSlotType, (ItemIdentifier, CosmeticColor)>
			{
				[CosmeticSlotType.AccessoryOne] = (ItemIdentifier.LilyFlowerAccessory, CosmeticColor.None),
				[CosmeticSlotType.Headwear] = (ItemIdentifier.LilyFlowerHat, CosmeticColor.None),
				[CosmeticSlotType.Top] = (ItemIdentifier.LilyFlowerTop, CosmeticColor.None),
				[CosmeticSlotType.Bottom] = (ItemIdentifier.LilyFlowerBottoms, CosmeticColor.None),
				[CosmeticSlotType.Shoes] = (ItemIdentifier.LilyFlowerBoots, CosmeticColor.None),
				[CosmeticSlotType.Weapon] = (ItemIdentifier.LilyFlowerStaff, CosmeticColor.None)
			};
		}
		else
		{
			// Entries are weighted per (item, color) pair. There are 40 pairs, so BaseballCap,
			// listed in three colors, comes up 3/40 of the time in this branch (about 6.75%
			// overall), while each beanie comes up 1/40.
			var possibleHats = new List<(ItemIdentifier, CosmeticColor)>
			{
				(ItemIdentifier.FlatCap, CosmeticColor.Red),
				(ItemIdentifier.SportsCap, CosmeticColor.Red),
				(ItemIdentifier.StrawHat, CosmeticColor.Red),
				(ItemIdentifier.Beanie, CosmeticColor.Red),
				(ItemIdentifier.BaseballCap, CosmeticColor.Black),
				(ItemIdentifier.BaseballCap, CosmeticColor.Brown),
				(ItemIdentifier.BaseballCap, CosmeticColor.White),
				(ItemIdentifier.BearEars, CosmeticColor.Black),
				(ItemIdentifier.BearEars, CosmeticColor.Brown),
				(ItemIdentifier.BearEars, CosmeticColor.White),
				(ItemIdentifier.BunnyEars, CosmeticColor.Black),
				(ItemIdentifier.BunnyEars, CosmeticColor.Brown),
				(ItemIdentifier.BunnyEars, CosmeticColor.White),
				(ItemIdentifier.CatEars, CosmeticColor.Black),
				(ItemIdentifier.CatEars, CosmeticColor.Brown),
				(ItemIdentifier.CatEars, CosmeticColor.White),
				(ItemIdentifier.DogEars, CosmeticColor.Black),
				(ItemIdentifier.DogEars, CosmeticColor.Brown),
				(ItemIdentifier.DogEars, CosmeticColor.White),
				(ItemIdentifier.CamoHat, CosmeticColor.Brown),
				(ItemIdentifier.CamoHat, CosmeticColor.Beige),
				(ItemIdentifier.CamoHat, CosmeticColor.Green),
				(ItemIdentifier.CowboyHat, CosmeticColor.Brown),
				(ItemIdentifier.CowboyHat, CosmeticColor.Beige),
				(ItemIdentifier.CowboyHat, CosmeticColor.Pink),
				(ItemIdentifier.WitchHat, CosmeticColor.Black),
				(ItemIdentifier.WitchHat, CosmeticColor.Purple),
				(ItemIdentifier.WitchHat, CosmeticColor.White),
				(ItemIdentifier.BabySnailBeanie, CosmeticColor.None),
				(ItemIdentifier.SnailBeanie, CosmeticColor.None),
				(ItemIdentifier.ToadBeanie, CosmeticColor.None),
				(ItemIdentifier.SkunkBeanie, CosmeticColor.None),
				(ItemIdentifier.FoxBeanie, CosmeticColor.None),
				(ItemIdentifier.WhiteFoxBeanie, CosmeticColor.None),
				(ItemIdentifier.DeerBeanie, CosmeticColor.None),
				(ItemIdentifier.BoarBeanie, CosmeticColor.None),
				(ItemIdentifier.BatBeanie, CosmeticColor.None),
				(ItemIdentifier.RatBeanie, CosmeticColor.None),
				(ItemIdentifier.ScorpionBeanie, CosmeticColor.None),
				(ItemIdentifier.OlmBeanie, CosmeticColor.None)
			};

			return new Dictionary<CosmeticSlotType, (ItemIdentifier, CosmeticColor)>
			{
				// The upper bound of Next is exclusive, so the index runs from 0 to Count - 1 and
				// always lands inside the list.
				[CosmeticSlotType.Headwear] = possibleHats[Random.Shared.Next(0, possibleHats.Count)],
			};
		}
	}

	/// <summary>
	/// Each slot writes to its own sprites, so the iteration order of the dictionary does not
	/// change the result.
	/// </summary>
	private void DisplayCosmetics(Dictionary<CosmeticSlotType, (ItemIdentifier, CosmeticColor)> cosmetics)
	{
		foreach (var cosmetic in cosmetics)
		{
			DisplayCosmetic(cosmetic.Key, cosmetic.Value);
		}
	}

	/// <summary>
	/// The second tuple element is passed to the texture lookups for accessories, headwear, tops
	/// and weapons. The whole tuple feeds the tint for the slots that set one.
	/// </summary>
	private void DisplayCosmetic(CosmeticSlotType cosmeticSlotType, (ItemIdentifier item, CosmeticColor secondaryColor) data)
	{
		switch (cosmeticSlotType)
		{
			case CosmeticSlotType.AccessoryOne:
				// Accessory and weapon slots only swap textures and set no self-modulate, so their
				// tint stays as it was in the scene.
				_accessoryOne?.SetTexture(PlayerDisplayHandler.GetAccessoryTexture(data.item, data.secondaryColor));
				break;
			case CosmeticSlotType.AccessoryTwo:

				_accessoryTwo?.SetTexture(PlayerDisplayHandler.GetAccessoryTexture(data.item, data.secondaryColor));
				break;
			case CosmeticSlotType.Headwear:
				_headwear?.SetTexture(PlayerDisplayHandler.GetHeadwearTexture(data.item, data.secondaryColor));
				_headwear?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(data));
				break;
			case CosmeticSlotType.Top:

				// One top item fills three layers, back sleeve, torso and front sleeve, and each
				// layer gets the same display color.
				_backSleeve?.SetTexture(PlayerDisplayHandler.GetTopTexture(data.item, PlayerDisplayHandler.WearableTopPart.BackSleeve, data.secondaryColor));
				_backSleeve?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(data));

				_top?.SetTexture(PlayerDisplayHandler.GetTopTexture(data.item, PlayerDisplayHandler.WearableTopPart.Torso, data.secondaryColor));
				_top?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(data));

				_frontSleeve?.SetTexture(PlayerDisplayHandler.GetTopTexture(data.item, PlayerDisplayHandler.WearableTopPart.FrontSleeve, data.secondaryColor));
				_frontSleeve?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(data));
				break;
			case CosmeticSlotType.Gloves:
				// Gloves, bottoms and shoes look up their texture with CosmeticColor.None instead
				// of the stored color, while the tint is still taken from the full data tuple.
				_backGlove?.SetTexture(PlayerDisplayHandler.GetGloveTexture(data.item, PlayerDisplayHandler.WearableGlovePart.BackGlove, CosmeticColor.None));
				_backGlove?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(data));
				
				_frontGlove?.SetTexture(PlayerDisplayHandler.GetGloveTexture(data.item, PlayerDisplayHandler.WearableGlovePart.FrontGlove, CosmeticColor.None));
				_frontGlove?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(data));
				break;
			case CosmeticSlotType.Bottom:
				_bottom?.SetTexture(PlayerDisplayHandler.GetBottomTexture(data.item, PlayerDisplayHandler.WearableBottomPart.Bottom, CosmeticColor.None));
				_bottom?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(data));
				break;
			case CosmeticSlotType.Shoes:
				_backShoe?.SetTexture(PlayerDisplayHandler.GetShoeTexture(data.item, PlayerDisplayHandler.WearableShoePart.BackShoe, CosmeticColor.None));
				_backShoe?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(data));
				
				_frontShoe?.SetTexture(PlayerDisplayHandler.GetShoeTexture(data.item, PlayerDisplayHandler.WearableShoePart.FrontShoe, CosmeticColor.None));
				_frontShoe?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(data));
				break;
			case CosmeticSlotType.Weapon:
				_weapon?.SetTexture(PlayerDisplayHandler.GetWeaponTexture(data.item, data.secondaryColor));
				break;
		}
	}
}

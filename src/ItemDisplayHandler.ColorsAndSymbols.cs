/*
 * Maps items, slots and buffs to what the UI shows: a tint colour for a cosmetic item and its
 * chosen colour, a furniture texture loaded from a fixed resource path, a placeholder symbol for
 * an empty equipment or cosmetic slot, and a text label for a stat change. Each method is a
 * standalone lookup and none changes any state. The two slot-symbol methods read textures held in
 * static fields of this partial class, so they return null for a slot whose field has not been
 * assigned yet. Inputs that no case matches fall back to white for the colour and to null for the
 * textures.
 */
using System;
using System.Text;
using Godot;

public static partial class ItemDisplayHandler {
    /// <summary>
    /// Returns the tint for an item from its (item, colour) pair. The item is checked first: every
    /// identifier in the list below gets plain white whatever colour was chosen, and only the other
    /// items use the colour. For example, (BaseballCap, Red) gives Colors.White, while Red paired
    /// with an item not in the list gives PlayerDisplayHandler.CosmeticRed.
    /// </summary>
    public static Color GetItemDisplayColor((ItemIdentifier, CosmeticColor) cosmeticData) {
        // The item test must come before the colour test, because the listed items ignore the
        // colour entirely. Adding an identifier to this list makes its colour choice have no
        // effect on the returned tint.
        switch (cosmeticData.Item1) {
            case ItemIdentifier.CandleHeadwear:
            case ItemIdentifier.MushroomHeadwear:
            case ItemIdentifier.SproutHeadwear:
            case ItemIdentifier.Brush:
            case ItemIdentifier.DotEarrings:
            case ItemIdentifier.FeatherAccessory:
            case ItemIdentifier.HeartEarrings:
            case ItemIdentifier.HelixPiercing:
            case ItemIdentifier.HoopEarrings:
            case ItemIdentifier.LeafAccessory:
            case ItemIdentifier.MoonEarrings:
            case ItemIdentifier.EyePatch:
            case ItemIdentifier.RoundGlasses:
            case ItemIdentifier.RoundSunglasses:
            case ItemIdentifier.SquareGlasses:
            case ItemIdentifier.SquareSunglasses:
            case ItemIdentifier.EyebrowPiercing:
            case ItemIdentifier.SeptumPiercing:
            case ItemIdentifier.PlainMask:
            case ItemIdentifier.CatMask:
            case ItemIdentifier.TeethMask:
            case ItemIdentifier.LilyFlowerHat:
            case ItemIdentifier.LilyFlowerTop:
            case ItemIdentifier.LilyFlowerBottoms:
            case ItemIdentifier.LilyFlowerBoots:
            case ItemIdentifier.LilyFlowerAccessory:
            case ItemIdentifier.LilyFlowerStaff:
            case ItemIdentifier.BaseballCap:
            case ItemIdentifier.BearEars:
            case ItemIdentifier.BunnyEars:
            case ItemIdentifier.CatEars:
            case ItemIdentifier.DogEars:
            case ItemIdentifier.CamoHat:
            case ItemIdentifier.CowboyHat:
            case ItemIdentifier.WitchHat:
            case ItemIdentifier.MushroomHat:
            case ItemIdentifier.MushroomTop:
            case ItemIdentifier.MushroomBottoms:
            case ItemIdentifier.MushroomShoes:
            case ItemIdentifier.MushroomAccessory:
            case ItemIdentifier.MushroomStaff:
            case ItemIdentifier.CyberBikerHelmet:
            case ItemIdentifier.CyberBikerTop:
            case ItemIdentifier.CyberBikerBottoms:
            case ItemIdentifier.CyberBikerBoots:
            case ItemIdentifier.CyberBikerGloves:
            case ItemIdentifier.CyberBikerStaff:
            case ItemIdentifier.CatMaidHat:
            case ItemIdentifier.CatMaidTop:
            case ItemIdentifier.CatMaidBottoms:
            case ItemIdentifier.CatMaidShoes:
            case ItemIdentifier.CatMaidGloves:
            case ItemIdentifier.CatMaidStaff:
            case ItemIdentifier.SlimeHeadwear:
            case ItemIdentifier.SlimeTop:
            case ItemIdentifier.SlimeBottoms:
            case ItemIdentifier.SlimeShoes:
            case ItemIdentifier.SlimeGloves:
            case ItemIdentifier.SlimeFace:
            case ItemIdentifier.SlimeStaff:
                // This is the built-in Godot white, not PlayerDisplayHandler.CosmeticWhite. The
                // two can differ if the palette's white is not pure white.
                return Colors.White;
            default:
                // Each of the twelve named colours maps to its own palette entry in
                // PlayerDisplayHandler. No two colours share an entry.
                switch (cosmeticData.Item2) {
                    case CosmeticColor.Red:
                        return PlayerDisplayHandler.CosmeticRed;
                    case CosmeticColor.Pink:
                        return PlayerDisplayHandler.CosmeticPink;
                    case CosmeticColor.Orange:
                        return PlayerDisplayHandler.CosmeticOrange;
                    case CosmeticColor.Yellow:
                        return PlayerDisplayHandler.CosmeticYellow;
                    case CosmeticColor.Green:
                        return PlayerDisplayHandler.CosmeticGreen;
                    case CosmeticColor.Turquoise:
                        return PlayerDisplayHandler.CosmeticTurquoise;
                    case CosmeticColor.Blue:
                        return PlayerDisplayHandler.CosmeticBlue;
                    case CosmeticColor.Purple:
                        return PlayerDisplayHandler.CosmeticPurple;
                    case CosmeticColor.White:
                        return PlayerDisplayHandler.CosmeticWhite;
                    case CosmeticColor.Black:
                        return PlayerDisplayHandler.CosmeticBlack;
                    case CosmeticColor.Beige:
                        return PlayerDisplayHandler.CosmeticBeige;
                    case CosmeticColor.Brown:
                        return PlayerDisplayHandler.CosmeticBrown;
                }
                // This is reached when the colour matches none of the twelve cases, for instance
                // an integer cast to CosmeticColor outside the named values. The break then leads
                // to the white fallback below.
                break;
        }
        // This is the shared fallback for an unmatched colour. It returns the same value the
        // listed items get.
        return Colors.White;
    }

    public static Texture2D GetFurnitureTexture(ItemIdentifier itemIdentifier) {
        switch (itemIdentifier) {
            // The barrels come in light and dark variants, and each has an upright and a lying
            // version. For example, LightBarrelVertical gives barrel_light_vertical.png and
            // DarkBarrelHorizontal gives barrel_dark_horizontal.png.
            case ItemIdentifier.LightBarrelVertical:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/barrel_light_vertical.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.DarkBarrelVertical:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/barrel_dark_vertical.png", cacheMode: ResourceLoader.CacheMode.Reuse);

            // These rustic wood pieces all share the rustic_wood_ prefix in their file names. The
            // item name carries the rest, as with RusticWoodRoundTable giving
            // rustic_wood_round_table.png.
            case ItemIdentifier.RusticWoodBench:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_bench.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.RusticWoodChair:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_chair.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.RusticWoodStool:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_stool.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.RusticWoodRoundTable:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_round_table.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.RusticWoodBigTable:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_big_table.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.RusticWoodCloset:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_closet.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.RusticWoodClock:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_clock.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.RusticWoodLamp:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_lamp.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.RusticWoodChandelier:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_chandelier.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.RusticWoodChest:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_chest.png", cacheMode: ResourceLoader.CacheMode.Reuse);

            // For the numbered variants, the word in the identifier becomes a digit suffix in the
            // file name. WhiteCandleTwo gives candle_white_2.png and BasketThree gives
            // basket_3.png.
            case ItemIdentifier.WhiteCandleOne:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/candle_white_1.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.WhiteCandleTwo:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/candle_white_2.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.Backpack:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/backpack.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.LightBarrelHorizontal:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/barrel_light_horizontal.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.DarkBarrelHorizontal:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/barrel_dark_horizontal.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.BasketOne:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/basket_1.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.BasketTwo:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/basket_2.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.BasketThree:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/basket_3.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.LightCrate:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/crate_light.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.DarkCrate:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/crate_dark.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.EmptyCart:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/empty_cart.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.Flaggon:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/flaggon.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.Tankard:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/tankard.png", cacheMode: ResourceLoader.CacheMode.Reuse);

            // The leather book variants follow the same pattern, with LeatherBookOne loading
            // leather_book_1.png. The leatherbound and leather furniture use two different
            // prefixes, leatherbound_ and leather_.
            case ItemIdentifier.LeatherBookOne:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_book_1.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.LeatherBookTwo:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_book_2.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.LeatherBookThree:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_book_3.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.LeatherboundChest:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/leatherbound_chest.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.LeatherboundArmoire:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/leatherbound_armoire.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.LeatherboundTable:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/leatherbound_table.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.LeatherChair:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_chair.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.LeatherCouch:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_couch.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.LeatherTableLamp:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_table_lamp.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.LeatherStandingLamp:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_standing_lamp.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.LeatherStool:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_stool.png", cacheMode: ResourceLoader.CacheMode.Reuse);

            // Every cashmere piece maps to a cashmere_ file. CashmereCurtain and
            // CashmereDoubleCurtains are separate items, each with its own image.
            case ItemIdentifier.CashmereArmchair:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_armchair.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.CashmereCurtain:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_curtain.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.CashmereDoubleCurtains:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_double_curtains.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.CashmereLamp:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_lamp.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.CashmerePillow:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_pillow.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.CashmereRug:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_rug.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.CashmereSofa:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_sofa.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.CashmereStool:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_stool.png", cacheMode: ResourceLoader.CacheMode.Reuse);

            // For trophies, the file name puts trophy_ in front of the animal name, the reverse of
            // the identifier order. BabySnailTrophy gives trophy_baby_snail.png and WhiteFoxTrophy
            // gives trophy_white_fox.png.
            case ItemIdentifier.BabySnailTrophy:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_baby_snail.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.SnailTrophy:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_snail.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.ToadTrophy:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_toad.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.SkunkTrophy:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_skunk.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.FoxTrophy:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_fox.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.WhiteFoxTrophy:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_white_fox.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.BabyDeerTrophy:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_baby_deer.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.DeerTrophy:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_deer.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.BoarTrophy:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_boar.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.BatTrophy:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_bat.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.RatTrophy:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_rat.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.ScorpionTrophy:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_scorpion.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case ItemIdentifier.OlmTrophy:
                return ResourceLoader.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_olm.png", cacheMode: ResourceLoader.CacheMode.Reuse);
        }
        // Callers must allow for null here, since any item with no case in this switch ends up at
        // this line.
        return null;
    }

    /// <summary>
    /// Picks the placeholder image shown in an empty equipment slot. Six slot types, from Headwear
    /// through Weapon, read the same static fields that the cosmetic-slot lookup below uses, so
    /// changing one of those fields changes both kinds of slot. Amulet and Ring have symbols only
    /// here. Any other value gives null.
    /// </summary>
    public static Texture2D GetEmptyEquipmentSlotSymbol(EquipmentSlotType equipmentSlotType) {
        return equipmentSlotType switch {
            EquipmentSlotType.Headwear => _headwearSymbol,
            EquipmentSlotType.Amulet => _amuletSymbol,
            EquipmentSlotType.Top => _topSymbol,
            EquipmentSlotType.Bottom => _bottomSymbol,
            EquipmentSlotType.Gloves => _glovesSymbol,
            EquipmentSlotType.Ring => _ringSymbol,
            EquipmentSlotType.Shoes => _shoesSymbol,
            EquipmentSlotType.Weapon => _weaponSymbol,
            _ => null,
        };
    }

    /// <summary>
    /// Picks the placeholder image shown in an empty cosmetic slot. AccessoryOne and AccessoryTwo
    /// both return _accessorySymbol, so the two accessory slots look the same when empty. NameStyle
    /// and Particles have symbols used only by this method. Any unlisted value gives null.
    /// </summary>
    public static Texture2D GetEmptyCosmeticSlotSymbol(CosmeticSlotType cosmeticSlotType) {
        return cosmeticSlotType switch {
            CosmeticSlotType.Headwear => _headwearSymbol,
            CosmeticSlotType.AccessoryOne => _accessorySymbol,
            CosmeticSlotType.AccessoryTwo => _accessorySymbol,
            CosmeticSlotType.Top => _topSymbol,
            CosmeticSlotType.Bottom => _bottomSymbol,
            CosmeticSlotType.Gloves => _glovesSymbol,
            CosmeticSlotType.Shoes => _shoesSymbol,
            CosmeticSlotType.Weapon => _weaponSymbol,
            CosmeticSlotType.NameStyle => _nameStyleSymbol,
            CosmeticSlotType.Particles => _particlesSymbol,
            _ => null,
        };
    }

    /// <summary>
    /// Builds a label in the form "&lt;signed value&gt;[ ~ &lt;second value&gt;] &lt;stat
    /// label&gt;", where the optional second value turns the text into a range. Both numbers are
    /// rounded to two decimals first. For example, value 1.456 with secondValue 2.0 gives "+1.46 ~
    /// 2" followed by a space and the text from StatDisplayHandler.GetStatModifierLabel. Without a
    /// second value, -3 gives "-3" and then the label.
    /// </summary>
    public static string GetBuffEffectLabel(StatModifier effect, double value, double? secondValue = null) {
        // Math.Round with two digits uses midpoint-to-even rounding by default, so an exact
        // midpoint such as 0.125 becomes 0.12 and not 0.13. Values are compared and printed only
        // after rounding, so 0.004 rounds to 0 and gets no plus sign.
        double roundedValue = Math.Round(value, 2);
        // The second value is rounded only when present. A null second value stays null, and the
        // range part is then left out.
        double? roundedSecondValue = secondValue.HasValue ? Math.Round(secondValue.Value, 2) : null;

        var sb = new StringBuilder();
        // Only a positive rounded value gets an explicit '+'. A negative value already prints its
        // own '-', and zero prints as a bare "0". The interpolation formats with the current
        // culture, so the decimal separator can be a comma on some systems.
        sb.Append(roundedValue > 0 ? $"+{roundedValue}" : $"{roundedValue}");
        // The upper end of the range never gets a '+', even when positive. With a first value of 2
        // and a second of 5, the label reads "+2 ~ 5".
        if (roundedSecondValue.HasValue) sb.Append($" ~ {roundedSecondValue.Value}");
        // The stat's name is appended last, after one space. Its wording comes entirely from
        // StatDisplayHandler for the given modifier.
        sb.Append($" {StatDisplayHandler.GetStatModifierLabel(effect)}");

        return sb.ToString();
    }
}

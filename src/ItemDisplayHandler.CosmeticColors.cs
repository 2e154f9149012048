/*
 * Maps an item and a cosmetic color choice to the Godot Color used to preview that pairing, and
 * maps a color choice to its on-screen label. GetCosmeticColorPreview first checks a table for the
 * given item. If the item has no table, or its table has no case for the requested color, control
 * falls to a shared table that mostly returns PlayerDisplayHandler's cosmetic palette. Anything
 * the shared table doesn't list comes back as white. The symbol textures are loaded into static
 * fields when the class's statics are initialized, and nothing here changes afterwards, so both
 * methods are pure lookups.
 */
using Godot;

public static partial class ItemDisplayHandler 
{
    /// <summary>
    /// Each symbol texture is loaded once, during static initialization of ItemDisplayHandler.
    /// CacheMode.Reuse hands back a texture that is already in Godot's resource cache instead of
    /// loading it a second time.
    /// </summary>
    private static readonly Texture2D _headwearSymbol = ResourceLoader.Load<Texture2D>("res://assets/user_interface/equipment_panel/headwear_symbol.png", cacheMode: ResourceLoader.CacheMode.Reuse);
    private static readonly Texture2D _amuletSymbol = ResourceLoader.Load<Texture2D>("res://assets/user_interface/equipment_panel/amulet_symbol.png", cacheMode: ResourceLoader.CacheMode.Reuse);
    private static readonly Texture2D _accessorySymbol = ResourceLoader.Load<Texture2D>("res://assets/user_interface/equipment_panel/accessory_symbol.png", cacheMode: ResourceLoader.CacheMode.Reuse);
    private static readonly Texture2D _topSymbol = ResourceLoader.Load<Texture2D>("res://assets/user_interface/equipment_panel/top_symbol.png", cacheMode: ResourceLoader.CacheMode.Reuse);
    private static readonly Texture2D _bottomSymbol = ResourceLoader.Load<Texture2D>("res://assets/user_interface/equipment_panel/bottom_symbol.png", cacheMode: ResourceLoader.CacheMode.Reuse);
    private static readonly Texture2D _glovesSymbol = ResourceLoader.Load<Texture2D>("res://assets/user_interface/equipment_panel/gloves_symbol.png", cacheMode: ResourceLoader.CacheMode.Reuse);
    private static readonly Texture2D _ringSymbol = ResourceLoader.Load<Texture2D>("res://assets/user_interface/equipment_panel/ring_symbol.png", cacheMode: ResourceLoader.CacheMode.Reuse);
    private static readonly Texture2D _shoesSymbol = ResourceLoader.Load<Texture2D>("res://assets/user_interface/equipment_panel/shoes_symbol.png", cacheMode: ResourceLoader.CacheMode.Reuse);
    private static readonly Texture2D _weaponSymbol = ResourceLoader.Load<Texture2D>("res://assets/user_interface/equipment_panel/weapon_symbol.png", cacheMode: ResourceLoader.CacheMode.Reuse);
    /// <summary>
    /// This texture and the next come from the cosmetics panel folder rather than the equipment
    /// panel one, and are loaded the same way.
    /// </summary>
    private static readonly Texture2D _nameStyleSymbol = ResourceLoader.Load<Texture2D>("res://assets/user_interface/cosmetics_panel/name_style_symbol.png", cacheMode: ResourceLoader.CacheMode.Reuse);
    private static readonly Texture2D _particlesSymbol = ResourceLoader.Load<Texture2D>("res://assets/user_interface/cosmetics_panel/particles_symbol.png", cacheMode: ResourceLoader.CacheMode.Reuse);

    /// <summary>
    /// Returns the swatch color for one item and one color choice, in two stages: the item's own
    /// table, then the shared table below. For example, CamoHat with Purple finds no Purple case in
    /// CamoHat's table, breaks out, and the shared table returns
    /// PlayerDisplayHandler.CosmeticPurple. A color that neither stage lists, such as Silver for a
    /// BaseballCap, reaches the default and returns Colors.White. Every path ends in a return, so
    /// the method always yields a Color.
    /// </summary>
    public static Color GetCosmeticColorPreview(ItemIdentifier itemIdentifier, CosmeticColor cosmeticColor)
    {
        // Each item case in this switch overrides at least one color with its own literal. Item
        // identifiers with no case here skip straight to the shared switch.
        switch (itemIdentifier)
        {
            // CandleHeadwear overrides Pink, Blue and White and returns the shared palette values
            // for the other nine base colors.
            case ItemIdentifier.CandleHeadwear:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Red:
                        return PlayerDisplayHandler.CosmeticRed;
                    case CosmeticColor.Pink:
                        // new Color(uint) reads its argument as a packed 32-bit RGBA value, with
                        // red in the highest byte and alpha in the lowest. Each literal in these
                        // tables is therefore a complete color, including its opacity.
                        return new Color(4221157631);
                    case CosmeticColor.Orange:
                        return PlayerDisplayHandler.CosmeticOrange;
                    case CosmeticColor.Yellow:
                        return PlayerDisplayHandler.CosmeticYellow;
                    case CosmeticColor.Green:
                        return PlayerDisplayHandler.CosmeticGreen;
                    case CosmeticColor.Turquoise:
                        return PlayerDisplayHandler.CosmeticTurquoise;
                    case CosmeticColor.Blue:
                        return new Color(1943590143);
                    case CosmeticColor.Purple:
                        return PlayerDisplayHandler.CosmeticPurple;
                    case CosmeticColor.White:
                        return new Color(4193246975);
                    case CosmeticColor.Black:
                        return PlayerDisplayHandler.CosmeticBlack;
                    case CosmeticColor.Beige:
                        return PlayerDisplayHandler.CosmeticBeige;
                    case CosmeticColor.Brown:
                        return PlayerDisplayHandler.CosmeticBrown;
                }
                // This break is reached only when the requested color has no case in this item's
                // table. It leaves the outer switch, and the shared table supplies the color. For
                // example, CandleHeadwear with Gold ends at the shared default and gets white.
                break;
            // MushroomHeadwear overrides Red, Purple and Brown. Its table has a case for all
            // twelve base colors, so it breaks only for the extra colors such as Gold or Silver.
            case ItemIdentifier.MushroomHeadwear:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Red:
                        return new Color(3629524479);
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
                        return new Color(3578051583);
                    case CosmeticColor.White:
                        return PlayerDisplayHandler.CosmeticWhite;
                    case CosmeticColor.Black:
                        return PlayerDisplayHandler.CosmeticBlack;
                    case CosmeticColor.Beige:
                        return PlayerDisplayHandler.CosmeticBeige;
                    case CosmeticColor.Brown:
                        return new Color(3514503167);
                }
                break;
            // Two identifiers share one table through stacked case labels, so any edit here
            // changes both items. This is the only table with LightGreen and DarkGreen cases, and
            // the shared table has neither. Those two choices therefore return white for every
            // other item.
            case ItemIdentifier.SproutHeadwear:
            case ItemIdentifier.LeafAccessory:
                switch (cosmeticColor)
                {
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
                        // Blue is the only base color this table overrides; the two greens above
                        // are the other literals.
                        return new Color(462461951);
                    case CosmeticColor.Purple:
                        return PlayerDisplayHandler.CosmeticPurple;
                    case CosmeticColor.White:
                        return PlayerDisplayHandler.CosmeticWhite;
                    case CosmeticColor.Black:
                        return PlayerDisplayHandler.CosmeticBlack;
                    case CosmeticColor.LightGreen:
                        return new Color(2949582079);
                    case CosmeticColor.DarkGreen:
                        return new Color(815336959);
                    case CosmeticColor.Beige:
                        return PlayerDisplayHandler.CosmeticBeige;
                    case CosmeticColor.Brown:
                        return PlayerDisplayHandler.CosmeticBrown;
                }
                break;
            // Brush overrides Purple and Brown. Its other ten base colors return the same palette
            // values the shared table would give.
            case ItemIdentifier.Brush:
                switch (cosmeticColor)
                {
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
                        return new Color(1715831807);
                    case CosmeticColor.White:
                        return PlayerDisplayHandler.CosmeticWhite;
                    case CosmeticColor.Black:
                        return PlayerDisplayHandler.CosmeticBlack;
                    case CosmeticColor.Beige:
                        return PlayerDisplayHandler.CosmeticBeige;
                    case CosmeticColor.Brown:
                        return new Color(3145080319);
                    // Only Brush and the earring and glasses group have a Gold case, and each uses
                    // its own literal. Other items asking for Gold fall through to the white
                    // default.
                    case CosmeticColor.Gold:
                        return new Color(3971824127);
                }
                break;
            // FeatherAccessory and EyePatch use the same packed literal for Red. Each copy is
            // written out separately, so changing one does not change the other.
            case ItemIdentifier.FeatherAccessory:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Red:
                        return new Color(3375959039);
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
                        return new Color(76068351);
                    case CosmeticColor.Purple:
                        return PlayerDisplayHandler.CosmeticPurple;
                    case CosmeticColor.White:
                        return PlayerDisplayHandler.CosmeticWhite;
                    case CosmeticColor.Black:
                        return PlayerDisplayHandler.CosmeticBlack;
                    case CosmeticColor.Beige:
                        return PlayerDisplayHandler.CosmeticBeige;
                    case CosmeticColor.Brown:
                        return new Color(2741440767);
                }
                break;
            // EyePatch's Black literal is the same value as the one in the ear and cap group
            // further down, and it is likewise an independent copy.
            case ItemIdentifier.EyePatch:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Red:
                        return new Color(3375959039);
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
                        return new Color(4191205119);
                    case CosmeticColor.Black:
                        return new Color(1531998463);
                    case CosmeticColor.Beige:
                        return PlayerDisplayHandler.CosmeticBeige;
                    case CosmeticColor.Brown:
                        return PlayerDisplayHandler.CosmeticBrown;
                }
                break;
            // Eleven identifiers for earrings, piercings and glasses share this table. It has no
            // Beige or Brown case, so those requests break out and get the shared palette values.
            // Silver has a case only in this table, so Silver for any item outside this group
            // returns white.
            case ItemIdentifier.DotEarrings:
            case ItemIdentifier.HeartEarrings:
            case ItemIdentifier.HelixPiercing:
            case ItemIdentifier.HoopEarrings:
            case ItemIdentifier.MoonEarrings:
            case ItemIdentifier.RoundGlasses:
            case ItemIdentifier.RoundSunglasses:
            case ItemIdentifier.SquareGlasses:
            case ItemIdentifier.SquareSunglasses:
            case ItemIdentifier.EyebrowPiercing:
            case ItemIdentifier.SeptumPiercing:
                switch (cosmeticColor)
                {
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
                        // Black is the only base color this group overrides; every other base
                        // color listed here returns the palette value.
                        return new Color(1143246335);
                    case CosmeticColor.Silver:
                        return new Color(4294049791);
                    case CosmeticColor.Gold:
                        return new Color(4292237823);
                }
                break;
            // Five headwear identifiers share this table. They override White, Black and Brown and
            // take the shared palette for the other base colors.
            case ItemIdentifier.BaseballCap:
            case ItemIdentifier.BearEars:
            case ItemIdentifier.BunnyEars:
            case ItemIdentifier.CatEars:
            case ItemIdentifier.DogEars:
                switch (cosmeticColor)
                {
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
                        return new Color(4294507263);
                    case CosmeticColor.Black:
                        return new Color(1531998463);
                    case CosmeticColor.Beige:
                        return PlayerDisplayHandler.CosmeticBeige;
                    case CosmeticColor.Brown:
                        return new Color(1782327807);
                }
                break;
            // CamoHat has no Purple, White, Black, Beige or Brown case, so those fall to the
            // shared table. LightBrown and DarkBrown have cases only for CamoHat and CowboyHat,
            // and the shared table has neither, so other items asking for them get white.
            case ItemIdentifier.CamoHat:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Red:
                        return PlayerDisplayHandler.CosmeticRed;
                    case CosmeticColor.Pink:
                        return PlayerDisplayHandler.CosmeticPink;
                    case CosmeticColor.Orange:
                        return PlayerDisplayHandler.CosmeticOrange;
                    case CosmeticColor.Yellow:
                        return PlayerDisplayHandler.CosmeticYellow;
                    case CosmeticColor.Green:
                        return new Color(2864342783);
                    case CosmeticColor.Turquoise:
                        return PlayerDisplayHandler.CosmeticTurquoise;
                    case CosmeticColor.Blue:
                        return PlayerDisplayHandler.CosmeticBlue;
                    case CosmeticColor.LightBrown:
                        return new Color(3904199935);
                    case CosmeticColor.DarkBrown:
                        return new Color(3836046079);
                }
                break;
            // WitchHat has no Beige or Brown case, so those two come from the shared table.
            case ItemIdentifier.WitchHat:
                switch (cosmeticColor)
                {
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
                        return new Color(2858140159);
                    case CosmeticColor.White:
                        // WitchHat's White returns Godot's built-in Colors.White here. The shared
                        // table would have returned PlayerDisplayHandler.CosmeticWhite instead.
                        return Colors.White;
                    case CosmeticColor.Black:
                        return new Color(1700764671);
                }
                break;
            // CowboyHat has cases for only seven colors. Turquoise, Blue, Purple, White, Black,
            // Beige and Brown fall through to the shared table.
            case ItemIdentifier.CowboyHat:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Red:
                        return PlayerDisplayHandler.CosmeticRed;
                    case CosmeticColor.Pink:
                        return new Color(4290759679);
                    case CosmeticColor.Orange:
                        return PlayerDisplayHandler.CosmeticOrange;
                    case CosmeticColor.Yellow:
                        return PlayerDisplayHandler.CosmeticYellow;
                    case CosmeticColor.Green:
                        return PlayerDisplayHandler.CosmeticGreen;
                    case CosmeticColor.LightBrown:
                        return new Color(3887681023);
                    case CosmeticColor.DarkBrown:
                        return new Color(2623286271);
                }
                break;
        }
        // The shared table is reached by items with no case above and by item tables that break.
        // It maps the twelve base colors to PlayerDisplayHandler's palette. Silver, Gold,
        // LightGreen, DarkGreen, LightBrown and DarkBrown all reach the default.
        switch (cosmeticColor)
        {
            case CosmeticColor.White:
                return PlayerDisplayHandler.CosmeticWhite;
            case CosmeticColor.Black:
                return PlayerDisplayHandler.CosmeticBlack;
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
            case CosmeticColor.Beige:
                return PlayerDisplayHandler.CosmeticBeige;
            case CosmeticColor.Brown:
                return PlayerDisplayHandler.CosmeticBrown;
            // The default also catches an out-of-range integer cast to CosmeticColor, so such a
            // value previews as white.
            default:
                return Colors.White; // Default fallback
        }
    }

    /// <summary>
    /// Turns a color choice into the name shown to the user. Two-word colors get a space, for
    /// example LightGreen becomes "Light Green", so the label is not simply the enum member's name.
    /// Any value without a case, including one cast from an unlisted integer, yields an empty
    /// string rather than null. Callers can therefore display or concatenate the result without a
    /// null check.
    /// </summary>
    private static string GetCosmeticColorLabel(CosmeticColor cosmeticColor)
    {
        switch (cosmeticColor)
        {
            case CosmeticColor.Red:
                return "Red";
            case CosmeticColor.Pink:
                return "Pink";
            case CosmeticColor.Orange:
                return "Orange";
            case CosmeticColor.Yellow:
                return "Yellow";
            case CosmeticColor.Green:
                return "Green";
            case CosmeticColor.Turquoise:
                return "Turquoise";
            case CosmeticColor.Blue:
                return "Blue";
            case CosmeticColor.Purple:
                return "Purple";
            case CosmeticColor.White:
                return "White";
            case CosmeticColor.Black:
                return "Black";
            case CosmeticColor.Beige:
                return "Beige";
            case CosmeticColor.Brown:
                return "Brown";
            case CosmeticColor.Silver:
                return "Silver";
            case CosmeticColor.Gold:
                return "Gold";
            case CosmeticColor.LightGreen:
                return "Light Green";
            case CosmeticColor.DarkGreen:
                return "Dark Green";
            case CosmeticColor.LightBrown:
                return "Light Brown";
            case CosmeticColor.DarkBrown:
                return "Dark Brown";
            default:
                return string.Empty;
        }
    }
}

using Godot;

public static partial class ItemDisplayHandler
{
    /// <summary>
    /// Returns null rather than throwing in two cases: the identifier has no label in either
    /// switch, or a colour-keyed item gets a colour it has no file for. Every caller must therefore
    /// cope with a null texture. The colour defaults to None, which works only for items whose case
    /// ignores colour. For example, GetItemIcon(ItemIdentifier.Sap) loads sap.png, but
    /// GetItemIcon(ItemIdentifier.CatEars) with the default None matches none of Black, Brown or
    /// White and ends in null. Each hit calls GD.Load again, because nothing is cached in this
    /// class; Godot's resource loader keeps loaded paths in its own cache.
    /// </summary>
    public static Texture2D GetItemIcon(ItemIdentifier itemIdentifier, CosmeticColor cosmeticColor = CosmeticColor.None)
    {
        // First lookup. Each identifier here either returns at once, or, for colour-keyed
        // cosmetics, tries an inner switch on the colour. When the inner switch finds no match,
        // the break leaves only this outer switch, and control goes on to the second lookup below
        // instead of returning. The #region and #endregion markers only fold code in the editor
        // and have no effect on which case matches, so the region names need not agree with the
        // asset folders.
        switch (itemIdentifier)
        {
            #region Weapons and Equipment
            #region Cosmetics
            #region Headwear
            // Colour-keyed headwear starts here. Each colour-keyed item in this switch except the
            // name paintbrush offers exactly three colours, and the set differs from item to item,
            // so one CosmeticColor can be valid for one item and not another. Pink, Blue and White
            // work for CandleHeadwear, but CandleHeadwear with Brown matches nothing and ends in
            // null.
            case ItemIdentifier.CandleHeadwear:
                // The inner switch looks only at the colour. Every label returns directly, so the
                // order of the colour cases does not matter, and adding a colour means adding one
                // more label with its exact file path.
                switch (cosmeticColor)
                {
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/candle_headwear_pink.png");
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/candle_headwear_blue.png");
                    case CosmeticColor.White:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/candle_headwear_white.png");
                }
                // Reached when the colour is none of the three above, None included. The break
                // exits the outer first switch, not the method. Control then reaches the second
                // switch, which has no label for CandleHeadwear, and the method ends at the final
                // return null.
                break;
            // MushroomHeadwear is a different identifier from MushroomHat further down, with its
            // own files: mushroom_headwear_red.png here against mushroom_hat_red_icon.png there.
            // The two share the Brown, Red, Purple palette but not their textures, so changing one
            // does not change the other.
            case ItemIdentifier.MushroomHeadwear:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Brown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/mushroom_headwear_brown.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/mushroom_headwear_red.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/mushroom_headwear_purple.png");
                }
                break;
            // Sprout headwear uses Blue and the two green shades. Plain Green is not one of its
            // labels, so CosmeticColor.Green for this item breaks out and ends in null, while
            // LightGreen loads sprout_headwear_light_green.png.
            case ItemIdentifier.SproutHeadwear:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/sprout_headwear_blue.png");
                    case CosmeticColor.LightGreen:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/sprout_headwear_light_green.png");
                    case CosmeticColor.DarkGreen:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/sprout_headwear_dark_green.png");
                }
                break;
            #endregion
            #region Ear Accessories
            // Colour-keyed ear accessories start here; each one loads from the shared
            // cosmetics/ear_accessories folder. Brush is the only one with a Brown, Purple, Gold
            // palette. The earring and piercing items below use the metal set Black, Silver, Gold
            // instead, so Brush with Silver ends in null.
            case ItemIdentifier.Brush:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Brown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/brush_brown.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/brush_purple.png");
                    case CosmeticColor.Gold:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/brush_gold.png");
                }
                break;
            // The identifier is plural, but the files use the singular prefix dot_earring_. A new
            // colour file has to follow the file naming, not the enum name, or GD.Load will not
            // resolve the path. For example, Gold loads dot_earring_gold.png.
            case ItemIdentifier.DotEarrings:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/dot_earring_black.png");
                    case CosmeticColor.Silver:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/dot_earring_silver.png");
                    case CosmeticColor.Gold:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/dot_earring_gold.png");
                }
                break;
            // FeatherAccessory is separate from the Feather crafting material in the second
            // switch, which has a single uncoloured icon. This case needs a colour: Red loads
            // feather_red.png, while None breaks out and ends in null.
            case ItemIdentifier.FeatherAccessory:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/feather_blue.png");
                    case CosmeticColor.Brown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/feather_brown.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/feather_red.png");
                }
                break;
            // Heart, helix, hoop and moon pieces all use the metal palette and the same folder,
            // and differ only in their file prefix. For example, HeartEarrings with Silver returns
            // heart_earring_silver.png.
            case ItemIdentifier.HeartEarrings:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/heart_earring_black.png");
                    case CosmeticColor.Silver:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/heart_earring_silver.png");
                    case CosmeticColor.Gold:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/heart_earring_gold.png");
                }
                break;
            // HelixPiercing uses the same three metals as the earrings. Its files keep the full
            // helix_piercing_ prefix rather than an earring prefix, so the path has to be copied,
            // not built from the earring pattern.
            case ItemIdentifier.HelixPiercing:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/helix_piercing_black.png");
                    case CosmeticColor.Silver:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/helix_piercing_silver.png");
                    case CosmeticColor.Gold:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/helix_piercing_gold.png");
                }
                break;
            // Like DotEarrings, this plural identifier maps to singular file names: HoopEarrings
            // with Black loads hoop_earring_black.png.
            case ItemIdentifier.HoopEarrings:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/hoop_earring_black.png");
                    case CosmeticColor.Silver:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/hoop_earring_silver.png");
                    case CosmeticColor.Gold:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/hoop_earring_gold.png");
                }
                break;
            // LeafAccessory uses the same palette as the sprout headwear (Blue, LightGreen,
            // DarkGreen) but loads from ear_accessories with a leaf_ prefix. DarkGreen returns
            // leaf_dark_green.png, and plain Green ends in null.
            case ItemIdentifier.LeafAccessory:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/leaf_blue.png");
                    case CosmeticColor.LightGreen:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/leaf_light_green.png");
                    case CosmeticColor.DarkGreen:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/leaf_dark_green.png");
                }
                break;
            // Last colour-keyed ear accessory. A colour outside Black, Silver and Gold falls
            // through both switches to null.
            case ItemIdentifier.MoonEarrings:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/moon_earring_black.png");
                    case CosmeticColor.Silver:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/moon_earring_silver.png");
                    case CosmeticColor.Gold:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/moon_earring_gold.png");
                }
                break;
            #endregion
            #region Eye Accessories
            // Colour-keyed eye accessories start here and read from cosmetics/eye_accessories.
            // EyePatch is the only item in this block whose palette is Black, White and Red rather
            // than the metal set.
            case ItemIdentifier.EyePatch:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/eye_patch_black.png");
                    case CosmeticColor.White:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/eye_patch_white.png");
                    // The Red label loads eye_patch_cross.png, so this file name does not carry
                    // the colour word. Anyone renaming colour values or generating paths from
                    // colour names has to keep this pairing by hand.
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/eye_patch_cross.png");
                }
                break;
            // Round and square glasses and sunglasses are four separate identifiers with four file
            // prefixes and one metal palette. RoundGlasses with Gold gives round_glasses_gold.png;
            // RoundSunglasses with Gold gives round_sunglasses_gold.png.
            case ItemIdentifier.RoundGlasses:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/round_glasses_black.png");
                    case CosmeticColor.Silver:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/round_glasses_silver.png");
                    case CosmeticColor.Gold:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/round_glasses_gold.png");
                }
                break;
            case ItemIdentifier.RoundSunglasses:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/round_sunglasses_black.png");
                    case CosmeticColor.Silver:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/round_sunglasses_silver.png");
                    case CosmeticColor.Gold:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/round_sunglasses_gold.png");
                }
                break;
            // The square frames follow the same pattern as the round ones. SquareGlasses with
            // Silver loads square_glasses_silver.png, and any colour other than the three metals
            // ends in null.
            case ItemIdentifier.SquareGlasses:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/square_glasses_black.png");
                    case CosmeticColor.Silver:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/square_glasses_silver.png");
                    case CosmeticColor.Gold:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/square_glasses_gold.png");
                }
                break;
            case ItemIdentifier.SquareSunglasses:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/square_sunglasses_black.png");
                    case CosmeticColor.Silver:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/square_sunglasses_silver.png");
                    case CosmeticColor.Gold:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/square_sunglasses_gold.png");
                }
                break;
            // EyebrowPiercing loads from eye_accessories, while SeptumPiercing below loads from
            // face_accessories. The folder comes from each literal path, not from the region the
            // case is listed under.
            case ItemIdentifier.EyebrowPiercing:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/eyebrow_piercing_black.png");
                    case CosmeticColor.Silver:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/eyebrow_piercing_silver.png");
                    case CosmeticColor.Gold:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/eye_accessories/eyebrow_piercing_gold.png");
                }
                break;
            #endregion
            #region Face Accessories
            // The only colour-keyed face accessory in this block. Its metal palette matches the
            // ear and eye piercings, so Silver loads septum_piercing_silver.png.
            case ItemIdentifier.SeptumPiercing:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/face_accessories/septum_piercing_black.png");
                    case CosmeticColor.Silver:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/face_accessories/septum_piercing_silver.png");
                    case CosmeticColor.Gold:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/face_accessories/septum_piercing_gold.png");
                }
                break;
            #endregion
            #region Lily
            // The Lily set has six pieces (hat, top, bottoms, boots, accessory, staff) that share
            // the palette Pink, Orange, White. Their files end in _icon.png, unlike the
            // single-item colour-keyed cosmetics above, whose file names have no suffix.
            case ItemIdentifier.LilyFlowerHat:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/lily_flower_hat_pink_icon.png");
                    // Orange selects the files named tiger for every Lily piece, here
                    // lily_flower_hat_tiger_icon.png. Because the colour name and the file word
                    // differ, searching the assets for orange will not find these textures.
                    case CosmeticColor.Orange:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/lily_flower_hat_tiger_icon.png");
                    case CosmeticColor.White:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/lily_flower_hat_white_icon.png");
                }
                break;
            // Each Lily piece loads from the folder for its slot (tops here), so the set's
            // textures are spread over headwear, tops, bottoms, shoes, ear_accessories and
            // weapons.
            case ItemIdentifier.LilyFlowerTop:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/lily_flower_top_pink_icon.png");
                    case CosmeticColor.Orange:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/lily_flower_top_tiger_icon.png");
                    case CosmeticColor.White:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/lily_flower_top_white_icon.png");
                }
                break;
            case ItemIdentifier.LilyFlowerBottoms:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/lily_flower_bottoms_pink_icon.png");
                    case CosmeticColor.Orange:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/lily_flower_bottoms_tiger_icon.png");
                    case CosmeticColor.White:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/lily_flower_bottoms_white_icon.png");
                }
                break;
            // The boots load from the shoes folder; White returns
            // lily_flower_boots_white_icon.png.
            case ItemIdentifier.LilyFlowerBoots:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/lily_flower_boots_pink_icon.png");
                    case CosmeticColor.Orange:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/lily_flower_boots_tiger_icon.png");
                    case CosmeticColor.White:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/lily_flower_boots_white_icon.png");
                }
                break;
            // The Lily accessory loads from ear_accessories, while the Mushroom set's accessory
            // further down loads from face_accessories, so the folder has to be read from each
            // path.
            case ItemIdentifier.LilyFlowerAccessory:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/lily_flower_accessory_pink_icon.png");
                    case CosmeticColor.Orange:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/lily_flower_accessory_tiger_icon.png");
                    case CosmeticColor.White:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/lily_flower_accessory_white_icon.png");
                }
                break;
            // Set staves load from cosmetics/weapons. The equipment staves in the Weapon region
            // below load from equipment/weapons and take no colour.
            case ItemIdentifier.LilyFlowerStaff:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/lily_flower_staff_pink_icon.png");
                    case CosmeticColor.Orange:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/lily_flower_staff_tiger_icon.png");
                    case CosmeticColor.White:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/lily_flower_staff_white_icon.png");
                }
                break;
            #endregion
            #region Pets
            // Though listed under a Pets region, these are ordinary colour-keyed headwear items
            // loaded from cosmetics/headwear; the region label has no effect at runtime.
            // BaseballCap, BearEars, BunnyEars, CatEars and DogEars all accept Black, Brown and
            // White.
            case ItemIdentifier.BaseballCap:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/baseball_cap_black.png");
                    case CosmeticColor.Brown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/baseball_cap_brown.png");
                    case CosmeticColor.White:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/baseball_cap_white.png");
                }
                break;
            case ItemIdentifier.BearEars:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/bear_ears_black.png");
                    case CosmeticColor.Brown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/bear_ears_brown.png");
                    case CosmeticColor.White:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/bear_ears_white.png");
                }
                break;
            case ItemIdentifier.BunnyEars:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/bunny_ears_black.png");
                    case CosmeticColor.Brown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/bunny_ears_brown.png");
                    case CosmeticColor.White:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/bunny_ears_white.png");
                }
                break;
            // CatEars with Brown loads cat_ears_brown.png. The same item with Pink matches no
            // label, breaks out, and returns null from the end of the method.
            case ItemIdentifier.CatEars:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/cat_ears_black.png");
                    case CosmeticColor.Brown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/cat_ears_brown.png");
                    case CosmeticColor.White:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/cat_ears_white.png");
                }
                break;
            case ItemIdentifier.DogEars:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/dog_ears_black.png");
                    case CosmeticColor.Brown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/dog_ears_brown.png");
                    case CosmeticColor.White:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/dog_ears_white.png");
                }
                break;
            // CamoHat and CowboyHat use the DarkBrown and LightBrown shades, and plain Brown is
            // not among their labels. CamoHat with Brown therefore ends in null, while CamoHat
            // with DarkBrown loads camo_hat_dark_brown.png.
            case ItemIdentifier.CamoHat:
                switch (cosmeticColor)
                {
                    case CosmeticColor.DarkBrown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/camo_hat_dark_brown.png");
                    case CosmeticColor.LightBrown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/camo_hat_light_brown.png");
                    case CosmeticColor.Green:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/camo_hat_green.png");
                }
                break;
            // CowboyHat is separate from TallCowboyHat, which the second switch maps to one
            // uncoloured icon. Here Pink is the third option next to the two browns.
            case ItemIdentifier.CowboyHat:
                switch (cosmeticColor)
                {
                    case CosmeticColor.DarkBrown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/cowboy_hat_dark_brown.png");
                    case CosmeticColor.LightBrown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/cowboy_hat_light_brown.png");
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/cowboy_hat_pink.png");
                }
                break;
            // WitchHat takes Black, Purple or White; Red, for example, reaches the break and ends
            // in null.
            case ItemIdentifier.WitchHat:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/witch_hat_black.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/witch_hat_purple.png");
                    case CosmeticColor.White:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/witch_hat_white.png");
                }
                break;
            #endregion
            #region Mushroom
            // The Mushroom set has six colour-keyed pieces sharing Brown, Purple and Red, all with
            // _icon.png files. For example, MushroomHat with Red returns
            // mushroom_hat_red_icon.png, while MushroomHeadwear with Red, handled above, returns
            // mushroom_headwear_red.png.
            case ItemIdentifier.MushroomHat:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Brown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/mushroom_hat_brown_icon.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/mushroom_hat_purple_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/mushroom_hat_red_icon.png");
                }
                break;
            case ItemIdentifier.MushroomTop:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Brown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/mushroom_top_brown_icon.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/mushroom_top_purple_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/mushroom_top_red_icon.png");
                }
                break;
            case ItemIdentifier.MushroomBottoms:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Brown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/mushroom_bottoms_brown_icon.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/mushroom_bottoms_purple_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/mushroom_bottoms_red_icon.png");
                }
                break;
            case ItemIdentifier.MushroomShoes:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Brown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/mushroom_shoes_brown_icon.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/mushroom_shoes_purple_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/mushroom_shoes_red_icon.png");
                }
                break;
            // The Mushroom accessory loads from face_accessories, unlike the Lily accessory, which
            // loads from ear_accessories.
            case ItemIdentifier.MushroomAccessory:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Brown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/face_accessories/mushroom_accessory_brown_icon.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/face_accessories/mushroom_accessory_purple_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/face_accessories/mushroom_accessory_red_icon.png");
                }
                break;
            // The Mushroom staff loads from cosmetics/weapons, like the other set staves.
            // MushroomStaff with Purple returns mushroom_staff_purple_icon.png.
            case ItemIdentifier.MushroomStaff:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Brown:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/mushroom_staff_brown_icon.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/mushroom_staff_purple_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/mushroom_staff_red_icon.png");
                }
                break;
            #endregion
            #region Cyber Biker
            // The Cyber Biker set covers helmet, top, bottoms, boots, gloves and staff in Blue,
            // Purple and Red. Its gloves piece loads from cosmetics/gloves, a folder the Lily and
            // Mushroom sets never use.
            case ItemIdentifier.CyberBikerHelmet:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/cyber_biker_helmet_blue_icon.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/cyber_biker_helmet_purple_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/cyber_biker_helmet_red_icon.png");
                }
                break;
            case ItemIdentifier.CyberBikerTop:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/cyber_biker_top_blue_icon.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/cyber_biker_top_purple_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/cyber_biker_top_red_icon.png");
                }
                break;
            case ItemIdentifier.CyberBikerBottoms:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/cyber_biker_bottoms_blue_icon.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/cyber_biker_bottoms_purple_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/cyber_biker_bottoms_red_icon.png");
                }
                break;
            case ItemIdentifier.CyberBikerBoots:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/cyber_biker_boots_blue_icon.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/cyber_biker_boots_purple_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/cyber_biker_boots_red_icon.png");
                }
                break;
            // CyberBikerGloves with Blue loads cyber_biker_gloves_blue_icon.png; a colour outside
            // the three ends in null.
            case ItemIdentifier.CyberBikerGloves:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/gloves/cyber_biker_gloves_blue_icon.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/gloves/cyber_biker_gloves_purple_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/gloves/cyber_biker_gloves_red_icon.png");
                }
                break;
            case ItemIdentifier.CyberBikerStaff:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/cyber_biker_staff_blue_icon.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/cyber_biker_staff_purple_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/cyber_biker_staff_red_icon.png");
                }
                break;
            #endregion
            #region Cat Maid
            // The Cat Maid set uses Black, Pink and Red for all six pieces, gloves included.
            case ItemIdentifier.CatMaidHat:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/cat_maid_hat_black_icon.png");
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/cat_maid_hat_pink_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/cat_maid_hat_red_icon.png");
                }
                break;
            // CatMaidTop loads cat_maid_shirt_ files and CatMaidBottoms loads cat_maid_skirt_
            // files, so the enum word and the file word differ. Both names have to be kept when
            // adding a colour.
            case ItemIdentifier.CatMaidTop:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/cat_maid_shirt_black_icon.png");
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/cat_maid_shirt_pink_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/cat_maid_shirt_red_icon.png");
                }
                break;
            case ItemIdentifier.CatMaidBottoms:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/cat_maid_skirt_black_icon.png");
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/cat_maid_skirt_pink_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/cat_maid_skirt_red_icon.png");
                }
                break;
            case ItemIdentifier.CatMaidShoes:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/cat_maid_shoes_black_icon.png");
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/cat_maid_shoes_pink_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/cat_maid_shoes_red_icon.png");
                }
                break;
            case ItemIdentifier.CatMaidGloves:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/gloves/cat_maid_gloves_black_icon.png");
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/gloves/cat_maid_gloves_pink_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/gloves/cat_maid_gloves_red_icon.png");
                }
                break;
            case ItemIdentifier.CatMaidStaff:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Black:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/cat_maid_staff_black_icon.png");
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/cat_maid_staff_pink_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/cat_maid_staff_red_icon.png");
                }
                break;
            #endregion
            #region Slime
            // The Slime set uses Green, Blue and Pink. It takes plain Green, unlike the sprout and
            // leaf items, which take the light and dark shades, so a Slime piece with LightGreen
            // ends in null.
            case ItemIdentifier.SlimeHeadwear:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Green:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/slime_headwear_green_icon.png");
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/slime_headwear_blue_icon.png");
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/slime_headwear_pink_icon.png");
                }
                break;
            case ItemIdentifier.SlimeTop:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Green:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/slime_top_green_icon.png");
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/slime_top_blue_icon.png");
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/slime_top_pink_icon.png");
                }
                break;
            case ItemIdentifier.SlimeBottoms:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Green:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/slime_bottoms_green_icon.png");
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/slime_bottoms_blue_icon.png");
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/slime_bottoms_pink_icon.png");
                }
                break;
            case ItemIdentifier.SlimeShoes:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Green:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/slime_shoes_green_icon.png");
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/slime_shoes_blue_icon.png");
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/slime_shoes_pink_icon.png");
                }
                break;
            case ItemIdentifier.SlimeGloves:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Green:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/gloves/slime_gloves_green_icon.png");
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/gloves/slime_gloves_blue_icon.png");
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/gloves/slime_gloves_pink_icon.png");
                }
                break;
            // The Slime face piece loads from face_accessories; Pink returns
            // slime_face_pink_icon.png.
            case ItemIdentifier.SlimeFace:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Green:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/face_accessories/slime_face_green_icon.png");
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/face_accessories/slime_face_blue_icon.png");
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/face_accessories/slime_face_pink_icon.png");
                }
                break;
            case ItemIdentifier.SlimeStaff:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Green:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/slime_staff_green_icon.png");
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/slime_staff_blue_icon.png");
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/slime_staff_pink_icon.png");
                }
                break;
            // NameStylePaintbrush is the only colour-keyed item with eight colours rather than
            // three, all read from the name_style folder. Turquoise returns
            // name_turquoise_icon.png, while White, Black or None match nothing and end in null.
            case ItemIdentifier.NameStylePaintbrush:
                switch (cosmeticColor)
                {
                    case CosmeticColor.Blue:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/name_style/name_blue_icon.png");
                    case CosmeticColor.Green:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/name_style/name_green_icon.png");
                    case CosmeticColor.Orange:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/name_style/name_orange_icon.png");
                    case CosmeticColor.Pink:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/name_style/name_pink_icon.png");
                    case CosmeticColor.Purple:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/name_style/name_purple_icon.png");
                    case CosmeticColor.Red:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/name_style/name_red_icon.png");
                    case CosmeticColor.Turquoise:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/name_style/name_turquoise_icon.png");
                    case CosmeticColor.Yellow:
                        return GD.Load<Texture2D>("res://assets/items/cosmetics/name_style/name_yellow_icon.png");
                }
                // The last colour-keyed break. Every case after this point in the first switch
                // returns without looking at the colour.
                break;
            #endregion
            #endregion
            #region Weapon
            // Equipment and consumables from here to the end of the first switch ignore
            // cosmeticColor completely, so callers get the same texture for any colour, None
            // included. BasicStaff with Red still loads basic_staff_icon.png.
            case ItemIdentifier.BasicStaff:
                return GD.Load<Texture2D>("res://assets/items/equipment/weapons/basic_staff_icon.png");
            case ItemIdentifier.NatureStaff:
                return GD.Load<Texture2D>("res://assets/items/equipment/weapons/nature_staff_icon.png");
            case ItemIdentifier.WidowStaff:
                return GD.Load<Texture2D>("res://assets/items/equipment/weapons/widow_staff_icon.png");
            #endregion
            #region Headwear
            // Equipment headwear loads from equipment/headwear, a different folder from the
            // cosmetic headwear above. The first four file names have no _icon suffix and the last
            // three do, so paths have to be copied exactly rather than built from a pattern.
            case ItemIdentifier.BasicClothHeadwear:
                return GD.Load<Texture2D>("res://assets/items/equipment/headwear/basic_cloth_headwear.png");
            case ItemIdentifier.PaddedCap:
                return GD.Load<Texture2D>("res://assets/items/equipment/headwear/padded_cap.png");
            case ItemIdentifier.LeatherHelmet:
                return GD.Load<Texture2D>("res://assets/items/equipment/headwear/leather_helmet.png");
            case ItemIdentifier.HornedFurHat:
                return GD.Load<Texture2D>("res://assets/items/equipment/headwear/horned_fur_hat.png");
            case ItemIdentifier.DeerHelmet:
                return GD.Load<Texture2D>("res://assets/items/equipment/headwear/deer_helmet_icon.png");
            case ItemIdentifier.BoarHelmet:
                return GD.Load<Texture2D>("res://assets/items/equipment/headwear/boar_helmet_icon.png");
            case ItemIdentifier.OlmHeadwear:
                return GD.Load<Texture2D>("res://assets/items/equipment/headwear/olm_headwear_icon.png");
            #endregion
            #region Top
            // Equipment tops: the first three files have no suffix, while the snail shell, fox and
            // bat wings tops use _icon files.
            case ItemIdentifier.BasicClothShirt:
                return GD.Load<Texture2D>("res://assets/items/equipment/tops/basic_cloth_shirt.png");
            case ItemIdentifier.LeatherChestPiece:
                return GD.Load<Texture2D>("res://assets/items/equipment/tops/leather_chest_piece.png");
            case ItemIdentifier.FurCoat:
                return GD.Load<Texture2D>("res://assets/items/equipment/tops/fur_coat.png");
            case ItemIdentifier.SnailShellTop:
                return GD.Load<Texture2D>("res://assets/items/equipment/tops/snail_shell_top_icon.png");
            case ItemIdentifier.FoxTop:
                return GD.Load<Texture2D>("res://assets/items/equipment/tops/fox_top_icon.png");
            case ItemIdentifier.BatWingsTop:
                return GD.Load<Texture2D>("res://assets/items/equipment/tops/bat_wings_top_icon.png");
            #endregion
            #region Gloves
            // Among the equipment gloves, only the scorpion pincer pair uses an _icon file.
            case ItemIdentifier.LeatherGloves:
                return GD.Load<Texture2D>("res://assets/items/equipment/gloves/leather_gloves.png");
            case ItemIdentifier.FurGloves:
                return GD.Load<Texture2D>("res://assets/items/equipment/gloves/fur_gloves.png");
            case ItemIdentifier.ScorpionPincerGloves:
                return GD.Load<Texture2D>("res://assets/items/equipment/gloves/scorpion_pincer_gloves_icon.png");
            #endregion
            #region Bottoms
            // Among the equipment bottoms, only the rat tail pants use an _icon file.
            case ItemIdentifier.BasicClothPants:
                return GD.Load<Texture2D>("res://assets/items/equipment/bottoms/basic_cloth_pants.png");
            case ItemIdentifier.LeatherPants:
                return GD.Load<Texture2D>("res://assets/items/equipment/bottoms/leather_pants.png");
            case ItemIdentifier.FurPants:
                return GD.Load<Texture2D>("res://assets/items/equipment/bottoms/fur_pants.png");
            case ItemIdentifier.RatTailPants:
                return GD.Load<Texture2D>("res://assets/items/equipment/bottoms/rat_tail_pants_icon.png");
            #endregion
            #region Shoes
            // Among the equipment shoes, only the toad rain boots use an _icon file.
            case ItemIdentifier.BasicClothShoes:
                return GD.Load<Texture2D>("res://assets/items/equipment/shoes/basic_cloth_shoes.png");
            case ItemIdentifier.LeatherBoots:
                return GD.Load<Texture2D>("res://assets/items/equipment/shoes/leather_boots.png");
            case ItemIdentifier.FurBoots:
                return GD.Load<Texture2D>("res://assets/items/equipment/shoes/fur_boots.png");
            case ItemIdentifier.ToadRainBoots:
                return GD.Load<Texture2D>("res://assets/items/equipment/shoes/toad_rain_boots_icon.png");
            #endregion
            #region Amulet
            // All four amulets load from equipment/amulets with plain file names.
            case ItemIdentifier.IronAmulet:
                return GD.Load<Texture2D>("res://assets/items/equipment/amulets/iron_amulet.png");
            case ItemIdentifier.HornedAmulet:
                return GD.Load<Texture2D>("res://assets/items/equipment/amulets/horned_amulet.png");
            case ItemIdentifier.VampirismAmulet:
                return GD.Load<Texture2D>("res://assets/items/equipment/amulets/vampirism_amulet.png");
            case ItemIdentifier.GoldAmulet:
                return GD.Load<Texture2D>("res://assets/items/equipment/amulets/gold_amulet.png");
            #endregion
            #region Rings
            // Seven rings load from equipment/rings, and only SkunkAuraRing uses an _icon file.
            case ItemIdentifier.IronRing:
                return GD.Load<Texture2D>("res://assets/items/equipment/rings/iron_ring.png");
            case ItemIdentifier.ShellRing:
                return GD.Load<Texture2D>("res://assets/items/equipment/rings/shell_ring.png");
            case ItemIdentifier.FlexiRing:
                return GD.Load<Texture2D>("res://assets/items/equipment/rings/flexi_ring.png");
            case ItemIdentifier.GoldRing:
                return GD.Load<Texture2D>("res://assets/items/equipment/rings/gold_ring.png");
            case ItemIdentifier.HopRing:
                return GD.Load<Texture2D>("res://assets/items/equipment/rings/hop_ring.png");
            case ItemIdentifier.WarmthRing:
                return GD.Load<Texture2D>("res://assets/items/equipment/rings/warmth_ring.png");
            case ItemIdentifier.SkunkAuraRing:
                return GD.Load<Texture2D>("res://assets/items/equipment/rings/skunk_aura_ring_icon.png");
            #endregion
            #endregion
            #region Consumables
            #region Potions
            // Six potions, each with its own file in consumables/potions. Size and kind both
            // change the path, so SmallLifePotion and SmallManaPotion load different textures.
            case ItemIdentifier.SmallLifePotion:
                return GD.Load<Texture2D>("res://assets/items/consumables/potions/small_life_potion.png");
            case ItemIdentifier.MediumLifePotion:
                return GD.Load<Texture2D>("res://assets/items/consumables/potions/medium_life_potion.png");
            case ItemIdentifier.LargeLifePotion:
                return GD.Load<Texture2D>("res://assets/items/consumables/potions/large_life_potion.png");
            case ItemIdentifier.SmallManaPotion:
                return GD.Load<Texture2D>("res://assets/items/consumables/potions/small_mana_potion.png");
            case ItemIdentifier.MediumManaPotion:
                return GD.Load<Texture2D>("res://assets/items/consumables/potions/medium_mana_potion.png");
            case ItemIdentifier.LargeManaPotion:
                return GD.Load<Texture2D>("res://assets/items/consumables/potions/large_mana_potion.png");
            #endregion
            #region Area Effect
            // The area-effect consumables load from consumables/area_effect. The campfire file is
            // spelled portable_camp_fire.png, with camp and fire as separate words, unlike the
            // identifier.
            case ItemIdentifier.PortableCampfire:
                return GD.Load<Texture2D>("res://assets/items/consumables/area_effect/portable_camp_fire.png");
            case ItemIdentifier.StinkBomb:
                return GD.Load<Texture2D>("res://assets/items/consumables/area_effect/stink_bomb.png");
            case ItemIdentifier.PoisonBomb:
                return GD.Load<Texture2D>("res://assets/items/consumables/area_effect/poison_bomb.png");
            #endregion
            #region General
            // ForestExperiencePotion is listed under General but loads from consumables/potions.
            // ReturnScroll loads directly from consumables, with no subfolder.
            case ItemIdentifier.ForestExperiencePotion:
                return GD.Load<Texture2D>("res://assets/items/consumables/potions/forest_experience_potion.png");
            case ItemIdentifier.ReturnScroll:
                return GD.Load<Texture2D>("res://assets/items/consumables/return_scroll.png");
            #endregion
            #region Quest
            // The quest potions also load from consumables/potions, so this folder holds potions
            // from three regions.
            case ItemIdentifier.ReversalPotion:
                return GD.Load<Texture2D>("res://assets/items/consumables/potions/reversal_potion.png");
            case ItemIdentifier.RagePotion:
                return GD.Load<Texture2D>("res://assets/items/consumables/potions/rage_potion.png");
            #endregion
            #region Fragments
            // Spirit fragments stack grades F, E and D as labels on one return, so all grades of a
            // stat share one icon and the icon alone cannot tell grades apart.
            // LifeSpiritFragmentGradeF and LifeSpiritFragmentGradeD both return
            // red_spirit_fragment.png.
            case ItemIdentifier.LifeSpiritFragmentGradeF:
            case ItemIdentifier.LifeSpiritFragmentGradeE:
            case ItemIdentifier.LifeSpiritFragmentGradeD:
                return GD.Load<Texture2D>("res://assets/items/consumables/enhancements/red_spirit_fragment.png");
            // Each stat maps to its own colour file: Mana blue, Wisdom purple, Dexterity green,
            // Willpower orange, MovementSpeed yellow, CriticalChance pink, DamageReductionIgnore
            // cyan. A new grade needs another label stacked on the matching group; without one it
            // falls to the second switch and then to null.
            case ItemIdentifier.ManaSpiritFragmentGradeF:
            case ItemIdentifier.ManaSpiritFragmentGradeE:
            case ItemIdentifier.ManaSpiritFragmentGradeD:
                return GD.Load<Texture2D>("res://assets/items/consumables/enhancements/blue_spirit_fragment.png");

            // Wisdom fragments of all three grades share purple_spirit_fragment.png.
            case ItemIdentifier.WisdomSpiritFragmentGradeF:
            case ItemIdentifier.WisdomSpiritFragmentGradeE:
            case ItemIdentifier.WisdomSpiritFragmentGradeD:
                return GD.Load<Texture2D>("res://assets/items/consumables/enhancements/purple_spirit_fragment.png");

            // Dexterity fragments of all three grades share green_spirit_fragment.png.
            case ItemIdentifier.DexteritySpiritFragmentGradeF:
            case ItemIdentifier.DexteritySpiritFragmentGradeE:
            case ItemIdentifier.DexteritySpiritFragmentGradeD:
                return GD.Load<Texture2D>("res://assets/items/consumables/enhancements/green_spirit_fragment.png");

            // Willpower fragments of all three grades share orange_spirit_fragment.png.
            case ItemIdentifier.WillpowerSpiritFragmentGradeF:
            case ItemIdentifier.WillpowerSpiritFragmentGradeE:
            case ItemIdentifier.WillpowerSpiritFragmentGradeD:
                return GD.Load<Texture2D>("res://assets/items/consumables/enhancements/orange_spirit_fragment.png");

            // Movement speed fragments of all three grades share yellow_spirit_fragment.png.
            case ItemIdentifier.MovementSpeedSpiritFragmentGradeF:
            case ItemIdentifier.MovementSpeedSpiritFragmentGradeE:
            case ItemIdentifier.MovementSpeedSpiritFragmentGradeD:
                return GD.Load<Texture2D>("res://assets/items/consumables/enhancements/yellow_spirit_fragment.png");

            // Critical chance fragments of all three grades share pink_spirit_fragment.png.
            case ItemIdentifier.CriticalChanceSpiritFragmentGradeF:
            case ItemIdentifier.CriticalChanceSpiritFragmentGradeE:
            case ItemIdentifier.CriticalChanceSpiritFragmentGradeD:
                return GD.Load<Texture2D>("res://assets/items/consumables/enhancements/pink_spirit_fragment.png");

            // Damage reduction ignore fragments of all three grades share
            // cyan_spirit_fragment.png.
            case ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeF:
            case ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeE:
            case ItemIdentifier.DamageReductionIgnoreSpiritFragmentGradeD:
                return GD.Load<Texture2D>("res://assets/items/consumables/enhancements/cyan_spirit_fragment.png");
            #endregion
            #region Recipes
            // All forty-one crafting recipe identifiers stacked here share generic_recipe.png, so
            // the icon does not tell recipes apart. A new recipe identifier with no label here
            // passes to the second switch and, unless it is listed there, returns null.
            case ItemIdentifier.NatureStaffCraftingRecipe:
            case ItemIdentifier.SmallLifePotionCraftingRecipe:
            case ItemIdentifier.SmallManaPotionCraftingRecipe:
            case ItemIdentifier.MediumLifePotionCraftingRecipe:
            case ItemIdentifier.MediumManaPotionCraftingRecipe:
            case ItemIdentifier.LargeLifePotionCraftingRecipe:
            case ItemIdentifier.LargeManaPotionCraftingRecipe:
            case ItemIdentifier.IronAmuletCraftingRecipe:
            case ItemIdentifier.HornedAmuletCraftingRecipe:
            case ItemIdentifier.IronRingCraftingRecipe:
            case ItemIdentifier.ShellRingCraftingRecipe:
            case ItemIdentifier.FlexiRingCraftingRecipe:
            case ItemIdentifier.PortableCampfireCraftingRecipe:
            case ItemIdentifier.GoldAmuletCraftingRecipe:
            case ItemIdentifier.GoldRingCraftingRecipe:
            case ItemIdentifier.VampirismAmuletCraftingRecipe:
            case ItemIdentifier.HopRingCraftingRecipe:
            case ItemIdentifier.ForestExperiencePotionCraftingRecipe:
            case ItemIdentifier.StinkBombCraftingRecipe:
            case ItemIdentifier.PoisonBombCraftingRecipe:
            case ItemIdentifier.LeatherHelmetCraftingRecipe:
            case ItemIdentifier.LeatherChestPieceCraftingRecipe:
            case ItemIdentifier.LeatherPantsCraftingRecipe:
            case ItemIdentifier.LeatherBootsCraftingRecipe:
            case ItemIdentifier.PaddedCapCraftingRecipe:
            case ItemIdentifier.WarmthRingCraftingRecipe:
            // Recipes for furniture, such as the barrels, crates and cart, also get the generic
            // icon, although the furniture identifiers with matching names have their own icons in
            // the second switch.
            case ItemIdentifier.LightBarrelVerticalCraftingRecipe:
            case ItemIdentifier.LightBarrelHorizontalCraftingRecipe:
            case ItemIdentifier.DarkBarrelVerticalCraftingRecipe:
            case ItemIdentifier.DarkBarrelHorizontalCraftingRecipe:
            case ItemIdentifier.BasicClothHeadwearCraftingRecipe:
            case ItemIdentifier.BasicClothShirtCraftingRecipe:
            case ItemIdentifier.BasicClothPantsCraftingRecipe:
            case ItemIdentifier.BasicClothShoesCraftingRecipe:
            case ItemIdentifier.LightCrateCraftingRecipe:
            case ItemIdentifier.DarkCrateCraftingRecipe:
            case ItemIdentifier.LeatherGlovesCraftingRecipe:
            case ItemIdentifier.BasicStaffCraftingRecipe:
            case ItemIdentifier.WidowStaffCraftingRecipe:
            case ItemIdentifier.RagePotionCraftingRecipe:
            case ItemIdentifier.EmptyCartCraftingRecipe:
                // The single return shared by every recipe label above. These #endregion lines
                // close regions opened near the top of the first switch and change nothing at
                // runtime.
                return GD.Load<Texture2D>("res://assets/items/crafting_recipes/generic_recipe.png");
                #endregion
                #endregion
        }

        // Second lookup, reached only when the first switch did not return. Either the identifier
        // had no label there, or a colour-keyed case broke out on an unmatched colour. None of the
        // colour-keyed identifiers has a label here, so that second route always ends at return
        // null. No case in this switch reads cosmeticColor.
        switch (itemIdentifier)
        {
            #region Miscellaneous
            // Crafting materials each map to their own file under miscellaneous, and none of these
            // files uses the _icon suffix.
            case ItemIdentifier.Sap:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/sap.png");
            case ItemIdentifier.SnailGoop:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/snail_goop.png");
            case ItemIdentifier.ToadTongue:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/toad_tongue.png");
            case ItemIdentifier.StinkCloud:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/stink_cloud.png");
            case ItemIdentifier.SnailShell:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/snail_shell.png");
            case ItemIdentifier.MagicFur:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/magic_fur.png");
            case ItemIdentifier.Antler:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/antler.png");
            case ItemIdentifier.GlassBottle:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/glass_bottle.png");
            case ItemIdentifier.Fangs:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/fangs.png");
            case ItemIdentifier.SlinkyTail:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/slinky_tail.png");
            case ItemIdentifier.Stinger:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/stinger.png");
            case ItemIdentifier.Frills:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/frills.png");
            case ItemIdentifier.Leather:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/leather.png");
            case ItemIdentifier.Feather:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/feather.png");
            case ItemIdentifier.Fur:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/fur.png");
            case ItemIdentifier.HareWool:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/hare_wool.png");
            case ItemIdentifier.OwlOrb:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/owl_orb.png");
            case ItemIdentifier.EagleFeather:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/eagle_feather.png");
            case ItemIdentifier.Canines:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/canines.png");
            case ItemIdentifier.CrystalSpool:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/crystal_spool.png");
            case ItemIdentifier.GrandBoarHoof:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/grand_boar_hoof.png");
            case ItemIdentifier.Cloth:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/cloth.png");
            case ItemIdentifier.Silk:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/silk.png");
            case ItemIdentifier.Stone:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/stone.png");
            case ItemIdentifier.Log:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/log.png");
            case ItemIdentifier.Vines:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/vines.png");
            case ItemIdentifier.CopperBar:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/copper_bar.png");
            case ItemIdentifier.SilverBar:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/silver_bar.png");
            case ItemIdentifier.GoldBar:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/gold_bar.png");
            case ItemIdentifier.IronBar:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/iron_bar.png");
            // Twenty spirit identifiers share spirit_orb.png, so every spirit shows the same orb
            // whatever the creature. These are different identifiers from the spirit fragments in
            // the first switch, which have a colour file per stat.
            case ItemIdentifier.BoarSpirit:
            case ItemIdentifier.ToadSpirit:
            case ItemIdentifier.FoxSpirit:
            case ItemIdentifier.SnailSpirit:
            case ItemIdentifier.SkunkSpirit:
            case ItemIdentifier.BabySnailSpirit:
            case ItemIdentifier.BatSpirit:
            case ItemIdentifier.BabyDeerSpirit:
            case ItemIdentifier.DeerSpirit:
            case ItemIdentifier.WhiteFoxSpirit:
            case ItemIdentifier.RatSpirit:
            case ItemIdentifier.ScorpionSpirit:
            case ItemIdentifier.OlmSpirit:
            case ItemIdentifier.BabySpiderSpirit:
            case ItemIdentifier.SpiderSpirit:
            case ItemIdentifier.GrandBoarSpirit:
            case ItemIdentifier.HareSpirit:
            case ItemIdentifier.OwlSpirit:
            case ItemIdentifier.EagleSpirit:
            case ItemIdentifier.WolfSpirit:
                return GD.Load<Texture2D>("res://assets/items/miscellaneous/spirit_orb.png");
                #endregion
                #region Cosmetics
                #region Headwear
            // Cosmetics with one look start here. Unlike the colour-keyed sets in the first
            // switch, each takes one file and ignores the colour, so FlatCap with Pink still loads
            // flat_cap.png.
            case ItemIdentifier.FlatCap:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/flat_cap.png");
            case ItemIdentifier.SportsCap:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/sports_cap.png");
            case ItemIdentifier.StrawHat:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/straw_hat.png");
            #endregion
            #region Tops
            // Basic tops have plain file names in cosmetics/tops.
            case ItemIdentifier.TiedShirt:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/tied_shirt.png");
            case ItemIdentifier.LongSleeveShirt:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/long_sleeve_shirt.png");
            case ItemIdentifier.TankTop:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/tank_top.png");
            #endregion
            #region Bottoms
            // Basic bottoms have plain file names in cosmetics/bottoms.
            case ItemIdentifier.SportyPants:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/sporty_pants.png");
            case ItemIdentifier.Shorts:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/shorts.png");
            case ItemIdentifier.TightPants:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/tight_pants.png");
            #endregion
            #region Shoes
            // Basic shoes have plain file names in cosmetics/shoes.
            case ItemIdentifier.SportyShoes:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/sporty_shoes.png");
            case ItemIdentifier.MidLengthBoots:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/mid_length_boots.png");
            case ItemIdentifier.KneeLengthBoots:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/knee_length_boots.png");
            #endregion
            #region Invisible
            // The invisible pieces still return a real texture, one per slot, each in that slot's
            // folder. Only the gloves file uses the _icon suffix.
            case ItemIdentifier.InvisibleHeadwear:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/invisible_headwear.png");
            case ItemIdentifier.InvisibleTop:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/invisible_top.png");
            case ItemIdentifier.InvisibleBottom:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/invisible_bottom.png");
            case ItemIdentifier.InvisibleShoes:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/invisible_shoes.png");
            case ItemIdentifier.InvisibleGloves:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/gloves/invisible_gloves_icon.png");
            #endregion
            #region Ear Accessories
            // Bandana is listed under Ear Accessories but loads from cosmetics/headwear; Cosmos
            // and Rose do load from ear_accessories.
            case ItemIdentifier.Bandana:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/bandana.png");
            case ItemIdentifier.Cosmos:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/cosmos.png");
            case ItemIdentifier.Rose:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/ear_accessories/rose.png");
            #endregion
            #region Face Accessories
            // The mask files put the word mask first: CatMask loads mask_cat.png and TeethMask
            // loads mask_teeth.png.
            case ItemIdentifier.PlainMask:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/face_accessories/mask_plain.png");
            case ItemIdentifier.CatMask:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/face_accessories/mask_cat.png");
            case ItemIdentifier.TeethMask:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/face_accessories/mask_teeth.png");
            #endregion
            #region Pets
            // The beanie files put beanie first and then the creature: BabySnailBeanie loads
            // beanie_baby_snail.png and WhiteFoxBeanie loads beanie_white_fox.png.
            case ItemIdentifier.Beanie:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/beanie.png");
            case ItemIdentifier.BabySnailBeanie:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/beanie_baby_snail.png");
            case ItemIdentifier.SnailBeanie:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/beanie_snail.png");
            case ItemIdentifier.ToadBeanie:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/beanie_toad.png");
            case ItemIdentifier.SkunkBeanie:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/beanie_skunk.png");
            case ItemIdentifier.FoxBeanie:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/beanie_fox.png");
            case ItemIdentifier.WhiteFoxBeanie:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/beanie_white_fox.png");
            case ItemIdentifier.DeerBeanie:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/beanie_deer.png");
            case ItemIdentifier.BoarBeanie:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/beanie_boar.png");
            case ItemIdentifier.BatBeanie:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/beanie_bat.png");
            case ItemIdentifier.RatBeanie:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/beanie_rat.png");
            case ItemIdentifier.ScorpionBeanie:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/beanie_scorpion.png");
            case ItemIdentifier.OlmBeanie:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/beanie_olm.png");
            #endregion
            #region Autumn
            // The Autumn region mixes one bottoms item, BaggyPants from cosmetics/bottoms, with
            // eleven tops from cosmetics/tops. LayeredVNeck and VNeck load files ending in _shirt,
            // such as v_neck_shirt.png.
            case ItemIdentifier.BaggyPants:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/baggy_pants.png");
            case ItemIdentifier.ButtonUpShirt:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/button_up_shirt.png");
            case ItemIdentifier.CropTop:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/crop_top.png");
            case ItemIdentifier.LayeredVNeck:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/layered_v_neck_shirt.png");
            case ItemIdentifier.OversizedShirt:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/oversized_shirt.png");
            case ItemIdentifier.SuspendersShirt:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/suspenders_shirt.png");
            case ItemIdentifier.Sweater:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/sweater.png");
            case ItemIdentifier.TankTopCropTop:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/tank_top_crop_top.png");
            case ItemIdentifier.TiedCropTop:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/tied_crop_top.png");
            case ItemIdentifier.TuckedInShirt:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/tucked_in_shirt.png");
            case ItemIdentifier.VNeck:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/v_neck_shirt.png");
            case ItemIdentifier.WideSleeveButtonUpShirt:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/wide_sleeve_button_up_shirt.png");
            #endregion
            #region Headwear
            // This is a second Headwear region in the method. Duplicate region names are allowed
            // because regions only fold code. BlastAFinnHat's file is written as one lower-case
            // word, blastafinn_hat.png.
            case ItemIdentifier.BucketHat:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/bucket_hat.png");
            case ItemIdentifier.PylonHat:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/pylon_hat.png");
            case ItemIdentifier.PropellerHat:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/propeller_hat.png");
            case ItemIdentifier.TallCowboyHat:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/tall_cowboy_hat.png");
            case ItemIdentifier.BlastAFinnHat:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/blastafinn_hat.png");
            #endregion
            #region Bottoms
            // LongSkirt is the only item in this bottoms block, and it uses an _icon file, unlike
            // the basic bottoms above.
            case ItemIdentifier.LongSkirt:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/long_skirt_icon.png");
            #endregion
            #region Strawberry
            // The Strawberry set has six pieces with one look each, all _icon files, spread over
            // the slot folders like the colour-keyed sets.
            case ItemIdentifier.StrawberryPrincessTiara:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/strawberry_princess_tiara_icon.png");
            case ItemIdentifier.StrawberryPrincessTop:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/tops/strawberry_princess_top_icon.png");
            case ItemIdentifier.StrawberryPrincessSkirt:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/strawberry_princess_skirt_icon.png");
            case ItemIdentifier.StrawberryPrincessShoes:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/strawberry_princess_shoes_icon.png");
            // The accessory identifier maps to a file named face,
            // strawberry_princess_face_icon.png, in face_accessories.
            case ItemIdentifier.StrawberryPrincessAccessory:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/face_accessories/strawberry_princess_face_icon.png");
            case ItemIdentifier.StrawberryPrincessStaff:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/strawberry_princess_staff_icon.png");
            #endregion
            #region Kawaii
            // The Kawaii region holds six animal hats plus flats, a short skirt and a mask, each
            // loaded from the folder for its slot with an _icon file.
            case ItemIdentifier.BeeHat:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/bee_hat_icon.png");
            case ItemIdentifier.DragonflyHat:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/dragonfly_hat_icon.png");
            case ItemIdentifier.LadybugHat:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/ladybug_hat_icon.png");
            case ItemIdentifier.FrogHat:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/frog_hat_icon.png");
            case ItemIdentifier.BirdHat:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/bird_hat_icon.png");
            case ItemIdentifier.RatHat:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/headwear/rat_hat_icon.png");
            case ItemIdentifier.Flats:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/shoes/flats_icon.png");
            case ItemIdentifier.ShortSkirt:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/bottoms/short_skirt_icon.png");
            case ItemIdentifier.BasicMask:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/face_accessories/basic_mask_icon.png");
            #endregion
            #region Particle Effects
            // Particle effect cosmetics have their own particles folder. The file names drop the
            // Particles word: BubblesParticles loads bubbles_icon.png.
            case ItemIdentifier.BubblesParticles:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/particles/bubbles_icon.png");
            case ItemIdentifier.FlowersParticles:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/particles/flowers_icon.png");
            case ItemIdentifier.HeartsParticles:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/particles/hearts_icon.png");
            case ItemIdentifier.LeavesParticles:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/particles/leaves_icon.png");
            case ItemIdentifier.StarsParticles:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/particles/stars_icon.png");
            #endregion
            #region Weapon
            // Cosmetic staves with one look load from cosmetics/weapons, separate from the
            // equipment staves in the first switch, which load from equipment/weapons.
            case ItemIdentifier.SunflowerStaff:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/sunflower_staff_icon.png");
            case ItemIdentifier.LionStaff:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/lion_staff_icon.png");
            case ItemIdentifier.FishbowlStaff:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/fishbowl_staff_icon.png");
            case ItemIdentifier.SkeletalStaff:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/skeletal_staff_icon.png");
            case ItemIdentifier.CandelabraStaff:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/candelabra_staff_icon.png");
            case ItemIdentifier.ShadowStaff:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/weapons/shadow_staff_icon.png");
            #endregion
            #endregion
            #region Ornamental
            #region Furnishings
            // Furnishings load from cosmetics/furniture, all with _icon files. Barrels, crates and
            // the empty cart here have recipe identifiers of matching names in the first switch,
            // and those recipes show the generic recipe icon.
            case ItemIdentifier.LightBarrelVertical:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/barrel_light_vertical_icon.png");
            case ItemIdentifier.DarkBarrelVertical:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/barrel_dark_vertical_icon.png");
            case ItemIdentifier.RusticWoodBench:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_bench_icon.png");
            case ItemIdentifier.RusticWoodChair:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_chair_icon.png");
            case ItemIdentifier.RusticWoodStool:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_stool_icon.png");
            case ItemIdentifier.RusticWoodRoundTable:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_round_table_icon.png");
            case ItemIdentifier.RusticWoodBigTable:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_big_table_icon.png");
            case ItemIdentifier.RusticWoodCloset:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_closet_icon.png");
            case ItemIdentifier.RusticWoodClock:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_clock_icon.png");
            case ItemIdentifier.RusticWoodLamp:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_lamp_icon.png");
            case ItemIdentifier.RusticWoodChandelier:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_chandelier_icon.png");
            case ItemIdentifier.RusticWoodChest:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/rustic_wood_chest_icon.png");
            // Numbered variants spell the number as a word in the identifier and as a digit in the
            // file: WhiteCandleTwo loads candle_white_2_icon.png.
            case ItemIdentifier.WhiteCandleOne:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/candle_white_1_icon.png");
            case ItemIdentifier.WhiteCandleTwo:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/candle_white_2_icon.png");
            case ItemIdentifier.Backpack:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/backpack_icon.png");
            // The horizontal barrels come after the backpack rather than next to the vertical
            // ones. Case order has no effect on matching, so either position works.
            case ItemIdentifier.LightBarrelHorizontal:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/barrel_light_horizontal_icon.png");
            case ItemIdentifier.DarkBarrelHorizontal:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/barrel_dark_horizontal_icon.png");
            // BasketThree loads basket_3_icon.png, following the same word-to-digit naming as the
            // candles.
            case ItemIdentifier.BasketOne:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/basket_1_icon.png");
            case ItemIdentifier.BasketTwo:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/basket_2_icon.png");
            case ItemIdentifier.BasketThree:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/basket_3_icon.png");
            case ItemIdentifier.LightCrate:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/crate_light_icon.png");
            case ItemIdentifier.DarkCrate:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/crate_dark_icon.png");
            case ItemIdentifier.EmptyCart:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/empty_cart_icon.png");
            case ItemIdentifier.Flaggon:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/flaggon_icon.png");
            case ItemIdentifier.Tankard:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/tankard_icon.png");
            // The leather book variants follow the same numbering: LeatherBookOne loads
            // leather_book_1_icon.png.
            case ItemIdentifier.LeatherBookOne:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_book_1_icon.png");
            case ItemIdentifier.LeatherBookTwo:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_book_2_icon.png");
            case ItemIdentifier.LeatherBookThree:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_book_3_icon.png");
            case ItemIdentifier.LeatherboundChest:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/leatherbound_chest_icon.png");
            case ItemIdentifier.LeatherboundArmoire:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/leatherbound_armoire_icon.png");
            case ItemIdentifier.LeatherboundTable:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/leatherbound_table_icon.png");
            case ItemIdentifier.LeatherChair:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_chair_icon.png");
            case ItemIdentifier.LeatherCouch:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_couch_icon.png");
            case ItemIdentifier.LeatherTableLamp:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_table_lamp_icon.png");
            case ItemIdentifier.LeatherStandingLamp:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_standing_lamp_icon.png");
            case ItemIdentifier.LeatherStool:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/leather_stool_icon.png");
            // The cashmere pieces each have their own file. CashmereCurtain and
            // CashmereDoubleCurtains are separate identifiers with separate textures.
            case ItemIdentifier.CashmereArmchair:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_armchair_icon.png");
            case ItemIdentifier.CashmereCurtain:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_curtain_icon.png");
            case ItemIdentifier.CashmereDoubleCurtains:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_double_curtains_icon.png");
            case ItemIdentifier.CashmereLamp:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_lamp_icon.png");
            case ItemIdentifier.CashmerePillow:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_pillow_icon.png");
            case ItemIdentifier.CashmereRug:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_rug_icon.png");
            case ItemIdentifier.CashmereSofa:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_sofa_icon.png");
            case ItemIdentifier.CashmereStool:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/cashmere_stool_icon.png");
            #endregion
            #region Trophies
            // Trophy icons load from the furniture folder, not from a trophies folder, and their
            // file names start with trophy_. For example, WhiteFoxTrophy loads
            // trophy_white_fox_icon.png.
            case ItemIdentifier.BabySnailTrophy:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_baby_snail_icon.png");
            case ItemIdentifier.SnailTrophy:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_snail_icon.png");
            case ItemIdentifier.ToadTrophy:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_toad_icon.png");
            case ItemIdentifier.SkunkTrophy:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_skunk_icon.png");
            case ItemIdentifier.FoxTrophy:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_fox_icon.png");
            case ItemIdentifier.WhiteFoxTrophy:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_white_fox_icon.png");
            case ItemIdentifier.BabyDeerTrophy:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_baby_deer_icon.png");
            case ItemIdentifier.DeerTrophy:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_deer_icon.png");
            case ItemIdentifier.BoarTrophy:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_boar_icon.png");
            case ItemIdentifier.BatTrophy:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_bat_icon.png");
            case ItemIdentifier.RatTrophy:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_rat_icon.png");
            case ItemIdentifier.ScorpionTrophy:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_scorpion_icon.png");
            case ItemIdentifier.OlmTrophy:
                return GD.Load<Texture2D>("res://assets/items/cosmetics/furniture/trophy_olm_icon.png");
                #endregion
                #endregion
        }

        // Reached when neither switch returned. For example, CatMaidHat with None breaks out of
        // the first switch, has no label in the second, and ends here; so does any identifier
        // listed in neither switch. Returning null instead of a default texture leaves the
        // fallback to the caller.
        return null;
    }
}

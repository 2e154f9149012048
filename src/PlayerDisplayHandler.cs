using Godot;

/// <summary>
/// The class is static, so there is nothing to construct and no instance state; every member is
/// reached through the class name. Outside code therefore refers to the nested part enums at the
/// bottom as PlayerDisplayHandler.WearableTopPart and so on. The static readonly colors are
/// initialized before any static method here first runs. That is why methods near the top can
/// safely return fields that are declared near the bottom.
/// </summary>
public static class PlayerDisplayHandler
{
  public const int ShadowWidth = 48;

  #region Skin Tone

  /// <summary>
  /// Selects one of ten fixed skin colors with a plain switch that has one case per SkinTone member
  /// shown. No arithmetic or blending is involved, so the result is exactly the stored field value.
  /// For example, SkinTone.Three returns _skinToneThree unchanged. Godot's Color is a struct, so
  /// the caller receives its own copy and cannot alter the shared palette field through it.
  /// </summary>
  public static Color GetSkinTone(SkinTone skinTone)
  {
    switch (skinTone)
    {
      // Each case returns a field directly. The ten skin fields are private, so this switch is the
      // only way code outside the class reaches a skin color.
      case SkinTone.One: return _skinToneOne;
      case SkinTone.Two: return _skinToneTwo;
      case SkinTone.Three: return _skinToneThree;
      case SkinTone.Four: return _skinToneFour;
      case SkinTone.Five: return _skinToneFive;
      case SkinTone.Six: return _skinToneSix;
      case SkinTone.Seven: return _skinToneSeven;
      case SkinTone.Eight: return _skinToneEight;
      case SkinTone.Nine: return _skinToneNine;
      case SkinTone.Ten: return _skinToneTen;
    }
    // This line is reached only when skinTone matches none of the ten cases, such as a value cast
    // from an out-of-range integer or a member with no case here. The fallback is Godot's built-in
    // white rather than any palette entry. An unmapped tone therefore shows as white instead of
    // throwing.
    return Colors.White;
  }

  #endregion

  #region Eye Color

  /// <summary>
  /// Maps each of the fourteen listed EyeColor members to its own private palette field, using the
  /// same pattern as the skin tones. Eight of those fields hold the same hex string as the matching
  /// hair base field further down. They are nevertheless separate fields, so retuning an eye color
  /// leaves the hair palette unchanged, and the reverse also holds.
  /// </summary>
  public static Color GetEyeColor(EyeColor eyeColor)
  {
    switch (eyeColor)
    {
      case EyeColor.Red: return _eyeColorRed;
      case EyeColor.Orange: return _eyeColorOrange;
      case EyeColor.Yellow: return _eyeColorYellow;
      case EyeColor.LightGreen: return _eyeColorLightGreen;
      case EyeColor.DarkGreen: return _eyeColorDarkGreen;
      case EyeColor.LightBlue: return _eyeColorLightBlue;
      case EyeColor.DarkBlue: return _eyeColorDarkBlue;
      case EyeColor.Purple: return _eyeColorPurple;
      case EyeColor.Pink: return _eyeColorPink;
      case EyeColor.LightBrown: return _eyeColorLightBrown;
      case EyeColor.DarkBrown: return _eyeColorDarkBrown;
      case EyeColor.White: return _eyeColorWhite;
      case EyeColor.Gray: return _eyeColorGray;
      case EyeColor.Black: return _eyeColorBlack;
    }
    // Any EyeColor value without a case gets white. This differs from the hair color getters,
    // whose fallback is their black palette entry. Here white appears only for values outside the
    // fourteen members that are handled.
    return Colors.White;
  }

  #endregion

  #region Player Equipment

  /// <summary>
  /// Returns true for PropellerHat and for every ItemIdentifier whose numeric value lies within
  /// either of two inclusive ranges: CandelabraStaff through FishbowlStaff, and BeeHat through
  /// RatHat. All of the range endpoints are items that GetWeaponSpriteFrames or
  /// GetHeadwearSpriteFrames load as SpriteFrames. None of those endpoints has a case in the
  /// matching texture getter.
  /// </summary>
  public static bool IsAnimated(ItemIdentifier itemIdentifier)
  {
    // Operator precedence matters here, because && binds tighter than ||. The expression reads as
    // PropellerHat, or (at least CandelabraStaff and at most FishbowlStaff), or (at least BeeHat
    // and at most RatHat). The comparisons use the enum's underlying integers, so the answer
    // depends on the declaration order of ItemIdentifier. Inserting a member between two endpoints
    // adds it to the set, and moving an endpoint changes which items count. For example, any
    // identifier declared between BeeHat and RatHat returns true even if it has no case anywhere
    // else.
    return itemIdentifier == ItemIdentifier.PropellerHat ||
      itemIdentifier >= ItemIdentifier.CandelabraStaff && itemIdentifier <= ItemIdentifier.FishbowlStaff ||
      itemIdentifier >= ItemIdentifier.BeeHat && itemIdentifier <= ItemIdentifier.RatHat;
  }

  #region Headwear

  /// <summary>
  /// Returns the single static image for a headwear item, or null. Items that come in colors are
  /// switched first on the item and then on cosmeticColor; the remaining items ignore cosmeticColor
  /// entirely. cosmeticColor defaults to None, and None has no case in any inner switch, so
  /// omitting the color for a colored item returns null. For example, CandleHeadwear with no color
  /// falls out of its inner switch, breaks out of the item switch and reaches the final return
  /// null. The hats loaded by GetHeadwearSpriteFrames have no case here and also return null.
  /// </summary>
  public static Texture2D? GetHeadwearTexture(ItemIdentifier itemIdentifier, CosmeticColor cosmeticColor = CosmeticColor.None)
  {
    switch (itemIdentifier)
    {
      // Each colored headwear item offers exactly three colors, and which three differs by item.
      // CandleHeadwear takes Pink, Blue and White, while MushroomHeadwear below takes Brown, Red
      // and Purple. Passing a color that the item does not list behaves exactly like passing None.
      case ItemIdentifier.CandleHeadwear:
        switch (cosmeticColor)
        {
          // cacheMode is passed by name so that ResourceLoader.Load's type-hint parameter can be
          // skipped. With CacheMode.Ignore, the requested resource is neither read from nor stored
          // in Godot's resource cache. Two calls for the same path therefore yield two separately
          // loaded Texture2D objects rather than one shared instance.
          case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/candle_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/candle_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/candle_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        // C# forbids falling through from one switch section to the next, so each outer case ends
        // in break for when its inner switch finds no match. Control then leaves the item switch
        // and reaches return null.
        break;
      case ItemIdentifier.MushroomHeadwear:
        switch (cosmeticColor)
        {
          case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/mushroom_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/mushroom_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/mushroom_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.SproutHeadwear:
        switch (cosmeticColor)
        {
          case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/sprout_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.LightGreen: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/sprout_light_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.DarkGreen: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/sprout_dark_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.LilyFlowerHat:
        switch (cosmeticColor)
        {
          case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/lily_flower_hat_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          // CosmeticColor.Orange maps to files named tiger rather than orange. The same
          // Orange-to-tiger pairing recurs for the LilyFlower accessory, staff, top, bottoms and
          // boots. A new LilyFlower asset only resolves if its file follows that naming and a case
          // maps it.
          case CosmeticColor.Orange: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/lily_flower_hat_tiger.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/lily_flower_hat_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.BaseballCap:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/baseball_cap_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/baseball_cap_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/baseball_cap_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // BearEars, BunnyEars, CatEars and DogEars all take Black, Brown and White. None of them has
      // an entry in GetHairState, so they leave the hair state Normal.
      case ItemIdentifier.BearEars:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/bear_ears_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/bear_ears_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/bear_ears_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.BunnyEars:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/bunny_ears_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/bunny_ears_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/bunny_ears_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.CatEars:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/cat_ears_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/cat_ears_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/cat_ears_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.DogEars:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/dog_ears_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/dog_ears_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/dog_ears_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // CamoHat and CowboyHat distinguish DarkBrown from LightBrown, while the Mushroom items and
      // the ear headwear use plain Brown. The passed CosmeticColor must be the exact member a case
      // lists, so DarkBrown never matches an item that only lists Brown.
      case ItemIdentifier.CamoHat:
        switch (cosmeticColor)
        {
          case CosmeticColor.DarkBrown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/camo_hat_dark_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.LightBrown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/camo_hat_light_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Green: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/camo_hat_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.CowboyHat:
        switch (cosmeticColor)
        {
          case CosmeticColor.DarkBrown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/cowboy_hat_dark_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.LightBrown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/cowboy_hat_light_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/cowboy_hat_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.WitchHat:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/witch_hat_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/witch_hat_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/witch_hat_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.MushroomHat:
        switch (cosmeticColor)
        {
          case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/mushroom_hat_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/mushroom_hat_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/mushroom_hat_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // CyberBikerHelmet also appears in GetHairState as Hidden. Equipping it therefore changes
      // the state GetOverridingHairState yields, as well as supplying a texture.
      case ItemIdentifier.CyberBikerHelmet:
        switch (cosmeticColor)
        {
          case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/cyber_biker_helmet_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/cyber_biker_helmet_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/cyber_biker_helmet_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.CatMaidHat:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/cat_maid_hat_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/cat_maid_hat_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/cat_maid_hat_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // SlimeHeadwear has no entry in GetHairState, so it leaves hair Normal. The SlimeFace
      // accessory, by contrast, is listed there as Hidden.
      case ItemIdentifier.SlimeHeadwear:
        switch (cosmeticColor)
        {
          case CosmeticColor.Green: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/slime_headwear_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/slime_headwear_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/slime_headwear_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // From here down, each item has one texture and returns it whatever cosmeticColor holds. The
      // first seven load from assets/player/equipment/headwear; from FlatCap onward, the files
      // come from assets/player/cosmetics/headwear.
      case ItemIdentifier.BasicClothHeadwear: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/headwear/basic_cloth_headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.PaddedCap: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/headwear/padded_cap.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.LeatherHelmet: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/headwear/leather_helmet.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      // The file name is horned_fur_cap.png, not horned_fur_hat.png. The path literal, not the
      // identifier, decides what is loaded, so renaming either side means updating the other.
      case ItemIdentifier.HornedFurHat: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/headwear/horned_fur_cap.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.DeerHelmet: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/headwear/deer_helmet.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.BoarHelmet: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/headwear/boar_helmet.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      // OlmHeadwear loads frills_headwear.png. The identifier does not predict that file name, so
      // searching the asset folder for olm will not find this texture.
      case ItemIdentifier.OlmHeadwear: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/headwear/frills_headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.FlatCap: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/flat_cap.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.SportsCap: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/sports_cap.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.StrawHat: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/straw_hat.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.Bandana: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/bandana.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.Beanie: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/beanie.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      // The beanie variants put beanie first in the file name, which reverses the identifier's
      // word order. For example, BabySnailBeanie loads beanie_baby_snail.png and OlmBeanie loads
      // beanie_olm.png.
      case ItemIdentifier.BabySnailBeanie: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/beanie_baby_snail.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.SnailBeanie: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/beanie_snail.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.ToadBeanie: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/beanie_toad.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.SkunkBeanie: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/beanie_skunk.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.FoxBeanie: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/beanie_fox.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.WhiteFoxBeanie: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/beanie_white_fox.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.DeerBeanie: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/beanie_deer.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.BoarBeanie: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/beanie_boar.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.BatBeanie: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/beanie_bat.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.RatBeanie: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/beanie_rat.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.ScorpionBeanie: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/beanie_scorpion.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.OlmBeanie: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/beanie_olm.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.BucketHat: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/bucket_hat.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.PylonHat: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/pylon_hat.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.TallCowboyHat: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/tall_cowboy_hat.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.BlastAFinnHat: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/blastafinn_hat.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.StrawberryPrincessTiara: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/headwear/strawberry_princess_tiara.png", cacheMode: ResourceLoader.CacheMode.Ignore);
    }
    // Reached by any identifier without a case, by a colored item given an unlisted color, and by
    // every hat that GetHeadwearSpriteFrames handles. The nullable return type reflects that.
    return null;
  }

  /// <summary>
  /// Loads the SpriteFrames resource for seven hats, each stored as a .tres file in a folder named
  /// after the hat. No cosmetic color parameter exists, so each of these hats has a single look.
  /// Any other identifier returns null, including every item that GetHeadwearTexture handles.
  /// </summary>
  public static SpriteFrames? GetHeadwearSpriteFrames(ItemIdentifier itemIdentifier)
  {
    switch (itemIdentifier)
    {
      // PropellerHat is the one hat here that IsAnimated names individually instead of through the
      // BeeHat-to-RatHat range. It is also listed as Covered in GetHairState, while the other six
      // hats here are not listed there.
      case ItemIdentifier.PropellerHat: return ResourceLoader.Load<SpriteFrames>("res://assets/player/cosmetics/headwear/propeller_hat/propeller_hat.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.BeeHat: return ResourceLoader.Load<SpriteFrames>("res://assets/player/cosmetics/headwear/bee_hat/bee_hat.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.DragonflyHat: return ResourceLoader.Load<SpriteFrames>("res://assets/player/cosmetics/headwear/dragonfly_hat/dragonfly_hat.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.LadybugHat: return ResourceLoader.Load<SpriteFrames>("res://assets/player/cosmetics/headwear/ladybug_hat/ladybug_hat.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.FrogHat: return ResourceLoader.Load<SpriteFrames>("res://assets/player/cosmetics/headwear/frog_hat/frog_hat.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.BirdHat: return ResourceLoader.Load<SpriteFrames>("res://assets/player/cosmetics/headwear/bird_hat/bird_hat.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.RatHat: return ResourceLoader.Load<SpriteFrames>("res://assets/player/cosmetics/headwear/rat_hat/rat_hat.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
    }
    // Unlisted identifiers give null. Because of CacheMode.Ignore, each successful call returns a
    // separately loaded SpriteFrames, so edits made to one returned object do not show up in
    // another.
    return null;
  }

  #endregion

  #region Accessory

  /// <summary>
  /// Returns the single texture for an accessory. The folder in each path is ear_accessories,
  /// eye_accessories or face_accessories, but all three groups share this one method. Unlike the
  /// headwear, weapon and garment getters, cosmeticColor has no default here. Every call must
  /// therefore pass a color, even for the single-texture items at the end, which ignore it.
  /// </summary>
  public static Texture2D? GetAccessoryTexture(ItemIdentifier itemIdentifier, CosmeticColor cosmeticColor)
  {
    switch (itemIdentifier)
    {
      // Brush offers Brown, Purple and Gold. The earrings, piercings and glasses below share
      // Black, Silver and Gold instead. Silver appears in no other method in this class.
      case ItemIdentifier.Brush:
        switch (cosmeticColor)
        {
          case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/brush_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/brush_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Gold: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/brush_gold.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.DotEarrings:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/dot_earring_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Silver: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/dot_earring_silver.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Gold: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/dot_earring_gold.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.FeatherAccessory:
        switch (cosmeticColor)
        {
          case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/feather_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/feather_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/feather_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.HeartEarrings:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/heart_earring_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Silver: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/heart_earring_silver.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Gold: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/heart_earring_gold.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.HelixPiercing:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/helix_piercing_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Silver: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/helix_piercing_silver.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Gold: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/helix_piercing_gold.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.HoopEarrings:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/hoop_earring_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Silver: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/hoop_earring_silver.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Gold: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/hoop_earring_gold.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.LeafAccessory:
        switch (cosmeticColor)
        {
          case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/leaf_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.LightGreen: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/leaf_light_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.DarkGreen: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/leaf_dark_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.MoonEarrings:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/moon_earring_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Silver: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/moon_earring_silver.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Gold: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/moon_earring_gold.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // EyePatch is the first item loaded from eye_accessories. Its Red option loads
      // eye_patch_cross.png, so the file chosen for that color is not named after it.
      case ItemIdentifier.EyePatch:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/eye_patch_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/eye_patch_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/eye_patch_cross.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.RoundGlasses:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/round_glasses_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Silver: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/round_glasses_silver.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Gold: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/round_glasses_gold.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.RoundSunglasses:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/round_sunglasses_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Silver: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/round_sunglasses_silver.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Gold: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/round_sunglasses_gold.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.SquareGlasses:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/square_glasses_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Silver: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/square_glasses_silver.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Gold: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/square_glasses_gold.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.SquareSunglasses:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/square_sunglasses_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Silver: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/square_sunglasses_silver.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Gold: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/square_sunglasses_gold.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.EyebrowPiercing:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/eyebrow_piercing_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Silver: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/eyebrow_piercing_silver.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Gold: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/eye_accessories/eyebrow_piercing_gold.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // SeptumPiercing, MushroomAccessory and SlimeFace load from face_accessories.
      // LilyFlowerAccessory, listed between them, comes from ear_accessories, so the case order
      // does not follow the folders.
      case ItemIdentifier.SeptumPiercing:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/face_accessories/septum_piercing_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Silver: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/face_accessories/septum_piercing_silver.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Gold: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/face_accessories/septum_piercing_gold.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.LilyFlowerAccessory:
        switch (cosmeticColor)
        {
          case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/lily_flower_accessory_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Orange: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/lily_flower_accessory_tiger.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/lily_flower_accessory_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.MushroomAccessory:
        switch (cosmeticColor)
        {
          case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/face_accessories/mushroom_accessory_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/face_accessories/mushroom_accessory_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/face_accessories/mushroom_accessory_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // SlimeFace is also the only accessory listed in GetHairState, where it is Hidden. Wearing
      // it therefore hides hair just as the listed helmets do.
      case ItemIdentifier.SlimeFace:
        switch (cosmeticColor)
        {
          case CosmeticColor.Green: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/face_accessories/slime_face_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/face_accessories/slime_face_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/face_accessories/slime_face_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // From here down, each accessory has one texture and ignores the color passed. Cosmos and
      // Rose come from ear_accessories; the masks and the strawberry cheeks come from
      // face_accessories.
      case ItemIdentifier.Cosmos: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/cosmos.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.Rose: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/ear_accessories/rose.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.PlainMask: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/face_accessories/mask_plain.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.CatMask: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/face_accessories/mask_cat.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.TeethMask: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/face_accessories/mask_teeth.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.StrawberryPrincessAccessory: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/face_accessories/strawberry_princess_cheeks.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.BasicMask: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/face_accessories/basic_mask.png", cacheMode: ResourceLoader.CacheMode.Ignore);
    }
    // Returns null for any identifier without a case. It also returns null for a colored accessory
    // given a color it does not list, for instance FeatherAccessory with Gold.
    return null;
  }

  #endregion

  #region Weapons

  /// <summary>
  /// Returns a static staff image, or null. Five staffs pick a file by cosmeticColor, and six have
  /// a single file. The four staffs loaded by GetWeaponSpriteFrames (Fishbowl, Skeletal, Candelabra
  /// and Shadow) have no case here, so they come back null. The default None color matches no inner
  /// case, so a colored staff requested without a color also returns null.
  /// </summary>
  public static Texture2D? GetWeaponTexture(ItemIdentifier itemIdentifier, CosmeticColor cosmeticColor = CosmeticColor.None)
  {
    switch (itemIdentifier)
    {
      // The staff colors mirror the headwear and garments of the same set. For example, CyberBiker
      // offers Blue, Purple and Red everywhere it appears. Only the enum values passed select the
      // file; nothing here ties a staff to the rest of an outfit.
      case ItemIdentifier.LilyFlowerStaff:
        switch (cosmeticColor)
        {
          case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/lily_flower_staff_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Orange: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/lily_flower_staff_tiger.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/lily_flower_staff_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.MushroomStaff:
        switch (cosmeticColor)
        {
          case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/mushroom_staff_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/mushroom_staff_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/mushroom_staff_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.CyberBikerStaff:
        switch (cosmeticColor)
        {
          case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/cyber_biker_staff_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/cyber_biker_staff_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/cyber_biker_staff_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.CatMaidStaff:
        switch (cosmeticColor)
        {
          case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/cat_maid_staff_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/cat_maid_staff_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/cat_maid_staff_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.SlimeStaff:
        switch (cosmeticColor)
        {
          case CosmeticColor.Green: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/slime_staff_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/slime_staff_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/slime_staff_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // BasicStaff, NatureStaff and WidowStaff load from equipment/weapons. The other three
      // single-file staffs load from cosmetics/weapons.
      case ItemIdentifier.BasicStaff: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/weapons/basic_staff.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.NatureStaff: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/weapons/nature_staff.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.WidowStaff: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/weapons/widow_staff.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.StrawberryPrincessStaff: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/strawberry_princess_staff.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.SunflowerStaff: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/sunflower_staff.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.LionStaff: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/weapons/lion_staff.png", cacheMode: ResourceLoader.CacheMode.Ignore);
    }
    // Returns null for unlisted identifiers, for colored staffs with None or an unlisted color,
    // and for the four staffs handled as SpriteFrames.
    return null;
  }

  /// <summary>
  /// Loads the .tres SpriteFrames for four staffs, each from its own folder under
  /// cosmetics/weapons. Two of these four, CandelabraStaff and FishbowlStaff, are the endpoints of
  /// IsAnimated's staff range. Whether SkeletalStaff and ShadowStaff fall inside that range depends
  /// on ItemIdentifier's declaration order.
  /// </summary>
  public static SpriteFrames? GetWeaponSpriteFrames(ItemIdentifier itemIdentifier)
  {
    switch (itemIdentifier)
    {
      // FishbowlStaff is listed first here, although CandelabraStaff is the lower bound of
      // IsAnimated's staff range. Case order has no bearing on that range, which depends only on
      // the enum.
      case ItemIdentifier.FishbowlStaff: return ResourceLoader.Load<SpriteFrames>("res://assets/player/cosmetics/weapons/fishbowl_staff/fishbowl_staff.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.SkeletalStaff: return ResourceLoader.Load<SpriteFrames>("res://assets/player/cosmetics/weapons/skeletal_staff/skeletal_staff.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.CandelabraStaff: return ResourceLoader.Load<SpriteFrames>("res://assets/player/cosmetics/weapons/candelabra_staff/candelabra_staff.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
      case ItemIdentifier.ShadowStaff: return ResourceLoader.Load<SpriteFrames>("res://assets/player/cosmetics/weapons/shadow_staff/shadow_staff.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
    }
    // Any other identifier gives null, including every staff that GetWeaponTexture handles.
    return null;
  }

  #endregion

  #region Top

  /// <summary>
  /// Returns the texture for one layer of a top, so drawing every layer of a garment takes one call
  /// per WearableTopPart. The switch goes by item, then by part, then, for the colored sets, by
  /// cosmeticColor. A part the item does not provide returns null. For example, TankTop with
  /// FrontSleeve returns null, as does any top other than SnailShellTop and BatWingsTop asked for
  /// Behind.
  /// </summary>
  public static Texture2D? GetTopTexture(ItemIdentifier itemIdentifier, WearableTopPart wearableTopPart, CosmeticColor cosmeticColor = CosmeticColor.None)
  {
    switch (itemIdentifier)
    {
      // The first six tops load from equipment/tops, each in its own folder holding torso,
      // front_sleeve and back_sleeve files, plus behind for two of them. From TiedShirt onward,
      // the folders are under cosmetics/tops.
      case ItemIdentifier.BasicClothShirt:
        switch (wearableTopPart)
        {
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/basic_cloth_shirt/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/basic_cloth_shirt/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/basic_cloth_shirt/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.LeatherChestPiece:
        switch (wearableTopPart)
        {
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/leather_chest_piece/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/leather_chest_piece/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/leather_chest_piece/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.FurCoat:
        switch (wearableTopPart)
        {
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/fur_coat/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/fur_coat/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/fur_coat/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // SnailShellTop has a fourth layer, Behind, loaded from behind.png. The order of cases
      // within the inner switch is irrelevant, because each case is matched by value.
      case ItemIdentifier.SnailShellTop:
        switch (wearableTopPart)
        {
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/snail_shell_top/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/snail_shell_top/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/snail_shell_top/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.Behind: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/snail_shell_top/behind.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.FoxTop:
        switch (wearableTopPart)
        {
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/fox_top/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/fox_top/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/fox_top/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // BatWingsTop is the other top with a Behind layer. Every remaining top returns null for
      // Behind.
      case ItemIdentifier.BatWingsTop:
        switch (wearableTopPart)
        {
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/bat_wings_top/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/bat_wings_top/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/bat_wings_top/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.Behind: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/tops/bat_wings_top/behind.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // The TiedShirt identifier loads from a folder named front_tied_shirt. TiedCropTop further
      // down is a separate item with its own tied_crop_top folder.
      case ItemIdentifier.TiedShirt:
        switch (wearableTopPart)
        {
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/front_tied_shirt/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/front_tied_shirt/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/front_tied_shirt/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // TankTop supplies only a torso layer, so both sleeve parts and Behind fall out of the inner
      // switch and reach return null. TankTopCropTop below behaves the same way.
      case ItemIdentifier.TankTop:
        switch (wearableTopPart)
        {
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/tank_top/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.LongSleeveShirt:
        switch (wearableTopPart)
        {
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/long_sleeve_shirt/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/long_sleeve_shirt/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/long_sleeve_shirt/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // LilyFlowerTop is the first top colored per part: the part switch picks the layer, and a
      // nested color switch picks the white, pink or tiger file. All three parts offer the same
      // three colors, so a color valid for one layer is valid for every layer.
      case ItemIdentifier.LilyFlowerTop:
        switch (wearableTopPart)
        {
          case WearableTopPart.Torso:
            switch (cosmeticColor)
            {
              case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/lily_flower_top/torso_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/lily_flower_top/torso_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Orange: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/lily_flower_top/torso_tiger.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            // This break ends the Torso section of the part switch when the color switch found no
            // match, for example LilyFlowerTop Torso with Red. Control then passes the outer break
            // and reaches return null.
            break;
          case WearableTopPart.FrontSleeve:
            switch (cosmeticColor)
            {
              case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/lily_flower_top/front_sleeve_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/lily_flower_top/front_sleeve_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Orange: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/lily_flower_top/front_sleeve_tiger.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableTopPart.BackSleeve:
            switch (cosmeticColor)
            {
              case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/lily_flower_top/back_sleeve_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/lily_flower_top/back_sleeve_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Orange: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/lily_flower_top/back_sleeve_tiger.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        // Leaves the item switch for LilyFlowerTop when Behind or another unmatched part is
        // requested.
        break;
      case ItemIdentifier.ButtonUpShirt:
        switch (wearableTopPart)
        {
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/button_up_shirt/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/button_up_shirt/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/button_up_shirt/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.CropTop:
        switch (wearableTopPart)
        {
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/crop_top/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/crop_top/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/crop_top/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.LayeredVNeck:
        switch (wearableTopPart)
        {
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/layered_v_neck/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/layered_v_neck/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/layered_v_neck/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.OversizedShirt:
        switch (wearableTopPart)
        {
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/oversized_shirt/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/oversized_shirt/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/oversized_shirt/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.SuspendersShirt:
        switch (wearableTopPart)
        {
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/suspenders_shirt/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/suspenders_shirt/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/suspenders_shirt/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.Sweater:
        switch (wearableTopPart)
        {
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/sweater/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/sweater/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/sweater/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.TankTopCropTop:
        switch (wearableTopPart)
        {
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/tank_top_crop_top/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.TiedCropTop:
        switch (wearableTopPart)
        {
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/tied_crop_top/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/tied_crop_top/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/tied_crop_top/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.TuckedInShirt:
        switch (wearableTopPart)
        {
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/tucked_in_shirt/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/tucked_in_shirt/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/tucked_in_shirt/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.VNeck:
        switch (wearableTopPart)
        {
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/v_neck/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/v_neck/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/v_neck/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.WideSleeveButtonUpShirt:
        switch (wearableTopPart)
        {
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/wide_sleeve_button_up_shirt/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/wide_sleeve_button_up_shirt/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/wide_sleeve_button_up_shirt/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.MushroomTop:
        switch (wearableTopPart)
        {
          case WearableTopPart.BackSleeve:
            switch (cosmeticColor)
            {
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/mushroom_top/back_sleeve_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/mushroom_top/back_sleeve_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/mushroom_top/back_sleeve_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableTopPart.Torso:
            switch (cosmeticColor)
            {
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/mushroom_top/torso_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/mushroom_top/torso_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/mushroom_top/torso_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableTopPart.FrontSleeve:
            switch (cosmeticColor)
            {
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/mushroom_top/front_sleeve_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/mushroom_top/front_sleeve_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/mushroom_top/front_sleeve_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
      // CyberBikerTop stores its colors as separate folders, such as cyber_biker_top_blue, each
      // holding torso, front_sleeve and back_sleeve. MushroomTop, CatMaidTop and SlimeTop instead
      // add the color as a file-name suffix.
      case ItemIdentifier.CyberBikerTop:
        switch (wearableTopPart)
        {
          case WearableTopPart.Torso:
            switch (cosmeticColor)
            {
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cyber_biker/cyber_biker_top_blue/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cyber_biker/cyber_biker_top_purple/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cyber_biker/cyber_biker_top_red/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableTopPart.FrontSleeve:
            switch (cosmeticColor)
            {
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cyber_biker/cyber_biker_top_blue/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cyber_biker/cyber_biker_top_purple/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cyber_biker/cyber_biker_top_red/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableTopPart.BackSleeve:
            switch (cosmeticColor)
            {
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cyber_biker/cyber_biker_top_blue/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cyber_biker/cyber_biker_top_purple/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cyber_biker/cyber_biker_top_red/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
      // StrawberryPrincessTop ignores cosmeticColor, as do the tiara, cheeks accessory, staff,
      // skirt and shoes of the same name.
      case ItemIdentifier.StrawberryPrincessTop:
        switch (wearableTopPart)
        {
          case WearableTopPart.Torso: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/strawberry_princess_top/torso.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.FrontSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/strawberry_princess_top/front_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableTopPart.BackSleeve: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/strawberry_princess_top/back_sleeve.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.CatMaidTop:
        switch (wearableTopPart)
        {
          case WearableTopPart.Torso:
            switch (cosmeticColor)
            {
              case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cat_maid_top/torso_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cat_maid_top/torso_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cat_maid_top/torso_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableTopPart.FrontSleeve:
            switch (cosmeticColor)
            {
              case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cat_maid_top/front_sleeve_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cat_maid_top/front_sleeve_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cat_maid_top/front_sleeve_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableTopPart.BackSleeve:
            switch (cosmeticColor)
            {
              case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cat_maid_top/back_sleeve_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cat_maid_top/back_sleeve_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/cat_maid_top/back_sleeve_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
      case ItemIdentifier.SlimeTop:
        switch (wearableTopPart)
        {
          case WearableTopPart.Torso:
            switch (cosmeticColor)
            {
              case CosmeticColor.Green: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/slime_top/torso_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/slime_top/torso_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/slime_top/torso_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableTopPart.FrontSleeve:
            switch (cosmeticColor)
            {
              case CosmeticColor.Green: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/slime_top/front_sleeve_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/slime_top/front_sleeve_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/slime_top/front_sleeve_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableTopPart.BackSleeve:
            switch (cosmeticColor)
            {
              case CosmeticColor.Green: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/slime_top/back_sleeve_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/slime_top/back_sleeve_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/tops/slime_top/back_sleeve_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
    }
    // The common exit for unknown tops, parts an item does not supply, and unlisted colors. Every
    // nested break leads here.
    return null;
  }

  #endregion

  #region Gloves

  /// <summary>
  /// Returns one glove layer, front or back, for an item. The first three gloves have fixed
  /// textures under equipment/gloves, while the three cosmetic sets choose their front and back
  /// files by cosmeticColor. With the default None color, a cosmetic glove returns null for both
  /// parts.
  /// </summary>
  public static Texture2D? GetGloveTexture(ItemIdentifier itemIdentifier, WearableGlovePart wearableGlovePart, CosmeticColor cosmeticColor = CosmeticColor.None)
  {
    switch (itemIdentifier)
    {
      // Each plain glove folder holds exactly front.png and back.png. These match the two members
      // of WearableGlovePart, so both parts of a plain glove resolve.
      case ItemIdentifier.LeatherGloves:
        switch (wearableGlovePart)
        {
          case WearableGlovePart.BackGlove: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/gloves/leather_gloves/back.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableGlovePart.FrontGlove: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/gloves/leather_gloves/front.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.FurGloves:
        switch (wearableGlovePart)
        {
          case WearableGlovePart.BackGlove: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/gloves/fur_gloves/back.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableGlovePart.FrontGlove: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/gloves/fur_gloves/front.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.ScorpionPincerGloves:
        switch (wearableGlovePart)
        {
          case WearableGlovePart.BackGlove: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/gloves/scorpion_pincer_gloves/back.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableGlovePart.FrontGlove: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/gloves/scorpion_pincer_gloves/front.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // CyberBikerGloves keeps all its colors in one cyber_biker folder, with names such as
      // back_blue and front_red. This differs from the per-color folders that CyberBikerTop uses.
      case ItemIdentifier.CyberBikerGloves:
        switch (wearableGlovePart)
        {
          case WearableGlovePart.BackGlove:
            switch (cosmeticColor)
            {
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/cyber_biker/back_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/cyber_biker/back_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/cyber_biker/back_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableGlovePart.FrontGlove:
            switch (cosmeticColor)
            {
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/cyber_biker/front_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/cyber_biker/front_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/cyber_biker/front_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
      // CatMaidGloves lists FrontGlove before BackGlove; section order has no effect on matching.
      case ItemIdentifier.CatMaidGloves:
        switch (wearableGlovePart)
        {
          case WearableGlovePart.FrontGlove:
            switch (cosmeticColor)
            {
              case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/cat_maid_gloves/front_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/cat_maid_gloves/front_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/cat_maid_gloves/front_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableGlovePart.BackGlove:
            switch (cosmeticColor)
            {
              case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/cat_maid_gloves/back_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/cat_maid_gloves/back_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/cat_maid_gloves/back_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
      case ItemIdentifier.SlimeGloves:
        switch (wearableGlovePart)
        {
          case WearableGlovePart.BackGlove:
            switch (cosmeticColor)
            {
              case CosmeticColor.Green: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/slime_gloves/back_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/slime_gloves/back_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/slime_gloves/back_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableGlovePart.FrontGlove:
            switch (cosmeticColor)
            {
              case CosmeticColor.Green: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/slime_gloves/front_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/slime_gloves/front_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/gloves/slime_gloves/front_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
    }
    // Reached for identifiers that are not gloves, for cosmetic gloves with an unlisted color, and
    // for any WearableGlovePart value outside the two named ones.
    return null;
  }

  #endregion

  #region Bottom

  /// <summary>
  /// Returns one layer of a bottom garment. Every item here has the Bottom layer. RatTailPants is
  /// the only item that also supplies Behind, so Behind returns null for all the others. The
  /// colored sets nest a cosmeticColor switch under Bottom, so omitting the color for those items
  /// gives null.
  /// </summary>
  public static Texture2D? GetBottomTexture(ItemIdentifier itemIdentifier, WearableBottomPart wearableBottomPart, CosmeticColor cosmeticColor = CosmeticColor.None)
  {
    switch (itemIdentifier)
    {
      // The first three items load a single png directly under equipment/bottoms, with no per-item
      // folder. RatTailPants, by contrast, keeps its two layers in a rat_tail_pants folder.
      case ItemIdentifier.BasicClothPants:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/bottoms/basic_cloth_pants.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.LeatherPants:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/bottoms/leather_pants.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.FurPants:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/bottoms/fur_pants.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // RatTailPants pairs bottom.png with behind.png. This is the only case in the method that
      // handles WearableBottomPart.Behind.
      case ItemIdentifier.RatTailPants:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/bottoms/rat_tail_pants/bottom.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableBottomPart.Behind: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/bottoms/rat_tail_pants/behind.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.Shorts:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/shorts.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.SportyPants:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/sporty_pants.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.TightPants:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/tight_pants.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // LilyFlowerBottoms again maps Orange to a tiger file. The color switch sits inside the
      // Bottom case, so a request for Behind never consults the color.
      case ItemIdentifier.LilyFlowerBottoms:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom:
            switch (cosmeticColor)
            {
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/lily_flower_bottoms_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Orange: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/lily_flower_bottoms_tiger.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/lily_flower_bottoms_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
      case ItemIdentifier.BaggyPants:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/baggy_pants.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.MushroomBottoms:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom:
            switch (cosmeticColor)
            {
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/mushroom_bottoms_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/mushroom_bottoms_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/mushroom_bottoms_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
      case ItemIdentifier.CyberBikerBottoms:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom:
            switch (cosmeticColor)
            {
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/cyber_biker_bottoms_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/cyber_biker_bottoms_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/cyber_biker_bottoms_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
      case ItemIdentifier.LongSkirt:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/long_skirt.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.StrawberryPrincessSkirt:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/strawberry_princess_skirt.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.CatMaidBottoms:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom:
            switch (cosmeticColor)
            {
              case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/cat_maid_bottoms_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/cat_maid_bottoms_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/cat_maid_bottoms_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
      // The identifier is SlimeBottoms, but the files are named slime_pants with a green, pink or
      // blue suffix.
      case ItemIdentifier.SlimeBottoms:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom:
            switch (cosmeticColor)
            {
              case CosmeticColor.Green: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/slime_pants_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/slime_pants_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/slime_pants_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
      case ItemIdentifier.ShortSkirt:
        switch (wearableBottomPart)
        {
          case WearableBottomPart.Bottom: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/bottoms/short_skirt.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
    }
    // Returns null for identifiers that are not bottoms, for unlisted parts, and for unlisted
    // colors.
    return null;
  }

  #endregion

  #region Shoe

  /// <summary>
  /// Returns one shoe layer, front or back. Four shoes load from equipment/shoes and the rest from
  /// cosmetics/shoes. LilyFlowerBoots, MushroomShoes, CyberBikerBoots, CatMaidShoes and SlimeShoes
  /// select by cosmeticColor under each part. Those five need a listed color for either part to
  /// resolve; with the default None, both parts return null.
  /// </summary>
  public static Texture2D? GetShoeTexture(ItemIdentifier itemIdentifier, WearableShoePart wearableShoePart, CosmeticColor cosmeticColor = CosmeticColor.None)
  {
    switch (itemIdentifier)
    {
      // Each plain shoe folder holds back.png and front.png, matching the two members of
      // WearableShoePart.
      case ItemIdentifier.BasicClothShoes:
        switch (wearableShoePart)
        {
          case WearableShoePart.BackShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/shoes/basic_cloth_shoes/back.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableShoePart.FrontShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/shoes/basic_cloth_shoes/front.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.LeatherBoots:
        switch (wearableShoePart)
        {
          case WearableShoePart.BackShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/shoes/leather_boots/back.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableShoePart.FrontShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/shoes/leather_boots/front.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.FurBoots:
        switch (wearableShoePart)
        {
          case WearableShoePart.BackShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/shoes/fur_boots/back.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableShoePart.FrontShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/shoes/fur_boots/front.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.ToadRainBoots:
        switch (wearableShoePart)
        {
          case WearableShoePart.BackShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/shoes/toad_rain_boots/back.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableShoePart.FrontShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/equipment/shoes/toad_rain_boots/front.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.SportyShoes:
        switch (wearableShoePart)
        {
          case WearableShoePart.BackShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/sporty_shoes/back.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableShoePart.FrontShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/sporty_shoes/front.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.MidLengthBoots:
        switch (wearableShoePart)
        {
          case WearableShoePart.BackShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/mid_length_boots/back.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableShoePart.FrontShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/mid_length_boots/front.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.KneeLengthBoots:
        switch (wearableShoePart)
        {
          case WearableShoePart.BackShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/knee_length_boots/back.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableShoePart.FrontShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/knee_length_boots/front.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      // LilyFlowerBoots lists Pink, White and Orange for both parts, and Orange loads the tiger
      // file as elsewhere.
      case ItemIdentifier.LilyFlowerBoots:
        switch (wearableShoePart)
        {
          case WearableShoePart.BackShoe:
            switch (cosmeticColor)
            {
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/lily_flower_boots/back_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/lily_flower_boots/back_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Orange: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/lily_flower_boots/back_tiger.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableShoePart.FrontShoe:
            switch (cosmeticColor)
            {
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/lily_flower_boots/front_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.White: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/lily_flower_boots/front_white.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Orange: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/lily_flower_boots/front_tiger.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
      case ItemIdentifier.MushroomShoes:
        switch (wearableShoePart)
        {
          case WearableShoePart.BackShoe:
            switch (cosmeticColor)
            {
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/mushroom_shoes/back_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/mushroom_shoes/back_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/mushroom_shoes/back_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableShoePart.FrontShoe:
            switch (cosmeticColor)
            {
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/mushroom_shoes/front_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Brown: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/mushroom_shoes/front_brown.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/mushroom_shoes/front_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
      case ItemIdentifier.CyberBikerBoots:
        switch (wearableShoePart)
        {
          case WearableShoePart.BackShoe:
            switch (cosmeticColor)
            {
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/cyber_biker/back_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/cyber_biker/back_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/cyber_biker/back_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableShoePart.FrontShoe:
            switch (cosmeticColor)
            {
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/cyber_biker/front_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Purple: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/cyber_biker/front_purple.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/cyber_biker/front_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
      case ItemIdentifier.StrawberryPrincessShoes:
        switch (wearableShoePart)
        {
          case WearableShoePart.BackShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/strawberry_princess_shoes/back.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableShoePart.FrontShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/strawberry_princess_shoes/front.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
      case ItemIdentifier.CatMaidShoes:
        switch (wearableShoePart)
        {
          case WearableShoePart.BackShoe:
            switch (cosmeticColor)
            {
              case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/cat_maid_shoes/back_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/cat_maid_shoes/back_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/cat_maid_shoes/back_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableShoePart.FrontShoe:
            switch (cosmeticColor)
            {
              case CosmeticColor.Black: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/cat_maid_shoes/front_black.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/cat_maid_shoes/front_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Red: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/cat_maid_shoes/front_red.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
      case ItemIdentifier.SlimeShoes:
        switch (wearableShoePart)
        {
          case WearableShoePart.BackShoe:
            switch (cosmeticColor)
            {
              case CosmeticColor.Green: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/slime_shoes/back_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/slime_shoes/back_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/slime_shoes/back_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
          case WearableShoePart.FrontShoe:
            switch (cosmeticColor)
            {
              case CosmeticColor.Green: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/slime_shoes/front_green.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Pink: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/slime_shoes/front_pink.png", cacheMode: ResourceLoader.CacheMode.Ignore);
              case CosmeticColor.Blue: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/slime_shoes/front_blue.png", cacheMode: ResourceLoader.CacheMode.Ignore);
            }
            break;
        }
        break;
      // Flats, the last case, is a plain two-file shoe under cosmetics/shoes.
      case ItemIdentifier.Flats:
        switch (wearableShoePart)
        {
          case WearableShoePart.BackShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/flats/back.png", cacheMode: ResourceLoader.CacheMode.Ignore);
          case WearableShoePart.FrontShoe: return ResourceLoader.Load<Texture2D>("res://assets/player/cosmetics/shoes/flats/front.png", cacheMode: ResourceLoader.CacheMode.Ignore);
        }
        break;
    }
    // Unlisted items, parts or colors end here with null.
    return null;
  }

  #endregion

  #endregion

  #region Appearance

  #region Face

  /// <summary>
  /// FaceStyle members One through Fifteen map to face_01.png through face_15.png, with the member
  /// name written as a two-digit number. For example, FaceStyle.Nine loads face_09.png. A style
  /// outside these fifteen returns null.
  /// </summary>
  public static Texture2D? GetFaceTexture(FaceStyle faceStyle)
  {
    switch (faceStyle)
    {
      // Face images sit directly in assets/player/face. The eye and hair textures, by contrast,
      // use one folder per style number.
      case FaceStyle.One: return ResourceLoader.Load<Texture2D>("res://assets/player/face/face_01.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Two: return ResourceLoader.Load<Texture2D>("res://assets/player/face/face_02.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Three: return ResourceLoader.Load<Texture2D>("res://assets/player/face/face_03.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Four: return ResourceLoader.Load<Texture2D>("res://assets/player/face/face_04.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Five: return ResourceLoader.Load<Texture2D>("res://assets/player/face/face_05.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Six: return ResourceLoader.Load<Texture2D>("res://assets/player/face/face_06.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Seven: return ResourceLoader.Load<Texture2D>("res://assets/player/face/face_07.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Eight: return ResourceLoader.Load<Texture2D>("res://assets/player/face/face_08.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Nine: return ResourceLoader.Load<Texture2D>("res://assets/player/face/face_09.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Ten: return ResourceLoader.Load<Texture2D>("res://assets/player/face/face_10.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Eleven: return ResourceLoader.Load<Texture2D>("res://assets/player/face/face_11.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Twelve: return ResourceLoader.Load<Texture2D>("res://assets/player/face/face_12.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Thirteen: return ResourceLoader.Load<Texture2D>("res://assets/player/face/face_13.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Fourteen: return ResourceLoader.Load<Texture2D>("res://assets/player/face/face_14.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Fifteen: return ResourceLoader.Load<Texture2D>("res://assets/player/face/face_15.png", cacheMode: ResourceLoader.CacheMode.Ignore);
    }
    return null;
  }

  /// <summary>
  /// Seven mouth styles map the same way to mouth_01.png through mouth_07.png; any other MouthStyle
  /// value returns null. Mouth and face are chosen independently, each from its own enum.
  /// </summary>
  public static Texture2D? GetMouthTexture(MouthStyle mouthStyle)
  {
    switch (mouthStyle)
    {
      case MouthStyle.One: return ResourceLoader.Load<Texture2D>("res://assets/player/mouth/mouth_01.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case MouthStyle.Two: return ResourceLoader.Load<Texture2D>("res://assets/player/mouth/mouth_02.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case MouthStyle.Three: return ResourceLoader.Load<Texture2D>("res://assets/player/mouth/mouth_03.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case MouthStyle.Four: return ResourceLoader.Load<Texture2D>("res://assets/player/mouth/mouth_04.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case MouthStyle.Five: return ResourceLoader.Load<Texture2D>("res://assets/player/mouth/mouth_05.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case MouthStyle.Six: return ResourceLoader.Load<Texture2D>("res://assets/player/mouth/mouth_06.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case MouthStyle.Seven: return ResourceLoader.Load<Texture2D>("res://assets/player/mouth/mouth_07.png", cacheMode: ResourceLoader.CacheMode.Ignore);
    }
    return null;
  }

  #endregion

  #region Eyes

  /// <summary>
  /// The eye base texture is chosen by FaceStyle, so the face style also determines which eye base
  /// is loaded. Each style has its own numbered folder; for example, FaceStyle.Four loads
  /// eyes/04/base_04.png. All fifteen styles have a base image.
  /// </summary>
  public static Texture2D? GetEyesBaseTexture(FaceStyle faceStyle)
  {
    switch (faceStyle)
    {
      // Folder and file both carry the same two-digit number, for example eyes/12/base_12.png.
      case FaceStyle.One: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/01/base_01.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Two: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/02/base_02.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Three: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/03/base_03.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Four: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/04/base_04.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Five: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/05/base_05.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Six: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/06/base_06.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Seven: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/07/base_07.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Eight: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/08/base_08.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Nine: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/09/base_09.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Ten: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/10/base_10.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Eleven: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/11/base_11.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Twelve: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/12/base_12.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Thirteen: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/13/base_13.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Fourteen: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/14/base_14.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Fifteen: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/15/base_15.png", cacheMode: ResourceLoader.CacheMode.Ignore);
    }
    return null;
  }

  /// <summary>
  /// Highlights are also keyed by FaceStyle and come from the same numbered folders as the base
  /// images. Only thirteen styles have a case here: FaceStyle.Four and FaceStyle.Five are not
  /// listed and return null. Loading base and highlights for those two faces gives a texture for
  /// the base and null for the highlights.
  /// </summary>
  public static Texture2D? GetEyesHighlightsTexture(FaceStyle faceStyle)
  {
    switch (faceStyle)
    {
      case FaceStyle.One: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/01/highlights_01.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Two: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/02/highlights_02.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Three: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/03/highlights_03.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      // The cases jump from Three to Six, so this method builds no path into folders 04 and 05.
      case FaceStyle.Six: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/06/highlights_06.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Seven: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/07/highlights_07.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Eight: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/08/highlights_08.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Nine: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/09/highlights_09.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Ten: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/10/highlights_10.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Eleven: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/11/highlights_11.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Twelve: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/12/highlights_12.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Thirteen: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/13/highlights_13.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Fourteen: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/14/highlights_14.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case FaceStyle.Fifteen: return ResourceLoader.Load<Texture2D>("res://assets/player/eyes/15/highlights_15.png", cacheMode: ResourceLoader.CacheMode.Ignore);
    }
    return null;
  }

  #endregion

  #region Hair

  /// <summary>
  /// There are thirty-two hair styles, each in a numbered folder from 01 to 32 holding base.png,
  /// highlights.png and headwear.png; this method returns base.png. For example,
  /// HairStyle.TwentyOne loads hair/21/base.png. Unlisted values return null.
  /// </summary>
  public static Texture2D? GetHairBaseTexture(HairStyle hairStyle)
  {
    switch (hairStyle)
    {
      // Every hair folder uses the same three file names, so only the folder number distinguishes
      // one style from another.
      case HairStyle.One: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/01/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Two: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/02/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Three: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/03/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Four: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/04/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Five: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/05/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Six: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/06/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Seven: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/07/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Eight: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/08/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Nine: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/09/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Ten: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/10/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Eleven: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/11/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Twelve: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/12/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Thirteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/13/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Fourteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/14/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Fifteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/15/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Sixteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/16/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Seventeen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/17/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Eighteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/18/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Nineteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/19/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Twenty: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/20/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyOne: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/21/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyTwo: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/22/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyThree: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/23/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyFour: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/24/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyFive: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/25/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentySix: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/26/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentySeven: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/27/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyEight: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/28/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyNine: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/29/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Thirty: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/30/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.ThirtyOne: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/31/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.ThirtyTwo: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/32/base.png", cacheMode: ResourceLoader.CacheMode.Ignore);
    }
    return null;
  }

  /// <summary>
  /// Returns highlights.png from the same folder as the base texture for the same style.
  /// GetHairBaseColor and GetHairHighlightsColor supply a separate color for each of the two
  /// textures.
  /// </summary>
  public static Texture2D? GetHairHighlightsTexture(HairStyle hairStyle)
  {
    switch (hairStyle)
    {
      case HairStyle.One: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/01/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Two: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/02/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Three: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/03/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Four: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/04/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Five: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/05/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Six: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/06/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Seven: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/07/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Eight: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/08/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Nine: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/09/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Ten: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/10/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Eleven: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/11/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Twelve: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/12/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Thirteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/13/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Fourteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/14/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Fifteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/15/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Sixteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/16/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Seventeen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/17/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Eighteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/18/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Nineteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/19/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Twenty: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/20/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyOne: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/21/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyTwo: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/22/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyThree: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/23/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyFour: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/24/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyFive: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/25/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentySix: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/26/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentySeven: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/27/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyEight: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/28/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyNine: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/29/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Thirty: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/30/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.ThirtyOne: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/31/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.ThirtyTwo: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/32/highlights.png", cacheMode: ResourceLoader.CacheMode.Ignore);
    }
    return null;
  }

  /// <summary>
  /// Returns headwear.png from the style's numbered folder, a third hair texture alongside base and
  /// highlights. Every one of the thirty-two styles has this file mapped.
  /// </summary>
  public static Texture2D? GetHeadwearHairTexture(HairStyle hairStyle)
  {
    switch (hairStyle)
    {
      case HairStyle.One: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/01/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Two: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/02/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Three: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/03/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Four: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/04/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Five: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/05/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Six: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/06/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Seven: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/07/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Eight: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/08/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Nine: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/09/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Ten: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/10/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Eleven: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/11/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Twelve: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/12/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Thirteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/13/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Fourteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/14/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Fifteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/15/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Sixteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/16/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Seventeen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/17/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Eighteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/18/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Nineteen: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/19/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Twenty: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/20/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyOne: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/21/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyTwo: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/22/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyThree: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/23/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyFour: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/24/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyFive: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/25/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentySix: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/26/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentySeven: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/27/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyEight: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/28/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.TwentyNine: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/29/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.Thirty: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/30/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.ThirtyOne: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/31/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case HairStyle.ThirtyTwo: return ResourceLoader.Load<Texture2D>("res://assets/player/hair/32/headwear.png", cacheMode: ResourceLoader.CacheMode.Ignore);
    }
    return null;
  }

  /// <summary>
  /// Maps thirteen HairColor members to base colors. Any value outside those thirteen cases yields
  /// _hairBaseBlack from the final return. Several entries share hex strings with the eye palette,
  /// and _hairBaseDarkBlue matches CosmeticBlue, but each is its own field.
  /// </summary>
  public static Color GetHairBaseColor(HairColor hairColor)
  {
    switch (hairColor)
    {
      case HairColor.Red: return _hairBaseRed;
      case HairColor.Orange: return _hairBaseOrange;
      case HairColor.Yellow: return _hairBaseYellow;
      case HairColor.LightGreen: return _hairBaseLightGreen;
      case HairColor.DarkGreen: return _hairBaseDarkGreen;
      case HairColor.LightBlue: return _hairBaseLightBlue;
      case HairColor.DarkBlue: return _hairBaseDarkBlue;
      case HairColor.Purple: return _hairBasePurple;
      case HairColor.Pink: return _hairBasePink;
      case HairColor.LightBrown: return _hairBaseLightBrown;
      case HairColor.DarkBrown: return _hairBaseDarkBrown;
      case HairColor.White: return _hairBaseWhite;
      case HairColor.Gray: return _hairBaseGray;
    }
    // Unlike the skin and eye getters, the fallback here is a palette color rather than white. A
    // hair color with no case therefore gets the _hairBaseBlack value.
    return _hairBaseBlack;
  }

  /// <summary>
  /// The highlight counterpart of GetHairBaseColor, with the same thirteen cases in the same order
  /// and a matching fallback. For any HairColor, the base and its highlight therefore come from the
  /// same branch.
  /// </summary>
  public static Color GetHairHighlightsColor(HairColor hairColor)
  {
    switch (hairColor)
    {
      case HairColor.Red: return _hairHighlightsRed;
      case HairColor.Orange: return _hairHighlightsOrange;
      case HairColor.Yellow: return _hairHighlightsYellow;
      case HairColor.LightGreen: return _hairHighlightsLightGreen;
      case HairColor.DarkGreen: return _hairHighlightsDarkGreen;
      case HairColor.LightBlue: return _hairHighlightsLightBlue;
      case HairColor.DarkBlue: return _hairHighlightsDarkBlue;
      case HairColor.Purple: return _hairHighlightsPurple;
      case HairColor.Pink: return _hairHighlightsPink;
      case HairColor.LightBrown: return _hairHighlightsLightBrown;
      case HairColor.DarkBrown: return _hairHighlightsDarkBrown;
      case HairColor.White: return _hairHighlightsWhite;
      case HairColor.Gray: return _hairHighlightsGray;
    }
    // Falls back to _hairHighlightsBlack, which pairs with the _hairBaseBlack fallback of the base
    // getter for any value not listed.
    return _hairHighlightsBlack;
  }

  #endregion

  /// <summary>
  /// Turns a CharacterClass into its display text using fixed string literals with spaces between
  /// words, e.g. FlameElementalist becomes "Flame Elementalist". The enum name is not formatted, so
  /// each class needs its own case.
  /// </summary>
  public static string GetClassName(CharacterClass characterClass)
  {
    switch (characterClass)
    {
      // Mage is the one class whose display text is a single word. It is also the class that the
      // effect getters below reach only through their fallback.
      case CharacterClass.Mage: return "Mage";
      case CharacterClass.FlameElementalist: return "Flame Elementalist";
      case CharacterClass.HydroElementalist: return "Hydro Elementalist";
      case CharacterClass.SolarSorcerer: return "Solar Sorcerer";
      case CharacterClass.LunarSorcerer: return "Lunar Sorcerer";
      case CharacterClass.FerroConjurer: return "Ferro Conjurer";
      case CharacterClass.NaturaConjurer: return "Natura Conjurer";
    }
    // An unlisted class yields an empty string rather than null, so the result can be used as text
    // without a null check.
    return string.Empty;
  }

  /// <summary>
  /// Gives each of eight status afflictions one of the public cosmetic colors, for example Freeze
  /// to CosmeticBlue and Slow to CosmeticBrown. The Cosmetic fields are shared with
  /// GetNameStyleColors, so changing CosmeticRed, for instance, recolors both Burn and the Red name
  /// style.
  /// </summary>
  public static Color GetStatusAfflictionColor(StatusAffliction statusAffliction)
  {
    switch (statusAffliction)
    {
      // CosmeticBlack is read by this case and by no other method in the class.
      case StatusAffliction.Blind: return CosmeticBlack;
      case StatusAffliction.Burn: return CosmeticRed;
      case StatusAffliction.Curse: return CosmeticPurple;
      case StatusAffliction.Freeze: return CosmeticBlue;
      case StatusAffliction.Jolt: return CosmeticYellow;
      case StatusAffliction.Poison: return CosmeticGreen;
      case StatusAffliction.Slow: return CosmeticBrown;
      case StatusAffliction.Stun: return CosmeticOrange;
    }
    // Unlisted afflictions get Godot's white rather than a palette entry.
    return Colors.White;
  }

  #endregion

  #region Utility

  /// <summary>
  /// Combines the hair state accumulated so far with the state one item imposes, and returns the
  /// stronger of the two: Hidden beats Covered, and Covered beats Normal. Applied item by item
  /// starting from Normal, the result is the strongest state any item gives, whatever the order.
  /// For example, Normal with FlatCap gives Covered, Covered with BoarHelmet gives Hidden, and
  /// Hidden stays Hidden whatever comes next.
  /// </summary>
  public static HairState GetOverridingHairState(HairState currentHairState, ItemIdentifier itemIdentifier)
  {
    // Looks up the item's own state; the argument converts implicitly to the helper's
    // ItemIdentifier? parameter.
    var itemHairState = GetHairState(itemIdentifier);
    // Hidden is checked first so that it wins over Covered. With a current state of Covered and an
    // item that is Hidden, this returns Hidden before the Covered test runs.
    if (currentHairState == HairState.Hidden || itemHairState == HairState.Hidden)
      return HairState.Hidden;
    // Reached only when neither side is Hidden; either side being Covered is enough.
    if (currentHairState == HairState.Covered || itemHairState == HairState.Covered)
      return HairState.Covered;
    // Reached when neither side is Hidden or Covered.
    return HairState.Normal;
  }

  /// <summary>
  /// Classifies a single item's effect on hair. The lists cover headwear plus the SlimeFace
  /// accessory. Anything not listed is Normal, including null, every glove, top, bottom, shoe and
  /// staff, CandleHeadwear, the ear headwear, and the SpriteFrames hats other than PropellerHat.
  /// </summary>
  private static HairState GetHairState(ItemIdentifier? itemIdentifier)
  {
    // A null identifier skips the switch and falls through to Normal.
    if (itemIdentifier != null)
      switch (itemIdentifier)
      {
        case ItemIdentifier.BasicClothHeadwear:
        case ItemIdentifier.LeatherHelmet:
        case ItemIdentifier.PaddedCap:
        case ItemIdentifier.HornedFurHat:
        case ItemIdentifier.DeerHelmet:
        case ItemIdentifier.FlatCap:
        case ItemIdentifier.SportsCap:
        case ItemIdentifier.StrawHat:
        case ItemIdentifier.Bandana:
        case ItemIdentifier.LilyFlowerHat:
        case ItemIdentifier.Beanie:
        case ItemIdentifier.BaseballCap:
        case ItemIdentifier.CamoHat:
        case ItemIdentifier.CowboyHat:
        case ItemIdentifier.WitchHat:
        case ItemIdentifier.BabySnailBeanie:
        case ItemIdentifier.SnailBeanie:
        case ItemIdentifier.ToadBeanie:
        case ItemIdentifier.SkunkBeanie:
        case ItemIdentifier.FoxBeanie:
        case ItemIdentifier.WhiteFoxBeanie:
        case ItemIdentifier.DeerBeanie:
        case ItemIdentifier.BoarBeanie:
        case ItemIdentifier.BatBeanie:
        case ItemIdentifier.RatBeanie:
        case ItemIdentifier.ScorpionBeanie:
        case ItemIdentifier.OlmBeanie:
        case ItemIdentifier.PropellerHat:
        case ItemIdentifier.TallCowboyHat:
        case ItemIdentifier.BlastAFinnHat:
        case ItemIdentifier.MushroomHat:
          // Covered applies to both single-texture equipment headwear and colored cosmetics such
          // as BaseballCap. MushroomHat is in this list, while MushroomHeadwear is not.
          return HairState.Covered;
        // Hidden applies to two helmets and the SlimeFace accessory. BoarHelmet is Hidden, while
        // other equipment helmets such as DeerHelmet and LeatherHelmet are only Covered.
        case ItemIdentifier.BoarHelmet:
        case ItemIdentifier.CyberBikerHelmet:
        case ItemIdentifier.SlimeFace:
          return HairState.Hidden;
      }
    return HairState.Normal;
  }

  #endregion

  #region Collection Utility

  /// <summary>
  /// Produces the text and border colors for a name shown in a cosmetic color. The border is
  /// _defaultBlack in every branch, so only the text color varies. Colors without a case, among
  /// them White, Black, Brown, Silver and Gold, give white text, as does None. CosmeticColor.White
  /// in particular gives Godot's white rather than CosmeticWhite.
  /// </summary>
  public static (Color textColor, Color borderColor) GetNameStyleColors(CosmeticColor cosmeticColor)
  {
    switch (cosmeticColor)
    {
      // None is handled explicitly, but it gives the same pair as the fallback at the end.
      case CosmeticColor.None: return (Colors.White, _defaultBlack);
      case CosmeticColor.Blue: return (CosmeticBlue, _defaultBlack);
      case CosmeticColor.Green: return (CosmeticGreen, _defaultBlack);
      case CosmeticColor.Orange: return (CosmeticOrange, _defaultBlack);
      case CosmeticColor.Pink: return (CosmeticPink, _defaultBlack);
      case CosmeticColor.Purple: return (CosmeticPurple, _defaultBlack);
      case CosmeticColor.Red: return (CosmeticRed, _defaultBlack);
      // This case is the only place in the class that reads CosmeticTurquoise.
      case CosmeticColor.Turquoise: return (CosmeticTurquoise, _defaultBlack);
      case CosmeticColor.Yellow: return (CosmeticYellow, _defaultBlack);
    }
    return (Colors.White, _defaultBlack);
  }

  #endregion

  #region Effects

  /// <summary>
  /// Loads the charge particle texture for a class, one png per class. The return type is
  /// non-nullable: instead of returning null, Mage and any unlisted class fall through to the mage
  /// file.
  /// </summary>
  public static Texture2D GetChargeParticles(CharacterClass characterClass)
  {
    switch (characterClass)
    {
      // File names are charge_particles_ followed by the class name in snake case; for example,
      // NaturaConjurer loads charge_particles_natura_conjurer.png.
      case CharacterClass.FlameElementalist: return ResourceLoader.Load<Texture2D>("res://assets/effects/player/charge_particles/charge_particles_flame_elementalist.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case CharacterClass.HydroElementalist: return ResourceLoader.Load<Texture2D>("res://assets/effects/player/charge_particles/charge_particles_hydro_elementalist.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case CharacterClass.SolarSorcerer: return ResourceLoader.Load<Texture2D>("res://assets/effects/player/charge_particles/charge_particles_solar_sorcerer.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case CharacterClass.LunarSorcerer: return ResourceLoader.Load<Texture2D>("res://assets/effects/player/charge_particles/charge_particles_lunar_sorcerer.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case CharacterClass.FerroConjurer: return ResourceLoader.Load<Texture2D>("res://assets/effects/player/charge_particles/charge_particles_ferro_conjurer.png", cacheMode: ResourceLoader.CacheMode.Ignore);
      case CharacterClass.NaturaConjurer: return ResourceLoader.Load<Texture2D>("res://assets/effects/player/charge_particles/charge_particles_natura_conjurer.png", cacheMode: ResourceLoader.CacheMode.Ignore);
    }
    // This default branch serves Mage, which has no case of its own, and any other value.
    return ResourceLoader.Load<Texture2D>("res://assets/effects/player/charge_particles/charge_particles_mage.png", cacheMode: ResourceLoader.CacheMode.Ignore);
  }

  /// <summary>
  /// Loads the cast animation SpriteFrames for a class. Paths group the classes by family folder
  /// (elementalist, sorcerer, conjurer), with the element as a subfolder holding cast.tres. Mage
  /// has its own mage folder and, as in GetChargeParticles, is reached through the fallback.
  /// </summary>
  public static SpriteFrames GetCastEffect(CharacterClass characterClass)
  {
    switch (characterClass)
    {
      case CharacterClass.FlameElementalist: return ResourceLoader.Load<SpriteFrames>("res://assets/effects/player/cast/elementalist/flame/cast.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
      case CharacterClass.HydroElementalist: return ResourceLoader.Load<SpriteFrames>("res://assets/effects/player/cast/elementalist/hydro/cast.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
      case CharacterClass.SolarSorcerer: return ResourceLoader.Load<SpriteFrames>("res://assets/effects/player/cast/sorcerer/solar/cast.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
      case CharacterClass.LunarSorcerer: return ResourceLoader.Load<SpriteFrames>("res://assets/effects/player/cast/sorcerer/lunar/cast.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
      case CharacterClass.FerroConjurer: return ResourceLoader.Load<SpriteFrames>("res://assets/effects/player/cast/conjurer/ferro/cast.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
      case CharacterClass.NaturaConjurer: return ResourceLoader.Load<SpriteFrames>("res://assets/effects/player/cast/conjurer/natura/cast.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
    }
    // The fallback for Mage and every unlisted class. Like the particle getter, this method has no
    // null return statement.
    return ResourceLoader.Load<SpriteFrames>("res://assets/effects/player/cast/mage/cast.tres", cacheMode: ResourceLoader.CacheMode.Ignore);
  }

  #endregion

  #region Colors

  /// <summary>
  /// A public palette shared by GetStatusAfflictionColor and GetNameStyleColors and readable by
  /// other code. Godot's Color(string) constructor parses each value from a hex code string. Static
  /// readonly initializers run in textual order before the class is first used. No field here reads
  /// another, so reordering them has no effect. A new initializer that read a field declared below
  /// it, however, would see that field's default value.
  /// </summary>
  public static readonly Color CosmeticRed = new Color("c33311ff");
  /// <summary>
  /// CosmeticPink, _eyeColorPink and _hairBasePink are built from the same string but are three
  /// separate fields, so changing one leaves the others unchanged.
  /// </summary>
  public static readonly Color CosmeticPink = new Color("f185b8ff");
  public static readonly Color CosmeticOrange = new Color("d26e2fff");
  public static readonly Color CosmeticYellow = new Color("f6c135ff");
  public static readonly Color CosmeticGreen = new Color("78a52bff");
  public static readonly Color CosmeticTurquoise = new Color("58b8bfff");
  public static readonly Color CosmeticBlue = new Color("3367b1ff");
  public static readonly Color CosmeticPurple = new Color("754396ff");
  public static readonly Color CosmeticWhite = new Color("f4ebd6ff");
  public static readonly Color CosmeticBlack = new Color("463c39ff");
  public static readonly Color CosmeticBeige = new Color("b3763aff");
  public static readonly Color CosmeticBrown = new Color("823e26ff");

  /// <summary>
  /// Ten skin colors, read only by GetSkinTone, which maps SkinTone One through Ten to them in this
  /// order.
  /// </summary>
  private static readonly Color _skinToneOne = new Color("fdd8c3ff");
  private static readonly Color _skinToneTwo = new Color("facaabff");
  private static readonly Color _skinToneThree = new Color("f2b78aff");
  private static readonly Color _skinToneFour = new Color("e39c5eff");
  private static readonly Color _skinToneFive = new Color("c97d43ff");
  private static readonly Color _skinToneSix = new Color("a45e2fff");
  private static readonly Color _skinToneSeven = new Color("914b22ff");
  private static readonly Color _skinToneEight = new Color("7a3b18ff");
  private static readonly Color _skinToneNine = new Color("5b2b13ff");
  private static readonly Color _skinToneTen = new Color("481e0aff");

  /// <summary>
  /// The eye palette, read only by GetEyeColor. The Yellow, LightBlue, Pink, LightBrown, DarkBrown,
  /// White, Gray and Black strings reappear in the matching _hairBase fields.
  /// </summary>
  private static readonly Color _eyeColorRed = new Color("c43927ff");
  private static readonly Color _eyeColorOrange = new Color("dc6419ff");
  private static readonly Color _eyeColorYellow = new Color("ffdf3fff");
  private static readonly Color _eyeColorLightGreen = new Color("9fd529ff");
  private static readonly Color _eyeColorDarkGreen = new Color("3eab29ff");
  private static readonly Color _eyeColorLightBlue = new Color("5ec7e5ff");
  private static readonly Color _eyeColorDarkBlue = new Color("2d66b7ff");
  private static readonly Color _eyeColorPurple = new Color("5939a5ff");
  private static readonly Color _eyeColorPink = new Color("f185b8ff");
  private static readonly Color _eyeColorLightBrown = new Color("a25624ff");
  private static readonly Color _eyeColorDarkBrown = new Color("5d2b1cff");
  private static readonly Color _eyeColorWhite = new Color("cce9e8ff");
  private static readonly Color _eyeColorGray = new Color("869aaaff");
  private static readonly Color _eyeColorBlack = new Color("38323dff");

  /// <summary>
  /// The hair base palette, used by GetHairBaseColor; _hairBaseBlack also serves as that method's
  /// fallback.
  /// </summary>
  private static readonly Color _hairBaseRed = new Color("9e281aff");
  private static readonly Color _hairBaseOrange = new Color("dc722fff");
  private static readonly Color _hairBaseYellow = new Color("ffdf3fff");
  private static readonly Color _hairBaseLightGreen = new Color("7cb619ff");
  private static readonly Color _hairBaseDarkGreen = new Color("48873cff");
  private static readonly Color _hairBaseLightBlue = new Color("5ec7e5ff");
  private static readonly Color _hairBaseDarkBlue = new Color("3367b1ff");
  private static readonly Color _hairBasePurple = new Color("693a89ff");
  private static readonly Color _hairBasePink = new Color("f185b8ff");
  private static readonly Color _hairBaseLightBrown = new Color("a25624ff");
  private static readonly Color _hairBaseDarkBrown = new Color("5d2b1cff");
  private static readonly Color _hairBaseWhite = new Color("cce9e8ff");
  private static readonly Color _hairBaseGray = new Color("869aaaff");
  private static readonly Color _hairBaseBlack = new Color("38323dff");

  /// <summary>
  /// Highlights, one per base entry, read by GetHairHighlightsColor. Each pairs with the _hairBase
  /// field of the same color name.
  /// </summary>
  private static readonly Color _hairHighlightsRed = new Color("d4491aff");
  private static readonly Color _hairHighlightsOrange = new Color("f69c2eff");
  private static readonly Color _hairHighlightsYellow = new Color("f4ffe4ff");
  private static readonly Color _hairHighlightsLightGreen = new Color("c8ec13ff");
  private static readonly Color _hairHighlightsDarkGreen = new Color("7dbe24ff");
  private static readonly Color _hairHighlightsLightBlue = new Color("bafff0ff");
  private static readonly Color _hairHighlightsDarkBlue = new Color("3a9bdaff");
  private static readonly Color _hairHighlightsPurple = new Color("a24fa7ff");
  private static readonly Color _hairHighlightsPink = new Color("ffcedaff");
  private static readonly Color _hairHighlightsLightBrown = new Color("d37124ff");
  private static readonly Color _hairHighlightsDarkBrown = new Color("87421bff");
  private static readonly Color _hairHighlightsWhite = new Color("ffffffff");
  private static readonly Color _hairHighlightsGray = new Color("b7d9dbff");
  private static readonly Color _hairHighlightsBlack = new Color("5b5070ff");

  /// <summary>
  /// The only border color that GetNameStyleColors returns; no other method reads it.
  /// </summary>
  private static readonly Color _defaultBlack = new Color("170029ff");

  #endregion

  /// <summary>
  /// The layers a top can be split into, with GetTopTexture returning one texture per layer.
  /// Members get the implicit values 0 to 3 in declaration order, so Torso is this enum's default
  /// value, and reordering members changes the integer each name maps to.
  /// </summary>
  public enum WearableTopPart
  {
    Torso,
    FrontSleeve,
    BackSleeve,
    /// <summary>
    /// Only SnailShellTop and BatWingsTop supply a Behind texture.
    /// </summary>
    Behind
  }

  /// <summary>
  /// The front and back glove layers used by GetGloveTexture; FrontGlove is the default value.
  /// </summary>
  public enum WearableGlovePart
  {
    FrontGlove,
    BackGlove
  }

  /// <summary>
  /// Every bottom garment handled by GetBottomTexture has a Bottom case. Behind is supplied only by
  /// RatTailPants.
  /// </summary>
  public enum WearableBottomPart
  {
    Bottom,
    Behind
  }

  /// <summary>
  /// The front and back shoe layers used by GetShoeTexture, where every shoe case handles both.
  /// </summary>
  public enum WearableShoePart
  {
    FrontShoe,
    BackShoe
  }
}

/*
 * Turns an item identifier into a new Item and answers questions about single items. GenerateItem
 * tries the kinds in a fixed order: recipe block, consumable type, equipment attributes, cosmetic
 * table, material block, then spirit block. The first match decides which class is built, so an
 * identifier that fits two kinds always becomes the earlier one. Equipment stats and slots are
 * rolled once, when the item is made, and each equipment or cosmetic item gets a new Guid string.
 * The only stored data is the cosmetic table. Every other lookup is a switch that builds a new
 * object on each call, and the blocks are numeric ranges checked together with Enum.IsDefined.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Builds items from their identifiers and holds the client's per-item data: equipment attribute
/// ranges, consumable effects, cosmetic types and destroy refunds.
/// </summary>
public static class ItemData
{
    /// <summary>
    /// Every cosmetic and furniture identifier with its cosmetic type. An identifier missing here
    /// is not a cosmetic, so GenerateItem will not make a CosmeticItem for it.
    /// </summary>
    public static readonly Dictionary<ItemIdentifier, CosmeticType> CosmeticTypeLookup = new()
    {
        [ItemIdentifier.FlatCap] = CosmeticType.Headwear,
        [ItemIdentifier.SportsCap] = CosmeticType.Headwear,
        [ItemIdentifier.StrawHat] = CosmeticType.Headwear,
        [ItemIdentifier.TiedShirt] = CosmeticType.Top,
        [ItemIdentifier.LongSleeveShirt] = CosmeticType.Top,
        [ItemIdentifier.TankTop] = CosmeticType.Top,
        [ItemIdentifier.Shorts] = CosmeticType.Bottom,
        [ItemIdentifier.SportyPants] = CosmeticType.Bottom,
        [ItemIdentifier.TightPants] = CosmeticType.Bottom,
        [ItemIdentifier.KneeLengthBoots] = CosmeticType.Shoes,
        [ItemIdentifier.MidLengthBoots] = CosmeticType.Shoes,
        [ItemIdentifier.SportyShoes] = CosmeticType.Shoes,
        [ItemIdentifier.InvisibleHeadwear] = CosmeticType.Headwear,
        [ItemIdentifier.InvisibleTop] = CosmeticType.Top,
        [ItemIdentifier.InvisibleBottom] = CosmeticType.Bottom,
        [ItemIdentifier.InvisibleShoes] = CosmeticType.Shoes,
        [ItemIdentifier.Bandana] = CosmeticType.Headwear,
        [ItemIdentifier.CandleHeadwear] = CosmeticType.Headwear,
        [ItemIdentifier.MushroomHeadwear] = CosmeticType.Headwear,
        [ItemIdentifier.SproutHeadwear] = CosmeticType.Headwear,
        [ItemIdentifier.Brush] = CosmeticType.EarAccessory,
        [ItemIdentifier.Cosmos] = CosmeticType.EarAccessory,
        [ItemIdentifier.DotEarrings] = CosmeticType.EarAccessory,
        [ItemIdentifier.FeatherAccessory] = CosmeticType.EarAccessory,
        [ItemIdentifier.HeartEarrings] = CosmeticType.EarAccessory,
        [ItemIdentifier.HelixPiercing] = CosmeticType.EarAccessory,
        [ItemIdentifier.HoopEarrings] = CosmeticType.EarAccessory,
        [ItemIdentifier.LeafAccessory] = CosmeticType.EarAccessory,
        [ItemIdentifier.MoonEarrings] = CosmeticType.EarAccessory,
        [ItemIdentifier.Rose] = CosmeticType.EarAccessory,
        [ItemIdentifier.EyePatch] = CosmeticType.EyeAccessory,
        [ItemIdentifier.RoundGlasses] = CosmeticType.EyeAccessory,
        [ItemIdentifier.RoundSunglasses] = CosmeticType.EyeAccessory,
        [ItemIdentifier.SquareGlasses] = CosmeticType.EyeAccessory,
        [ItemIdentifier.SquareSunglasses] = CosmeticType.EyeAccessory,
        [ItemIdentifier.EyebrowPiercing] = CosmeticType.EyeAccessory,
        [ItemIdentifier.SeptumPiercing] = CosmeticType.FaceAccessory,
        [ItemIdentifier.PlainMask] = CosmeticType.FaceAccessory,
        [ItemIdentifier.CatMask] = CosmeticType.FaceAccessory,
        [ItemIdentifier.TeethMask] = CosmeticType.FaceAccessory,
        [ItemIdentifier.LilyFlowerHat] = CosmeticType.Headwear,
        [ItemIdentifier.LilyFlowerTop] = CosmeticType.Top,
        [ItemIdentifier.LilyFlowerBottoms] = CosmeticType.Bottom,
        [ItemIdentifier.LilyFlowerBoots] = CosmeticType.Shoes,
        [ItemIdentifier.LilyFlowerAccessory] = CosmeticType.EarAccessory,
        [ItemIdentifier.LilyFlowerStaff] = CosmeticType.Weapon,
        [ItemIdentifier.Beanie] = CosmeticType.Headwear,
        [ItemIdentifier.BaseballCap] = CosmeticType.Headwear,
        [ItemIdentifier.BearEars] = CosmeticType.Headwear,
        [ItemIdentifier.BunnyEars] = CosmeticType.Headwear,
        [ItemIdentifier.CatEars] = CosmeticType.Headwear,
        [ItemIdentifier.DogEars] = CosmeticType.Headwear,
        [ItemIdentifier.CamoHat] = CosmeticType.Headwear,
        [ItemIdentifier.CowboyHat] = CosmeticType.Headwear,
        [ItemIdentifier.WitchHat] = CosmeticType.Headwear,
        [ItemIdentifier.BabySnailBeanie] = CosmeticType.Headwear,
        [ItemIdentifier.SnailBeanie] = CosmeticType.Headwear,
        [ItemIdentifier.ToadBeanie] = CosmeticType.Headwear,
        [ItemIdentifier.SkunkBeanie] = CosmeticType.Headwear,
        [ItemIdentifier.FoxBeanie] = CosmeticType.Headwear,
        [ItemIdentifier.WhiteFoxBeanie] = CosmeticType.Headwear,
        [ItemIdentifier.DeerBeanie] = CosmeticType.Headwear,
        [ItemIdentifier.BoarBeanie] = CosmeticType.Headwear,
        [ItemIdentifier.BatBeanie] = CosmeticType.Headwear,
        [ItemIdentifier.RatBeanie] = CosmeticType.Headwear,
        [ItemIdentifier.ScorpionBeanie] = CosmeticType.Headwear,
        [ItemIdentifier.OlmBeanie] = CosmeticType.Headwear,
        [ItemIdentifier.BaggyPants] = CosmeticType.Bottom,
        [ItemIdentifier.ButtonUpShirt] = CosmeticType.Top,
        [ItemIdentifier.CropTop] = CosmeticType.Top,
        [ItemIdentifier.LayeredVNeck] = CosmeticType.Top,
        [ItemIdentifier.OversizedShirt] = CosmeticType.Top,
        [ItemIdentifier.SuspendersShirt] = CosmeticType.Top,
        [ItemIdentifier.Sweater] = CosmeticType.Top,
        [ItemIdentifier.TankTopCropTop] = CosmeticType.Top,
        [ItemIdentifier.TiedCropTop] = CosmeticType.Top,
        [ItemIdentifier.TuckedInShirt] = CosmeticType.Top,
        [ItemIdentifier.VNeck] = CosmeticType.Top,
        [ItemIdentifier.WideSleeveButtonUpShirt] = CosmeticType.Top,
        [ItemIdentifier.BucketHat] = CosmeticType.Headwear,
        [ItemIdentifier.PylonHat] = CosmeticType.Headwear,
        [ItemIdentifier.PropellerHat] = CosmeticType.Headwear,
        [ItemIdentifier.TallCowboyHat] = CosmeticType.Headwear,
        [ItemIdentifier.BlastAFinnHat] = CosmeticType.Headwear,
        [ItemIdentifier.MushroomHat] = CosmeticType.Headwear,
        [ItemIdentifier.MushroomTop] = CosmeticType.Top,
        [ItemIdentifier.MushroomBottoms] = CosmeticType.Bottom,
        [ItemIdentifier.MushroomShoes] = CosmeticType.Shoes,
        [ItemIdentifier.MushroomAccessory] = CosmeticType.FaceAccessory,
        [ItemIdentifier.MushroomStaff] = CosmeticType.Weapon,
        [ItemIdentifier.CyberBikerHelmet] = CosmeticType.Headwear,
        [ItemIdentifier.CyberBikerTop] = CosmeticType.Top,
        [ItemIdentifier.CyberBikerBottoms] = CosmeticType.Bottom,
        [ItemIdentifier.CyberBikerBoots] = CosmeticType.Shoes,
        [ItemIdentifier.CyberBikerGloves] = CosmeticType.Gloves,
        [ItemIdentifier.CyberBikerStaff] = CosmeticType.Weapon,
        [ItemIdentifier.LongSkirt] = CosmeticType.Bottom,
        [ItemIdentifier.StrawberryPrincessTiara] = CosmeticType.Headwear,
        [ItemIdentifier.StrawberryPrincessTop] = CosmeticType.Top,
        [ItemIdentifier.StrawberryPrincessSkirt] = CosmeticType.Bottom,
        [ItemIdentifier.StrawberryPrincessShoes] = CosmeticType.Shoes,
        [ItemIdentifier.StrawberryPrincessAccessory] = CosmeticType.FaceAccessory,
        [ItemIdentifier.StrawberryPrincessStaff] = CosmeticType.Weapon,
        [ItemIdentifier.BeeHat] = CosmeticType.Headwear,
        [ItemIdentifier.DragonflyHat] = CosmeticType.Headwear,
        [ItemIdentifier.LadybugHat] = CosmeticType.Headwear,
        [ItemIdentifier.FrogHat] = CosmeticType.Headwear,
        [ItemIdentifier.BirdHat] = CosmeticType.Headwear,
        [ItemIdentifier.RatHat] = CosmeticType.Headwear,
        [ItemIdentifier.CatMaidHat] = CosmeticType.Headwear,
        [ItemIdentifier.CatMaidTop] = CosmeticType.Top,
        [ItemIdentifier.CatMaidBottoms] = CosmeticType.Bottom,
        [ItemIdentifier.CatMaidShoes] = CosmeticType.Shoes,
        [ItemIdentifier.CatMaidGloves] = CosmeticType.Gloves,
        [ItemIdentifier.CatMaidStaff] = CosmeticType.Weapon,
        [ItemIdentifier.SlimeHeadwear] = CosmeticType.Headwear,
        [ItemIdentifier.SlimeTop] = CosmeticType.Top,
        [ItemIdentifier.SlimeBottoms] = CosmeticType.Bottom,
        [ItemIdentifier.SlimeShoes] = CosmeticType.Shoes,
        [ItemIdentifier.SlimeGloves] = CosmeticType.Gloves,
        [ItemIdentifier.SlimeFace] = CosmeticType.FaceAccessory,
        [ItemIdentifier.SlimeStaff] = CosmeticType.Weapon,
        [ItemIdentifier.Flats] = CosmeticType.Shoes,
        [ItemIdentifier.ShortSkirt] = CosmeticType.Bottom,
        [ItemIdentifier.BasicMask] = CosmeticType.FaceAccessory,
        [ItemIdentifier.InvisibleGloves] = CosmeticType.Gloves,
        [ItemIdentifier.NameStylePaintbrush] = CosmeticType.NameStyle,
        [ItemIdentifier.BubblesParticles] = CosmeticType.Particles,
        [ItemIdentifier.FlowersParticles] = CosmeticType.Particles,
        [ItemIdentifier.HeartsParticles] = CosmeticType.Particles,
        [ItemIdentifier.LeavesParticles] = CosmeticType.Particles,
        [ItemIdentifier.StarsParticles] = CosmeticType.Particles,
        [ItemIdentifier.SunflowerStaff] = CosmeticType.Weapon,
        [ItemIdentifier.LionStaff] = CosmeticType.Weapon,
        [ItemIdentifier.FishbowlStaff] = CosmeticType.Weapon,
        [ItemIdentifier.SkeletalStaff] = CosmeticType.Weapon,
        [ItemIdentifier.CandelabraStaff] = CosmeticType.Weapon,
        [ItemIdentifier.ShadowStaff] = CosmeticType.Weapon,
        [ItemIdentifier.LightBarrelVertical] = CosmeticType.FurnitureGround,
        [ItemIdentifier.DarkBarrelVertical] = CosmeticType.FurnitureGround,
        [ItemIdentifier.RusticWoodBench] = CosmeticType.FurnitureGround,
        [ItemIdentifier.RusticWoodChair] = CosmeticType.FurnitureGround,
        [ItemIdentifier.RusticWoodStool] = CosmeticType.FurnitureGround,
        [ItemIdentifier.RusticWoodRoundTable] = CosmeticType.FurnitureGround,
        [ItemIdentifier.RusticWoodBigTable] = CosmeticType.FurnitureGround,
        [ItemIdentifier.RusticWoodCloset] = CosmeticType.FurnitureGround,
        [ItemIdentifier.RusticWoodClock] = CosmeticType.FurnitureWall,
        [ItemIdentifier.RusticWoodLamp] = CosmeticType.FurnitureSurface,
        [ItemIdentifier.RusticWoodChandelier] = CosmeticType.FurnitureCeiling,
        [ItemIdentifier.RusticWoodChest] = CosmeticType.FurnitureGround,
        [ItemIdentifier.WhiteCandleOne] = CosmeticType.FurnitureSurface,
        [ItemIdentifier.WhiteCandleTwo] = CosmeticType.FurnitureSurface,
        [ItemIdentifier.Backpack] = CosmeticType.FurnitureSurface,
        [ItemIdentifier.LightBarrelHorizontal] = CosmeticType.FurnitureGround,
        [ItemIdentifier.DarkBarrelHorizontal] = CosmeticType.FurnitureGround,
        [ItemIdentifier.BasketOne] = CosmeticType.FurnitureSurface,
        [ItemIdentifier.BasketTwo] = CosmeticType.FurnitureSurface,
        [ItemIdentifier.BasketThree] = CosmeticType.FurnitureSurface,
        [ItemIdentifier.LightCrate] = CosmeticType.FurnitureGround,
        [ItemIdentifier.DarkCrate] = CosmeticType.FurnitureGround,
        [ItemIdentifier.EmptyCart] = CosmeticType.FurnitureGround,
        [ItemIdentifier.Flaggon] = CosmeticType.FurnitureSurface,
        [ItemIdentifier.Tankard] = CosmeticType.FurnitureSurface,
        [ItemIdentifier.LeatherBookOne] = CosmeticType.FurnitureSurface,
        [ItemIdentifier.LeatherBookTwo] = CosmeticType.FurnitureSurface,
        [ItemIdentifier.LeatherBookThree] = CosmeticType.FurnitureSurface,
        [ItemIdentifier.LeatherboundChest] = CosmeticType.FurnitureGround,
        [ItemIdentifier.LeatherboundArmoire] = CosmeticType.FurnitureGround,
        [ItemIdentifier.LeatherboundTable] = CosmeticType.FurnitureGround,
        [ItemIdentifier.LeatherChair] = CosmeticType.FurnitureGround,
        [ItemIdentifier.LeatherCouch] = CosmeticType.FurnitureGround,
        [ItemIdentifier.LeatherTableLamp] = CosmeticType.FurnitureSurface,
        [ItemIdentifier.LeatherStandingLamp] = CosmeticType.FurnitureGround,
        [ItemIdentifier.LeatherStool] = CosmeticType.FurnitureGround,
        [ItemIdentifier.CashmereArmchair] = CosmeticType.FurnitureGround,
        [ItemIdentifier.CashmereCurtain] = CosmeticType.FurnitureWall,
        [ItemIdentifier.CashmereDoubleCurtains] = CosmeticType.FurnitureWall,
        [ItemIdentifier.CashmereLamp] = CosmeticType.FurnitureSurface,
        [ItemIdentifier.CashmerePillow] = CosmeticType.FurnitureSurface,
        [ItemIdentifier.CashmereRug] = CosmeticType.FurnitureGround,
        [ItemIdentifier.CashmereSofa] = CosmeticType.FurnitureGround,
        [ItemIdentifier.CashmereStool] = CosmeticType.FurnitureGround,
        [ItemIdentifier.BabySnailTrophy] = CosmeticType.FurnitureWall,
        [ItemIdentifier.SnailTrophy] = CosmeticType.FurnitureWall,
        [ItemIdentifier.ToadTrophy] = CosmeticType.FurnitureWall,
        [ItemIdentifier.SkunkTrophy] = CosmeticType.FurnitureWall,
        [ItemIdentifier.FoxTrophy] = CosmeticType.FurnitureWall,
        [ItemIdentifier.WhiteFoxTrophy] = CosmeticType.FurnitureWall,
        [ItemIdentifier.BabyDeerTrophy] = CosmeticType.FurnitureWall,
        [ItemIdentifier.DeerTrophy] = CosmeticType.FurnitureWall,
        [ItemIdentifier.BoarTrophy] = CosmeticType.FurnitureWall,
        [ItemIdentifier.BatTrophy] = CosmeticType.FurnitureWall,
        [ItemIdentifier.RatTrophy] = CosmeticType.FurnitureWall,
        [ItemIdentifier.ScorpionTrophy] = CosmeticType.FurnitureWall,
        [ItemIdentifier.OlmTrophy] = CosmeticType.FurnitureWall,
    };

    /// <summary>
    /// Makes a new item of the right kind for the identifier, or null for None and for anything
    /// that cannot be made (such as a recipe with no recipe class). Quantity only counts for
    /// stackable items; equipment and cosmetics get a new unique identifier each call.
    /// </summary>
    public static Item GenerateItem(ItemIdentifier identifier, int quantity = 1, bool isIndestructible = false, CosmeticColor cosmeticColor = CosmeticColor.None)
    {
        // None is turned away first, before any table or block is checked, so passing the
        // identifier of an empty slot simply gives null.
        if (identifier == ItemIdentifier.None) return null;

        // Recipe identifiers stop here whatever GetCraftingRecipe returns. An identifier in the
        // recipe block with no case there yields null and is never tried as any later kind.
        // Quantity, indestructibility and color are not passed on to recipes.
        if (IsCraftingRecipe(identifier)) return GetCraftingRecipe(identifier);

        // The pattern is { } matches only a non-null ConsumableType? and binds the unwrapped
        // value. Consumables are checked before equipment, so an identifier that had both a
        // consumable type and equipment attributes would be built as a consumable. The quantity is
        // passed on here, so GenerateItem(SmallLifePotion, 5) hands 5 to the ConsumableItem
        // constructor.
        if (GetConsumableType(identifier) is { } consumableType)
            return new ConsumableItem(identifier, isIndestructible, consumableType, quantity);

        // Equipment ignores the quantity: a call with quantity 3 still returns one item with one
        // set of rolls. The attributes object is new for each call and is only read while the item
        // is built.
        if (GetEquipmentAttributes(identifier) is { } equipmentAttributes)
            return GenerateEquipmentItem(identifier, isIndestructible, equipmentAttributes);

        // The cosmetic table is the only source of cosmetic types, and cosmeticColor is used on
        // this branch alone. Each call makes a new Guid string, so two calls for FlatCap give two
        // distinct items. The quantity is ignored.
        if (CosmeticTypeLookup.TryGetValue(identifier, out CosmeticType cosmeticType))
            return new CosmeticItem(identifier, isIndestructible, cosmeticType, Guid.NewGuid().ToString(), cosmeticColor);

        // Only materials and consumables receive the quantity. Any declared identifier from 3000
        // up to, but not including, 4000 that matched no earlier kind becomes a MiscellaneousItem.
        if (IsMaterial(identifier)) return new MiscellaneousItem(identifier, isIndestructible, quantity);

        // Spirits are not stacked: each one only carries its identifier.
        if (IsEnemySpirit(identifier)) return new EnemySpiritItem(identifier) { IsIndestructible = isIndestructible };

        // Reached by a declared identifier outside the recipe, material and spirit blocks that has
        // no consumable, equipment or cosmetic entry, and by any undeclared value that none of the
        // lookups recognize.
        return null;
    }

    /// <summary>
    /// The attribute ranges of an equipment item, or null for anything that is not equipment.
    /// </summary>
    public static IEquipmentAttributes GetEquipmentAttributes(ItemIdentifier identifier)
    {
        // Each call makes a new attributes object, so callers never share an instance. Every
        // equipment identifier needs a case here. One that is missing is not treated as equipment
        // by GenerateItem, which then goes on to the cosmetic table and the blocks instead.
        // Identifiers that match no case give null.
        return identifier switch
        {
            ItemIdentifier.BasicStaff => new BasicStaffAttributes(),
            ItemIdentifier.NatureStaff => new NatureStaffAttributes(),
            ItemIdentifier.WidowStaff => new WidowStaffAttributes(),
            ItemIdentifier.BasicClothHeadwear => new BasicClothHeadwearAttributes(),
            ItemIdentifier.LeatherHelmet => new LeatherHelmetAttributes(),
            ItemIdentifier.PaddedCap => new PaddedHatAttributes(),
            ItemIdentifier.HornedFurHat => new HornedFurHatAttributes(),
            ItemIdentifier.DeerHelmet => new DeerHelmetAttributes(),
            ItemIdentifier.BoarHelmet => new BoarHelmetAttributes(),
            ItemIdentifier.OlmHeadwear => new OlmHeadwearAttributes(),
            ItemIdentifier.IronAmulet => new IronAmuletAttributes(),
            ItemIdentifier.HornedAmulet => new HornedAmuletAttributes(),
            ItemIdentifier.VampirismAmulet => new VampirismAmuletAttributes(),
            ItemIdentifier.GoldAmulet => new GoldAmuletAttributes(),
            ItemIdentifier.BasicClothShirt => new BasicClothShirtAttributes(),
            ItemIdentifier.LeatherChestPiece => new LeatherChestPieceAttributes(),
            ItemIdentifier.FurCoat => new FurCoatAttributes(),
            ItemIdentifier.SnailShellTop => new SnailShellTopAttributes(),
            ItemIdentifier.FoxTop => new FoxTopAttributes(),
            ItemIdentifier.BatWingsTop => new BatWingsTopAttributes(),
            ItemIdentifier.LeatherGloves => new LeatherGlovesAttributes(),
            ItemIdentifier.FurGloves => new FurGlovesAttributes(),
            ItemIdentifier.ScorpionPincerGloves => new ScorpionPincerGlovesAttributes(),
            ItemIdentifier.BasicClothPants => new BasicClothPantsAttributes(),
            ItemIdentifier.LeatherPants => new LeatherPantsAttributes(),
            ItemIdentifier.FurPants => new FurPantsAttributes(),
            ItemIdentifier.RatTailPants => new RatTailPantsAttributes(),
            ItemIdentifier.BasicClothShoes => new BasicClothShoesAttributes(),
            ItemIdentifier.LeatherBoots => new LeatherBootsAttributes(),
            ItemIdentifier.FurBoots => new FurBootsAttributes(),
            ItemIdentifier.ToadRainBoots => new ToadRainBootsAttributes(),
            ItemIdentifier.IronRing => new IronRingAttributes(),
            ItemIdentifier.ShellRing => new ShellRingAttributes(),
            ItemIdentifier.FlexiRing => new FlexiRingAttributes(),
            ItemIdentifier.GoldRing => new GoldRingAttributes(),
            ItemIdentifier.HopRing => new HopRingAttributes(),
            ItemIdentifier.WarmthRing => new WarmthRingAttributes(),
            ItemIdentifier.SkunkAuraRing => new SkunkAuraRingAttributes(),
            _ => null
        };
    }

    /// <summary>
    /// The effect of using a potion, or null for items without one (area effects, scrolls and
    /// spirit fragments work on their own). Recovery is given per second over five seconds.
    /// </summary>
    public static IConsumableEffect GetConsumableEffect(ItemIdentifier identifier)
    {
        // Each recovery potion gets a five-entry RecoveryEffect, so the entries add up to five
        // times the rate: 10, 20 and 40 give 50, 100 and 200 of life or mana. RagePotion adds 5 to
        // AttackFixed with Duration 60. ForestExperiencePotion carries an ExperienceIncreaseEffect
        // of Amount 50 for the Forest region with Duration 1800. Every identifier that
        // GetConsumableType types as Potion has a case here. ReturnScroll and ReversalPotion,
        // typed Unique there, return null here, as do enhancements and area effects. Each call
        // builds new effect objects and a new Effects dictionary, so changing one result does not
        // affect another.
        return identifier switch
        {
            ItemIdentifier.SmallLifePotion => new RecoveryConsumableEffect { LifeRecovery = GetRecoveryEffect(10) },
            ItemIdentifier.MediumLifePotion => new RecoveryConsumableEffect { LifeRecovery = GetRecoveryEffect(20) },
            ItemIdentifier.LargeLifePotion => new RecoveryConsumableEffect { LifeRecovery = GetRecoveryEffect(40) },
            ItemIdentifier.SmallManaPotion => new RecoveryConsumableEffect { ManaRecovery = GetRecoveryEffect(10) },
            ItemIdentifier.MediumManaPotion => new RecoveryConsumableEffect { ManaRecovery = GetRecoveryEffect(20) },
            ItemIdentifier.LargeManaPotion => new RecoveryConsumableEffect { ManaRecovery = GetRecoveryEffect(40) },
            ItemIdentifier.RagePotion => new StatModifierConsumableEffect
            {
                Duration = 60,
                Effects = new Dictionary<StatModifier, int> { [StatModifier.AttackFixed] = 5 },
            },
            ItemIdentifier.ForestExperiencePotion => new ExperienceConsumableEffect
            {
                Duration = 1800,
                Effect = new ExperienceIncreaseEffect { Amount = 50, RegionIdentifier = RegionIdentifier.Forest },
            },
            _ => null
        };
    }

    /// <summary>
    /// The currency range refunded for destroying the given quantity of an item, or null when
    /// nothing is refunded: indestructible items, cosmetics, and a quantity below one for
    /// stackable items. Equipment is refunded by its required level and ignores the quantity.
    /// </summary>
    public static (int min, int max)? GetDestroyedItemCurrencyRange(Item item, int quantity)
    {
        // Null and indestructible items are turned away before the type match, so an
        // indestructible piece of equipment refunds nothing even though its required level would
        // give a range.
        if (item is null || item.IsIndestructible) return null;

        // EquipmentItem is matched first and uses only its level: RequiredLevel 4 gives (20, 40)
        // for any quantity, and RequiredLevel 0 gives (0, 0). The when guard covers both
        // ConsumableItem and MiscellaneousItem, so a quantity of 0 or less on either falls through
        // to null, while 7 materials give (7, 21). Every other item type ends in the discard and
        // gives null.
        return item switch
        {
            EquipmentItem equipmentItem => (equipmentItem.RequiredLevel * 5, equipmentItem.RequiredLevel * 10),
            ConsumableItem or MiscellaneousItem when quantity > 0 => (quantity, quantity * 3),
            _ => null
        };
    }

    /// <summary>
    /// True when the player's level is at least the item's required level.
    /// </summary>
    public static bool ItemIsEquippable(int playerLevel, EquipmentItem equipmentItem)
    {
        // A null item is never equippable. The comparison includes the required level itself, so a
        // level 10 player can equip an item with RequiredLevel 10 but not one with 11. Nothing
        // else, such as equipment type, is checked here.
        return equipmentItem is not null && playerLevel >= equipmentItem.RequiredLevel;
    }

    /// <summary>
    /// Rolls each stat and the bonus value within their ranges, and the slot count between the
    /// minimum and maximum.
    /// </summary>
    private static EquipmentItem GenerateEquipmentItem(ItemIdentifier identifier, bool isIndestructible, IEquipmentAttributes attributes)
    {
        // The arguments are positional and must follow the EquipmentItem constructor's order.
        // Several neighbours share a type, such as the int stats, so a swap would still compile
        // and put a roll into the wrong stat. The int Roll calls Next(min, max + 1) because Next
        // leaves out its upper bound, so a range of 3 to 5 gives 3, 4 or 5. Either Roll returns
        // min without drawing when max is at or below min. The double Roll rounds to two decimals:
        // min 0.05, max 0.15 and a draw of 0.5 give 0.1. With no bonus effect, the bonus value is
        // 0.0 and is not rolled.
        return new EquipmentItem(
            identifier,
            isIndestructible,
            attributes.EquipmentType,
            Guid.NewGuid().ToString(),
            attributes.RequiredLevel,
            EquipmentData.GenerateEnhancementSlots(attributes.MinSlotCount, attributes.MaxSlotCount, attributes.SlotAttributes),
            Roll(attributes.MinAttack, attributes.MaxAttack),
            Roll(attributes.MinCriticalChance, attributes.MaxCriticalChance),
            Roll(attributes.MinDamageReductionIgnore, attributes.MaxDamageReductionIgnore),
            Roll(attributes.MinDefense, attributes.MaxDefense),
            Roll(attributes.MinDexterity, attributes.MaxDexterity),
            Roll(attributes.MinLife, attributes.MaxLife),
            Roll(attributes.MinMana, attributes.MaxMana),
            Roll(attributes.MinMovementSpeed, attributes.MaxMovementSpeed),
            Roll(attributes.MinWillpower, attributes.MaxWillpower),
            Roll(attributes.MinWisdom, attributes.MaxWisdom),
            attributes.BonusEffect,
            attributes.BonusEffect == StatModifier.None ? 0.0 : Roll(attributes.MinBonusEffectValue, attributes.MaxBonusEffectValue));
    }

    /// <summary>
    /// A whole number from min to max, both included.
    /// </summary>
    private static int Roll(int min, int max) => max <= min ? min : Random.Shared.Next(min, max + 1);

    /// <summary>
    /// A number from min to max, rounded to two decimals.
    /// </summary>
    private static double Roll(double min, double max) => max <= min ? min : Math.Round(min + Random.Shared.NextDouble() * (max - min), 2);

    /// <summary>
    /// Five recoveries of the given amount, one a second.
    /// </summary>
    private static RecoveryEffect GetRecoveryEffect(int amountPerSecond) => new()
    {
        Frequency = 1,
        Recovery = [amountPerSecond, amountPerSecond, amountPerSecond, amountPerSecond, amountPerSecond],
    };

    /// <summary>
    /// Null for identifiers that are not consumables.
    /// </summary>
    private static ConsumableType? GetConsumableType(ItemIdentifier identifier)
    {
        // The enhancement check comes first, so an identifier that has both an enhancement
        // attribute and an area effect is typed Enhancement. Both checks run for every identifier,
        // potions included, before the switch is reached.
        if (EquipmentData.GetEnhancementAttributeByItemIdentifier(identifier) != StatModifier.None) return ConsumableType.Enhancement;
        // Any non-null area effect makes the item an AreaEffect consumable. GetConsumableEffect
        // has no case for these, so they get no IConsumableEffect from it.
        if (AreaEffectData.GetAreaEffectFromItemIdentifier(identifier) != null) return ConsumableType.AreaEffect;

        // The eight Potion identifiers here are the same ones GetConsumableEffect builds effects
        // for, so a new potion needs a case in both switches. ReturnScroll and ReversalPotion are
        // typed Unique. Anything not listed gives null, which sends GenerateItem on to the
        // equipment check.
        return identifier switch
        {
            ItemIdentifier.SmallLifePotion
                or ItemIdentifier.MediumLifePotion
                or ItemIdentifier.LargeLifePotion
                or ItemIdentifier.SmallManaPotion
                or ItemIdentifier.MediumManaPotion
                or ItemIdentifier.LargeManaPotion
                or ItemIdentifier.ForestExperiencePotion
                or ItemIdentifier.RagePotion => ConsumableType.Potion,
            ItemIdentifier.ReturnScroll or ItemIdentifier.ReversalPotion => ConsumableType.Unique,
            _ => null
        };
    }

    /// <summary>
    /// A new recipe for the identifier, or null where the recipe has no class.
    /// </summary>
    private static CraftingRecipeItem GetCraftingRecipe(ItemIdentifier identifier)
    {
        // Eleven recipes have a class here, and each call returns a new instance, so no recipe
        // object is shared between items.
        return identifier switch
        {
            ItemIdentifier.MediumLifePotionCraftingRecipe => new MediumLifePotionCraftingRecipe(),
            ItemIdentifier.MediumManaPotionCraftingRecipe => new MediumManaPotionCraftingRecipe(),
            ItemIdentifier.LargeLifePotionCraftingRecipe => new LargeLifePotionCraftingRecipe(),
            ItemIdentifier.LargeManaPotionCraftingRecipe => new LargeManaPotionCraftingRecipe(),
            ItemIdentifier.LightCrateCraftingRecipe => new LightCrateCraftingRecipe(),
            ItemIdentifier.DarkCrateCraftingRecipe => new DarkCrateCraftingRecipe(),
            ItemIdentifier.LeatherGlovesCraftingRecipe => new LeatherGlovesCraftingRecipe(),
            ItemIdentifier.BasicStaffCraftingRecipe => new BasicStaffCraftingRecipe(),
            ItemIdentifier.WidowStaffCraftingRecipe => new WidowStaffCraftingRecipe(),
            ItemIdentifier.RagePotionCraftingRecipe => new RagePotionCraftingRecipe(),
            ItemIdentifier.EmptyCartCraftingRecipe => new EmptyCartCraftingRecipe(),
            _ => null
        };
    }

    /// <summary>
    /// Recipes live in the 200 block.
    /// </summary>
    private static bool IsCraftingRecipe(ItemIdentifier identifier) => IsInBlock(identifier, 200, 300);

    /// <summary>
    /// Materials live in the 3000 block.
    /// </summary>
    private static bool IsMaterial(ItemIdentifier identifier) => IsInBlock(identifier, 3000, 4000);

    /// <summary>
    /// Enemy spirits live in the 6000 block.
    /// </summary>
    private static bool IsEnemySpirit(ItemIdentifier identifier) => IsInBlock(identifier, 6000, 7000);

    /// <summary>
    /// True for a declared identifier from start up to, but not including, end.
    /// </summary>
    private static bool IsInBlock(ItemIdentifier identifier, int start, int end)
    {
        // Both the range and Enum.IsDefined must pass, so an undeclared integer cast into a block
        // is rejected. With start 3000 and end 4000, a declared 3999 counts, 4000 does not, and an
        // undeclared 3500 does not. The casts to int read the enum's underlying value, so the
        // blocks depend on the numbers given to the enum members.
        return (int)identifier >= start && (int)identifier < end && Enum.IsDefined(identifier);
    }
}

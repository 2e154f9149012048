// Stand-in for the game server: a character's state in the game, kept in memory.
using System.Collections.Generic;
using System.Linq;
using Godot;

namespace Server;

public sealed partial class Character
{
    /// <summary>Where a new character enters the world.</summary>
    public const MapIdentifier StartingMap = MapIdentifier.ForestBaseCamp;

    public int Experience;
    public int Currency = 500;
    public int PremiumCurrency;
    public MapIdentifier Map = StartingMap;
    /// <summary>The centre of the player's body, as player and world states carry it (a new character stands at the map's origin).</summary>
    public Vector2 Position = PlayerData.GetPlayerCollisionPosition(false);
    public int Life;
    public int Mana;

    public readonly List<ConsumableItem> Consumables = Slots<ConsumableItem>(InventoryData.PlayerConsumablesInventoryCapacity);
    public readonly List<CosmeticItem> CosmeticsInventory = Slots<CosmeticItem>(InventoryData.PlayerCosmeticsInventoryCapacity);
    public readonly List<EquipmentItem> EquipmentInventory = Slots<EquipmentItem>(InventoryData.PlayerEquipmentInventoryCapacity);
    public readonly List<MiscellaneousItem> Miscellaneous = Slots<MiscellaneousItem>(InventoryData.PlayerMiscellaneousInventoryCapacity);
    public readonly List<Item> Storage = Slots<Item>(InventoryData.StorageCapacity);

    public readonly Dictionary<EquipmentSlotType, EquipmentItem> Equipment = new();
    public readonly Dictionary<CosmeticSlotType, CosmeticItem> Cosmetics = new();
    public readonly Dictionary<SpellIdentifier, int> SpellLevels = new();
    public readonly Dictionary<ItemIdentifier, int> CraftingRecipes = new();
    public readonly Dictionary<QuestIdentifier, List<QuestObjective>> ActiveQuests = new();
    public readonly HashSet<QuestIdentifier> CompletedQuests = new();
    public readonly Dictionary<EnemyIdentifier, int> Bestiary = new();
    public readonly Dictionary<EnemyIdentifier, int> KillTracker = new();
    public (EnemyIdentifier Enemy, int Stage) ActiveEnemySpirit;

    public int MaxExperience => ExperienceCalculator.GetMaxExperienceForLevel(Level);

    public int MaxLife => PlayerData.BaseLife + (Level - 1) * PlayerData.LevelLifeIncrement + Stats.AddedLife;

    public int MaxMana => PlayerData.BaseMana + (Level - 1) * PlayerData.LevelManaIncrement + Stats.AddedMana;

    /// <summary>The stats that the worn equipment adds, enhancement slots included.</summary>
    public PlayerStats Stats
    {
        get
        {
            var worn = Equipment.Values.ToList();
            var stats = new PlayerStats
            {
                AddedLife = worn.Sum(e => e.Life + e.EnhancedLife),
                AddedMana = worn.Sum(e => e.Mana + e.EnhancedMana),
                Attack = worn.Sum(e => e.Attack),
                Defense = worn.Sum(e => e.Defense),
                Wisdom = worn.Sum(e => e.Wisdom + e.EnhancedWisdom),
                Dexterity = worn.Sum(e => e.Dexterity + e.EnhancedDexterity),
                Willpower = worn.Sum(e => e.Willpower + e.EnhancedWillpower),
                MovementSpeed = worn.Sum(e => e.MovementSpeed + e.EnhancedMovementSpeed),
                CriticalChance = worn.Sum(e => e.CriticalChance + e.EnhancedCriticalChance),
                DamageReductionIgnore = worn.Sum(e => e.DamageReductionIgnore + e.EnhancedDamageReductionIgnore),
                BonusEffects = new Dictionary<StatModifier, double>(),
            };
            foreach (var item in worn.Where(e => e.BonusEffect != StatModifier.None))
                stats.BonusEffects[item.BonusEffect] = stats.BonusEffects.GetValueOrDefault(item.BonusEffect) + item.BonusEffectValue;

            return stats;
        }
    }

    private static List<T> Slots<T>(int capacity) where T : class => Enumerable.Repeat<T>(null, capacity).ToList();

    public CharacterSelectionData ToSelectionData() => new()
    {
        Class = Class,
        Cosmetics = Cosmetics.ToDictionary(c => c.Key, c => (c.Value.Identifier, c.Value.CosmeticColor)),
        Equipment = Equipment.ToDictionary(e => e.Key, e => e.Value.Identifier),
        EyeColor = EyeColor,
        FaceStyle = FaceStyle,
        MouthStyle = MouthStyle,
        HairColor = HairColor,
        HairStyle = HairStyle,
        Id = Id,
        Level = Level,
        Name = Name,
        SkinTone = SkinTone,
    };

    public (ItemIdentifier Identifier, CosmeticColor Color) CosmeticIn(CosmeticSlotType slot) =>
        Cosmetics.TryGetValue(slot, out var item) ? (item.Identifier, item.CosmeticColor) : (ItemIdentifier.None, CosmeticColor.None);

    public ItemIdentifier EquipmentIn(EquipmentSlotType slot) => Equipment.TryGetValue(slot, out var item) ? item.Identifier : ItemIdentifier.None;
}

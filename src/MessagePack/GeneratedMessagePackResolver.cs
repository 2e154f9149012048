/*
 * Supplies this document's formatters to MessagePack. GetFormatter<T> answers from a per-type
 * static cache, which on first use looks T up in a fixed table of 80 types and creates the
 * matching formatter. Types outside the table yield null, which tells the library this resolver
 * has no formatter for them. The runtime fills each cache at most once per closed type, so every
 * later call for that type shares one formatter instance. The table's numbers and the switch cases
 * must be kept in step.
 */
using System;

#pragma warning disable SA1312 // Variable names should begin with lower-case letter

namespace MessagePack
{
    using System;
    using System.Buffers;
    using MessagePack;

    /// <summary>
    /// A resolver with a private constructor, reached through Instance. It keeps no instance state;
    /// every answer comes from the static caches.
    /// </summary>
    internal class GeneratedMessagePackResolver : global::MessagePack.IFormatterResolver
    {
        /// <summary>
        /// One shared instance serves every options object that includes this resolver.
        /// </summary>
        public static readonly global::MessagePack.IFormatterResolver Instance = new GeneratedMessagePackResolver();

        private GeneratedMessagePackResolver()
        {
        }

        /// <summary>
        /// Returns the cached formatter for T, or null when T is not in the lookup table.
        /// GetFormatterWithVerify, which every formatter in this program uses, throws when a
        /// resolver chain produces null.
        /// </summary>
        public global::MessagePack.Formatters.IMessagePackFormatter<T> GetFormatter<T>()
        {
            return FormatterCache<T>.Formatter;
        }

        /// <summary>
        /// A static class per T gives each type its own Formatter field, with no dictionary lookup
        /// after the first call. The runtime runs the static constructor at most once per T, even
        /// when several threads ask for the same type at once.
        /// </summary>
        private static class FormatterCache<T>
        {
            /// <summary>
            /// Stays null for any T the helper does not recognise.
            /// </summary>
            internal static readonly global::MessagePack.Formatters.IMessagePackFormatter<T> Formatter;

            static FormatterCache()
            {
                // The helper returns object so that one method can serve every T. The cast holds
                // because each switch case builds a formatter for exactly the type it is keyed by;
                // for example, typeof(SkinTone) maps to 38 and yields a SkinToneFormatter.
                var f = GeneratedMessagePackResolverGetFormatterHelper.GetFormatter(typeof(T));
                // For an unknown T the field keeps its default null, and GetFormatter returns that
                // null on every later call.
                if (f != null)
                {
                    Formatter = (global::MessagePack.Formatters.IMessagePackFormatter<T>)f;
                }
            }
        }
    }
}

namespace MessagePack
{
    using System;
    using System.Buffers;
    using MessagePack;

    /// <summary>
    /// Maps a Type to a new formatter instance in two steps, type to number and number to
    /// formatter, and returns null if either step fails.
    /// </summary>
    internal static class GeneratedMessagePackResolverGetFormatterHelper
    {
        /// <summary>
        /// Keys are exact closed types, so a subtype, an open generic or a differently
        /// parameterised collection such as List&lt;int&gt; finds no entry. Capacity 80 matches the
        /// 80 entries, numbered 0 to 79.
        /// </summary>
        private static readonly global::System.Collections.Generic.Dictionary<global::System.Type, int> closedTypeLookup = new global::System.Collections.Generic.Dictionary<global::System.Type, int>(80)
        {
            { typeof(global::CosmeticColor[]), 0 },
            { typeof(global::ItemIdentifier[]), 1 },
            { typeof(global::System.Collections.Generic.Dictionary<global::StatModifier, int>[]), 2 },
            { typeof(global::System.Nullable<global::RegionIdentifier>), 3 },
            { typeof(global::System.Nullable<global::RecoveryEffect>), 4 },
            { typeof(global::System.ValueTuple<global::EnemyIdentifier, int>), 5 },
            { typeof(global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>), 6 },
            { typeof(global::System.Collections.Generic.Dictionary<global::CosmeticSlotType, global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>), 7 },
            { typeof(global::System.Collections.Generic.Dictionary<global::EnemyIdentifier, int>), 8 },
            { typeof(global::System.Collections.Generic.Dictionary<global::EquipmentSlotType, global::ItemIdentifier>), 9 },
            { typeof(global::System.Collections.Generic.Dictionary<global::StatModifier, double>), 10 },
            { typeof(global::System.Collections.Generic.Dictionary<global::StatModifier, int>), 11 },
            { typeof(global::System.Collections.Generic.Dictionary<long, string>), 12 },
            { typeof(global::System.Collections.Generic.List<global::CharacterSelectionData>), 13 },
            { typeof(global::System.Collections.Generic.List<global::EnhancementSlot>), 14 },
            { typeof(global::AreaEffectIdentifier), 15 },
            { typeof(global::CharacterClass), 16 },
            { typeof(global::ConsumableType), 17 },
            { typeof(global::CosmeticColor), 18 },
            { typeof(global::CosmeticSlotType), 19 },
            { typeof(global::CosmeticType), 20 },
            { typeof(global::EnemyIdentifier), 21 },
            { typeof(global::EnhancementGrade), 22 },
            { typeof(global::EquipmentSlotType), 23 },
            { typeof(global::EquipmentType), 24 },
            { typeof(global::EyeColor), 25 },
            { typeof(global::FaceStyle), 26 },
            { typeof(global::HairColor), 27 },
            { typeof(global::HairStyle), 28 },
            { typeof(global::InventoryCategory), 29 },
            { typeof(global::ItemIdentifier), 30 },
            { typeof(global::MapIdentifier), 31 },
            { typeof(global::MouthStyle), 32 },
            { typeof(global::NameStyle), 33 },
            { typeof(global::PlayerBodyAnimation), 34 },
            { typeof(global::PlayerFaceAnimation), 35 },
            { typeof(global::PlayerOrientation), 36 },
            { typeof(global::RegionIdentifier), 37 },
            { typeof(global::SkinTone), 38 },
            { typeof(global::SpellIdentifier), 39 },
            { typeof(global::StatModifier), 40 },
            { typeof(global::DungeonStage), 41 },
            { typeof(global::Item), 42 },
            { typeof(global::IConsumableEffect), 43 },
            { typeof(global::CharacterSelectionData), 44 },
            { typeof(global::ClearEnemiesStage), 45 },
            { typeof(global::CollectItemObjective), 46 },
            { typeof(global::ConsumableItem), 47 },
            { typeof(global::CosmeticItem), 48 },
            { typeof(global::EquipmentItem), 49 },
            { typeof(global::KillEnemyObjective), 50 },
            { typeof(global::MiscellaneousItem), 51 },
            { typeof(global::PartyState), 52 },
            { typeof(global::PlayerStats), 53 },
            { typeof(global::SpellObjective), 54 },
            { typeof(global::UniqueCraftingIngredient), 55 },
            { typeof(global::AccountData), 56 },
            { typeof(global::AreaEffectProperties), 57 },
            { typeof(global::CharacterCreationData), 58 },
            { typeof(global::ConsumablesInventoryModifiedSlot), 59 },
            { typeof(global::CosmeticsInventoryModifiedSlot), 60 },
            { typeof(global::EnemyLookupEntry), 61 },
            { typeof(global::EnemyProperties), 62 },
            { typeof(global::EnhancementSlot), 63 },
            { typeof(global::EquipmentInventoryModifiedSlot), 64 },
            { typeof(global::ExperienceConsumableEffect), 65 },
            { typeof(global::ExperienceIncreaseEffect), 66 },
            { typeof(global::FurnitureItem), 67 },
            { typeof(global::ItemDropData), 68 },
            { typeof(global::MerchantInventoryItem), 69 },
            { typeof(global::MiscellaneousInventoryModifiedSlot), 70 },
            { typeof(global::PlayerDisplayData), 71 },
            { typeof(global::PlayerProperties), 72 },
            { typeof(global::PlayerReportData), 73 },
            { typeof(global::ProfileDisplayData), 74 },
            { typeof(global::RecoveryConsumableEffect), 75 },
            { typeof(global::RecoveryEffect), 76 },
            { typeof(global::SignInResponse), 77 },
            { typeof(global::StatModifierConsumableEffect), 78 },
            { typeof(global::StorageModifiedSlot), 79 },
        };

        /// <summary>
        /// Entries 0 to 14 close the library's generic array, nullable, tuple, dictionary and list
        /// formatters over this program's types. Entries 15 to 40 are the integer-backed
        /// formatters, 41 to 43 the unions, and 44 to 79 the object formatters.
        /// </summary>
        internal static object GetFormatter(global::System.Type t)
        {
            int key;
            // An unlisted type stops here with null, before the switch is reached.
            if (!closedTypeLookup.TryGetValue(t, out key)) return null;

            switch (key)
            {
                // These library formatters ask the resolver again for their element types, which
                // come back from this same table. An array of CosmeticColor, for example, uses
                // entry 18 for each element.
                case 0: return new global::MessagePack.Formatters.ArrayFormatter<global::CosmeticColor>();
                case 1: return new global::MessagePack.Formatters.ArrayFormatter<global::ItemIdentifier>();
                case 2: return new global::MessagePack.Formatters.ArrayFormatter<global::System.Collections.Generic.Dictionary<global::StatModifier, int>>();
                case 3: return new global::MessagePack.Formatters.NullableFormatter<global::RegionIdentifier>();
                case 4: return new global::MessagePack.Formatters.NullableFormatter<global::RecoveryEffect>();
                case 5: return new global::MessagePack.Formatters.ValueTupleFormatter<global::EnemyIdentifier, int>();
                case 6: return new global::MessagePack.Formatters.ValueTupleFormatter<global::ItemIdentifier, global::CosmeticColor>();
                case 7: return new global::MessagePack.Formatters.DictionaryFormatter<global::CosmeticSlotType, global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>();
                case 8: return new global::MessagePack.Formatters.DictionaryFormatter<global::EnemyIdentifier, int>();
                case 9: return new global::MessagePack.Formatters.DictionaryFormatter<global::EquipmentSlotType, global::ItemIdentifier>();
                case 10: return new global::MessagePack.Formatters.DictionaryFormatter<global::StatModifier, double>();
                case 11: return new global::MessagePack.Formatters.DictionaryFormatter<global::StatModifier, int>();
                case 12: return new global::MessagePack.Formatters.DictionaryFormatter<long, string>();
                case 13: return new global::MessagePack.Formatters.ListFormatter<global::CharacterSelectionData>();
                case 14: return new global::MessagePack.Formatters.ListFormatter<global::EnhancementSlot>();
                // Each call creates a new instance, but the per-type cache above calls this at
                // most once per type.
                case 15: return new MessagePack.Formatters.AreaEffectIdentifierFormatter();
                case 16: return new MessagePack.Formatters.CharacterClassFormatter();
                case 17: return new MessagePack.Formatters.ConsumableTypeFormatter();
                case 18: return new MessagePack.Formatters.CosmeticColorFormatter();
                case 19: return new MessagePack.Formatters.CosmeticSlotTypeFormatter();
                case 20: return new MessagePack.Formatters.CosmeticTypeFormatter();
                case 21: return new MessagePack.Formatters.EnemyIdentifierFormatter();
                case 22: return new MessagePack.Formatters.EnhancementGradeFormatter();
                case 23: return new MessagePack.Formatters.EquipmentSlotTypeFormatter();
                case 24: return new MessagePack.Formatters.EquipmentTypeFormatter();
                case 25: return new MessagePack.Formatters.EyeColorFormatter();
                case 26: return new MessagePack.Formatters.FaceStyleFormatter();
                case 27: return new MessagePack.Formatters.HairColorFormatter();
                case 28: return new MessagePack.Formatters.HairStyleFormatter();
                case 29: return new MessagePack.Formatters.InventoryCategoryFormatter();
                case 30: return new MessagePack.Formatters.ItemIdentifierFormatter();
                case 31: return new MessagePack.Formatters.MapIdentifierFormatter();
                case 32: return new MessagePack.Formatters.MouthStyleFormatter();
                case 33: return new MessagePack.Formatters.NameStyleFormatter();
                case 34: return new MessagePack.Formatters.PlayerBodyAnimationFormatter();
                case 35: return new MessagePack.Formatters.PlayerFaceAnimationFormatter();
                case 36: return new MessagePack.Formatters.PlayerOrientationFormatter();
                case 37: return new MessagePack.Formatters.RegionIdentifierFormatter();
                case 38: return new MessagePack.Formatters.SkinToneFormatter();
                case 39: return new MessagePack.Formatters.SpellIdentifierFormatter();
                case 40: return new MessagePack.Formatters.StatModifierFormatter();
                // The union formatters build their type and key maps in their constructors, which
                // run here once for each cached type.
                case 41: return new MessagePack.Formatters.DungeonStageFormatter();
                case 42: return new MessagePack.Formatters.ItemFormatter();
                case 43: return new MessagePack.Formatters.IConsumableEffectFormatter();
                // From here to 79 the order follows the formatter file, and each number must match
                // its entry in closedTypeLookup.
                case 44: return new MessagePack.Formatters.CharacterSelectionDataFormatter();
                case 45: return new MessagePack.Formatters.ClearEnemiesStageFormatter();
                case 46: return new MessagePack.Formatters.CollectItemObjectiveFormatter();
                case 47: return new MessagePack.Formatters.ConsumableItemFormatter();
                case 48: return new MessagePack.Formatters.CosmeticItemFormatter();
                case 49: return new MessagePack.Formatters.EquipmentItemFormatter();
                case 50: return new MessagePack.Formatters.KillEnemyObjectiveFormatter();
                case 51: return new MessagePack.Formatters.MiscellaneousItemFormatter();
                case 52: return new MessagePack.Formatters.PartyStateFormatter();
                case 53: return new MessagePack.Formatters.PlayerStatsFormatter();
                case 54: return new MessagePack.Formatters.SpellObjectiveFormatter();
                case 55: return new MessagePack.Formatters.UniqueCraftingIngredientFormatter();
                case 56: return new MessagePack.Formatters.AccountDataFormatter();
                case 57: return new MessagePack.Formatters.AreaEffectPropertiesFormatter();
                case 58: return new MessagePack.Formatters.CharacterCreationDataFormatter();
                case 59: return new MessagePack.Formatters.ConsumablesInventoryModifiedSlotFormatter();
                case 60: return new MessagePack.Formatters.CosmeticsInventoryModifiedSlotFormatter();
                case 61: return new MessagePack.Formatters.EnemyLookupEntryFormatter();
                case 62: return new MessagePack.Formatters.EnemyPropertiesFormatter();
                case 63: return new MessagePack.Formatters.EnhancementSlotFormatter();
                case 64: return new MessagePack.Formatters.EquipmentInventoryModifiedSlotFormatter();
                case 65: return new MessagePack.Formatters.ExperienceConsumableEffectFormatter();
                case 66: return new MessagePack.Formatters.ExperienceIncreaseEffectFormatter();
                case 67: return new MessagePack.Formatters.FurnitureItemFormatter();
                case 68: return new MessagePack.Formatters.ItemDropDataFormatter();
                case 69: return new MessagePack.Formatters.MerchantInventoryItemFormatter();
                case 70: return new MessagePack.Formatters.MiscellaneousInventoryModifiedSlotFormatter();
                case 71: return new MessagePack.Formatters.PlayerDisplayDataFormatter();
                case 72: return new MessagePack.Formatters.PlayerPropertiesFormatter();
                case 73: return new MessagePack.Formatters.PlayerReportDataFormatter();
                case 74: return new MessagePack.Formatters.ProfileDisplayDataFormatter();
                case 75: return new MessagePack.Formatters.RecoveryConsumableEffectFormatter();
                case 76: return new MessagePack.Formatters.RecoveryEffectFormatter();
                case 77: return new MessagePack.Formatters.SignInResponseFormatter();
                case 78: return new MessagePack.Formatters.StatModifierConsumableEffectFormatter();
                case 79: return new MessagePack.Formatters.StorageModifiedSlotFormatter();
                // Reached only if a number in closedTypeLookup has no case, in which case the type
                // is treated as unsupported.
                default: return null;
            }
        }
    }
}

#pragma warning restore SA1312 // Variable names should begin with lower-case letter

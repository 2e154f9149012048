/*
 * Converts the game's data types to and from MessagePack arrays, with one IMessagePackFormatter
 * per type that writes its members at fixed array positions and reads them back by position.
 * Nested members are not encoded inline; each is handed to whatever formatter options.Resolver
 * returns for its type, so reading a ProfileDisplayData fans out into dictionary, tuple, string
 * and integer-backed formatters in turn. Readers accept arrays shorter or longer than the writer's
 * count: positions that are missing keep a default and extra positions are skipped. The three
 * union formatters at the end put an integer key in front of each payload to choose the concrete
 * formatter. Every object and union reader raises reader.Depth on entry and lowers it before
 * returning.
 */
using System;

#pragma warning disable 618
#pragma warning disable 612
#pragma warning disable 414
#pragma warning disable 168

namespace MessagePack.Formatters
{
    /// <summary>
    /// Encodes CharacterSelectionData as a 12-element array: Id, Name, Class, Level, the six
    /// appearance values, Equipment and Cosmetics. The reader walks the same positions and treats
    /// Equipment and Cosmetics as optional trailing members, assigning them only when the incoming
    /// array reaches them. AccountData's character list is encoded element by element through this
    /// formatter.
    /// </summary>
    internal sealed class CharacterSelectionDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::CharacterSelectionData>
    {

        /// <summary>
        /// Writes a null reference as a single nil. Any other value becomes an array whose header
        /// count must equal the number of values written after it, twelve here. If the two
        /// disagree, every value that follows in the stream is read at the wrong position.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::CharacterSelectionData value, MessagePackSerializerOptions options)
        {
            // Because of this nil, Deserialize can map the same nil straight back to null without
            // reading a header or taking any depth.
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            // The resolver is fetched once and then asked for a formatter per member type. String,
            // enum-like and dictionary members are therefore encoded by whichever formatters it
            // supplies, including this file's integer-backed ones for CharacterClass and the
            // appearance types.
            IFormatterResolver formatterResolver = options.Resolver;
            // Twelve matches the twelve writes below. A new member means raising this count and
            // appending its write at the end, so that readers which skip positions they do not
            // know still line up.
            writer.WriteArrayHeader(12);
            // Positions 0 and 1 hold the Id and Name strings; the reader takes them from cases 0
            // and 1.
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Id, options);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Name, options);
            formatterResolver.GetFormatterWithVerify<global::CharacterClass>().Serialize(ref writer, value.Class, options);
            // Level is an int written directly in the smallest integer encoding that holds it. The
            // reader takes it from position 3 with ReadInt32.
            writer.Write(value.Level);
            // Positions 4 to 9 hold the six appearance values in the order SkinTone, FaceStyle,
            // MouthStyle, EyeColor, HairStyle, HairColor. Each is written as an integer by its
            // formatter further down this file.
            formatterResolver.GetFormatterWithVerify<global::SkinTone>().Serialize(ref writer, value.SkinTone, options);
            formatterResolver.GetFormatterWithVerify<global::FaceStyle>().Serialize(ref writer, value.FaceStyle, options);
            formatterResolver.GetFormatterWithVerify<global::MouthStyle>().Serialize(ref writer, value.MouthStyle, options);
            formatterResolver.GetFormatterWithVerify<global::EyeColor>().Serialize(ref writer, value.EyeColor, options);
            formatterResolver.GetFormatterWithVerify<global::HairStyle>().Serialize(ref writer, value.HairStyle, options);
            formatterResolver.GetFormatterWithVerify<global::HairColor>().Serialize(ref writer, value.HairColor, options);
            // Position 10 maps each equipment slot to an item identifier. Position 11 maps each
            // cosmetic slot to an item-and-color pair, which the resolver's tuple formatter
            // encodes.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::EquipmentSlotType, global::ItemIdentifier>>().Serialize(ref writer, value.Equipment, options);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::CosmeticSlotType, global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>>().Serialize(ref writer, value.Cosmetics, options);
        }

        /// <summary>
        /// Reads the array by position into locals, then builds the object with its parameterless
        /// constructor and an initializer. A nil where the array should be yields null, and the
        /// depth counter is left untouched.
        /// </summary>
        public global::CharacterSelectionData Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // DepthStep raises reader.Depth and throws once the limit in options.Security is
            // exceeded. It runs after the nil check, so a bare nil costs no depth, and it is
            // paired with the decrement just before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            // length comes from the wire, not from this formatter, so it may be smaller or larger
            // than the twelve that Serialize writes.
            var length = reader.ReadArrayHeader();
            // Each member starts at its type's default, so a position missing from a short array
            // leaves a known value: null for the strings and dictionaries, and 0 for Level and the
            // integer-backed values.
            var __Class__ = default(global::CharacterClass);
            var __Cosmetics__ = default(global::System.Collections.Generic.Dictionary<global::CosmeticSlotType, global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>);
            var __Equipment__ = default(global::System.Collections.Generic.Dictionary<global::EquipmentSlotType, global::ItemIdentifier>);
            var __EyeColor__ = default(global::EyeColor);
            var __FaceStyle__ = default(global::FaceStyle);
            var __MouthStyle__ = default(global::MouthStyle);
            var __HairColor__ = default(global::HairColor);
            var __HairStyle__ = default(global::HairStyle);
            var __Id__ = default(string);
            var __Level__ = default(int);
            var __Name__ = default(string);
            var __SkinTone__ = default(global::SkinTone);

            // The switch maps array position to member, so only the case numbers matter, not the
            // order of the locals above. For example, an array of 14 items fills cases 0 to 11 and
            // sends positions 12 and 13 to the default branch.
            for (int i = 0; i < length; i++)
            {
                // The position alone decides which member a value lands in. The write order in
                // Serialize and these case numbers must change together, or values are assigned to
                // the wrong members without any error.
                switch (i)
                {
                    case 0:
                        __Id__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __Name__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __Class__ = formatterResolver.GetFormatterWithVerify<global::CharacterClass>().Deserialize(ref reader, options);
                        break;
                    case 3:
                        __Level__ = reader.ReadInt32();
                        break;
                    case 4:
                        __SkinTone__ = formatterResolver.GetFormatterWithVerify<global::SkinTone>().Deserialize(ref reader, options);
                        break;
                    case 5:
                        __FaceStyle__ = formatterResolver.GetFormatterWithVerify<global::FaceStyle>().Deserialize(ref reader, options);
                        break;
                    case 6:
                        __MouthStyle__ = formatterResolver.GetFormatterWithVerify<global::MouthStyle>().Deserialize(ref reader, options);
                        break;
                    case 7:
                        __EyeColor__ = formatterResolver.GetFormatterWithVerify<global::EyeColor>().Deserialize(ref reader, options);
                        break;
                    case 8:
                        __HairStyle__ = formatterResolver.GetFormatterWithVerify<global::HairStyle>().Deserialize(ref reader, options);
                        break;
                    case 9:
                        __HairColor__ = formatterResolver.GetFormatterWithVerify<global::HairColor>().Deserialize(ref reader, options);
                        break;
                    case 10:
                        __Equipment__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::EquipmentSlotType, global::ItemIdentifier>>().Deserialize(ref reader, options);
                        break;
                    case 11:
                        __Cosmetics__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::CosmeticSlotType, global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>>().Deserialize(ref reader, options);
                        break;
                    default:
                        // Skip consumes one whole value, including any nested arrays or maps.
                        // Positions added by a newer writer therefore do not leave the reader out
                        // of step for the values after them.
                        reader.Skip();
                        break;
                }
            }

            // The ten members from positions 0 to 9 are always assigned. When the array is shorter
            // than their position, this overwrites whatever the constructor set with the local's
            // default.
            var ____result = new global::CharacterSelectionData()
            {
                Class = __Class__,
                EyeColor = __EyeColor__,
                FaceStyle = __FaceStyle__,
                MouthStyle = __MouthStyle__,
                HairColor = __HairColor__,
                HairStyle = __HairStyle__,
                Id = __Id__,
                Level = __Level__,
                Name = __Name__,
                SkinTone = __SkinTone__,
            };
            // Equipment and Cosmetics are assigned only when the array contained them. With length
            // 10, for example, both keep whatever the parameterless constructor gave them instead
            // of being set to null.
            if (length > 10) ____result.Equipment = __Equipment__;
            if (length > 11) ____result.Cosmetics = __Cosmetics__;
            // Undoes the DepthStep above, so values read after this one are measured from the same
            // depth.
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Writes ClearEnemiesStage as [MapIdentifier, IsCompleted, RemainingEnemies] and rebuilds it
    /// through its three-argument constructor. The DungeonStage union formatter later in this file
    /// sends key 0 here.
    /// </summary>
    internal sealed class ClearEnemiesStageFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::ClearEnemiesStage>
    {

        /// <summary>
        /// A null reference becomes nil. Otherwise three values follow the header: the map
        /// identifier as an integer, the completion flag as a MessagePack boolean, and the
        /// remaining-enemy map.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::ClearEnemiesStage value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // Three must stay equal to the number of writes below, because the reader trusts this
            // count to know how many values to consume.
            writer.WriteArrayHeader(3);
            // Position 0 is written as an integer by MapIdentifierFormatter and read back with
            // ReadInt32 and a cast.
            formatterResolver.GetFormatterWithVerify<global::MapIdentifier>().Serialize(ref writer, value.MapIdentifier, options);
            writer.Write(value.IsCompleted);
            // RemainingEnemies maps each EnemyIdentifier to an int count. It is encoded by the
            // dictionary formatter registered for exactly this map type, with each key written as
            // an integer.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::EnemyIdentifier, int>>().Serialize(ref writer, value.RemainingEnemies, options);
        }

        /// <summary>
        /// Collects the three positions into locals and calls the constructor once at the end, so
        /// the values reach the object as arguments rather than through property setters.
        /// </summary>
        public global::ClearEnemiesStage Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // Raises the depth for the nested array, with the matching decrement below the
            // constructor call.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            // A writer with fewer or more members than three is still readable, because the loop
            // below runs to this count rather than to three.
            var length = reader.ReadArrayHeader();
            var ____result = default(global::ClearEnemiesStage);

            var __RemainingEnemies__ = default(global::System.Collections.Generic.Dictionary<global::EnemyIdentifier, int>);
            var __IsCompleted__ = default(bool);
            var __MapIdentifier__ = default(global::MapIdentifier);

            // For example, a 2-item array reads MapIdentifier and IsCompleted and passes null for
            // RemainingEnemies, while a 5-item array skips positions 3 and 4.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __MapIdentifier__ = formatterResolver.GetFormatterWithVerify<global::MapIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        // ReadBoolean expects a MessagePack true or false at position 1; any other
                        // type there makes the read fail.
                        __IsCompleted__ = reader.ReadBoolean();
                        break;
                    case 2:
                        __RemainingEnemies__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::EnemyIdentifier, int>>().Deserialize(ref reader, options);
                        break;
                    default:
                        // Discards a whole value at any position beyond 2 so that the loop stays
                        // aligned with the array.
                        reader.Skip();
                        break;
                }
            }

            // The arguments follow the constructor's parameter order, which here is also the wire
            // order.
            ____result = new global::ClearEnemiesStage(__MapIdentifier__, __IsCompleted__, __RemainingEnemies__);
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes CollectItemObjective as [MaxProgress, Progress, ItemIdentifier]. This is the same
    /// layout as KillEnemyObjective and SpellObjective; only the identifier type at position 2
    /// differs.
    /// </summary>
    internal sealed class CollectItemObjectiveFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::CollectItemObjective>
    {

        /// <summary>
        /// A null objective is written as nil. Otherwise the two progress counts come first and the
        /// item identifier last.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::CollectItemObjective value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(3);
            // MaxProgress and Progress are ints written directly. The reader maps position 0 to
            // MaxProgress and position 1 to Progress, so swapping these two writes would exchange
            // the values without any error.
            writer.Write(value.MaxProgress);
            writer.Write(value.Progress);
            // The identifier is written as an integer by ItemIdentifierFormatter.
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Serialize(ref writer, value.ItemIdentifier, options);
        }

        /// <summary>
        /// Reads up to three positions and passes them to the constructor. Missing positions arrive
        /// as 0 or the identifier's default.
        /// </summary>
        public global::CollectItemObjective Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // The depth raised here is lowered again just before the result is returned.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __MaxProgress__ = default(int);
            var __Progress__ = default(int);
            var __ItemIdentifier__ = default(global::ItemIdentifier);

            // Example: the array [10, 4, 7] gives MaxProgress 10, Progress 4 and the
            // ItemIdentifier cast from 7.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __MaxProgress__ = reader.ReadInt32();
                        break;
                    case 1:
                        __Progress__ = reader.ReadInt32();
                        break;
                    case 2:
                        __ItemIdentifier__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Deserialize(ref reader, options);
                        break;
                    default:
                        // Positions past 2 are discarded whole.
                        reader.Skip();
                        break;
                }
            }

            // The constructor receives the values in wire order.
            var ____result = new global::CollectItemObjective(__MaxProgress__, __Progress__, __ItemIdentifier__);
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes ConsumableItem as [Identifier, IsIndestructible, ConsumableType, Quantity]. The
    /// first two positions match CosmeticItem, EquipmentItem and MiscellaneousItem, which are also
    /// read through the Item union, although each variant continues differently after position 1.
    /// </summary>
    internal sealed class ConsumableItemFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::ConsumableItem>
    {

        /// <summary>
        /// A null item is written as nil; otherwise the four members follow in position order.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::ConsumableItem value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // Four values follow. Quantity is last at position 3, so a reader given only three
            // items builds the item with Quantity 0.
            writer.WriteArrayHeader(4);
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Serialize(ref writer, value.Identifier, options);
            writer.Write(value.IsIndestructible);
            // ConsumableType is written as an integer by ConsumableTypeFormatter.
            formatterResolver.GetFormatterWithVerify<global::ConsumableType>().Serialize(ref writer, value.ConsumableType, options);
            writer.Write(value.Quantity);
        }

        /// <summary>
        /// Reads the four positions into locals and passes them to the constructor. Both
        /// ConsumablesInventoryModifiedSlot and the Item union reach this method through the
        /// resolver.
        /// </summary>
        public global::ConsumableItem Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // Raises the depth for this nested array and lowers it again before returning.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __ConsumableType__ = default(global::ConsumableType);
            var __Identifier__ = default(global::ItemIdentifier);
            var __IsIndestructible__ = default(bool);
            var __Quantity__ = default(int);

            // The case numbers here must match the write order in Serialize.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Identifier__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __IsIndestructible__ = reader.ReadBoolean();
                        break;
                    case 2:
                        __ConsumableType__ = formatterResolver.GetFormatterWithVerify<global::ConsumableType>().Deserialize(ref reader, options);
                        break;
                    case 3:
                        __Quantity__ = reader.ReadInt32();
                        break;
                    default:
                        // Any fifth or later position is skipped whole.
                        reader.Skip();
                        break;
                }
            }

            // The values are passed to the constructor in wire order.
            var ____result = new global::ConsumableItem(__Identifier__, __IsIndestructible__, __ConsumableType__, __Quantity__);
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes CosmeticItem as five positions: Identifier, IsIndestructible, CosmeticType, the
    /// UniqueIdentifier string and CosmeticColor. The result is rebuilt through the five-argument
    /// constructor.
    /// </summary>
    internal sealed class CosmeticItemFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::CosmeticItem>
    {

        /// <summary>
        /// Null is written as nil; otherwise the five values follow the header.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::CosmeticItem value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // Five matches the writes below.
            writer.WriteArrayHeader(5);
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Serialize(ref writer, value.Identifier, options);
            writer.Write(value.IsIndestructible);
            formatterResolver.GetFormatterWithVerify<global::CosmeticType>().Serialize(ref writer, value.CosmeticType, options);
            // UniqueIdentifier goes through the resolver's string formatter, which writes a null
            // string as nil.
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.UniqueIdentifier, options);
            // The color is written last as an integer by CosmeticColorFormatter.
            formatterResolver.GetFormatterWithVerify<global::CosmeticColor>().Serialize(ref writer, value.CosmeticColor, options);
        }

        /// <summary>
        /// Fills five locals from the array positions and constructs the item once at the end.
        /// </summary>
        public global::CosmeticItem Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // Depth is raised here and lowered before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __CosmeticType__ = default(global::CosmeticType);
            var __UniqueIdentifier__ = default(string);
            var __CosmeticColor__ = default(global::CosmeticColor);
            var __Identifier__ = default(global::ItemIdentifier);
            var __IsIndestructible__ = default(bool);

            // A 3-item array, for example, leaves UniqueIdentifier null and CosmeticColor at its
            // default.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Identifier__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __IsIndestructible__ = reader.ReadBoolean();
                        break;
                    case 2:
                        __CosmeticType__ = formatterResolver.GetFormatterWithVerify<global::CosmeticType>().Deserialize(ref reader, options);
                        break;
                    case 3:
                        __UniqueIdentifier__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 4:
                        __CosmeticColor__ = formatterResolver.GetFormatterWithVerify<global::CosmeticColor>().Deserialize(ref reader, options);
                        break;
                    default:
                        // Skips any positions beyond the five this formatter knows.
                        reader.Skip();
                        break;
                }
            }

            // The constructor receives the values in wire order.
            var ____result = new global::CosmeticItem(__Identifier__, __IsIndestructible__, __CosmeticType__, __UniqueIdentifier__, __CosmeticColor__);
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes EquipmentItem as an 18-element array. Positions 0 to 3 hold identity and type, 4
    /// holds RequiredLevel, 5 holds the enhancement slot list, 6 to 15 hold ten stat values, and 16
    /// and 17 hold the bonus effect pair.
    /// </summary>
    internal sealed class EquipmentItemFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::EquipmentItem>
    {

        /// <summary>
        /// Null becomes nil. Otherwise all eighteen members are written in the fixed order the
        /// reader's cases expect.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::EquipmentItem value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // Eighteen must equal the writes that follow. Adding a stat means raising this count,
            // appending the write at the end, and adding a case and a constructor argument in
            // Deserialize.
            writer.WriteArrayHeader(18);
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Serialize(ref writer, value.Identifier, options);
            writer.Write(value.IsIndestructible);
            formatterResolver.GetFormatterWithVerify<global::EquipmentType>().Serialize(ref writer, value.EquipmentType, options);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.UniqueIdentifier, options);
            // RequiredLevel is an int at position 4.
            writer.Write(value.RequiredLevel);
            // Slots goes through the list formatter the resolver provides for
            // List<EnhancementSlot>, which uses EnhancementSlotFormatter for each element.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::EnhancementSlot>>().Serialize(ref writer, value.Slots, options);
            // Ints and doubles mix in this run. CriticalChance and DamageReductionIgnore are
            // doubles, read back with ReadDouble at positions 7 and 8; the other eight are read
            // with ReadInt32.
            writer.Write(value.Attack);
            writer.Write(value.CriticalChance);
            writer.Write(value.DamageReductionIgnore);
            writer.Write(value.Defense);
            writer.Write(value.Dexterity);
            writer.Write(value.Life);
            writer.Write(value.Mana);
            writer.Write(value.MovementSpeed);
            writer.Write(value.Willpower);
            writer.Write(value.Wisdom);
            // BonusEffect is a StatModifier written as an integer and BonusEffectValue is a
            // double. The reader treats them as the separate positions 16 and 17.
            formatterResolver.GetFormatterWithVerify<global::StatModifier>().Serialize(ref writer, value.BonusEffect, options);
            writer.Write(value.BonusEffectValue);
        }

        /// <summary>
        /// Collects all eighteen positions into locals and calls the 18-parameter constructor once.
        /// A short array leaves the trailing stats at 0 and Slots null.
        /// </summary>
        public global::EquipmentItem Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // Depth is raised before the header is read and lowered after the constructor call.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __EquipmentType__ = default(global::EquipmentType);
            var __UniqueIdentifier__ = default(string);
            var __RequiredLevel__ = default(int);
            var __Slots__ = default(global::System.Collections.Generic.List<global::EnhancementSlot>);
            var __Attack__ = default(int);
            var __CriticalChance__ = default(double);
            var __DamageReductionIgnore__ = default(double);
            var __Defense__ = default(int);
            var __Dexterity__ = default(int);
            var __Life__ = default(int);
            var __Mana__ = default(int);
            var __MovementSpeed__ = default(int);
            var __Willpower__ = default(int);
            var __Wisdom__ = default(int);
            var __BonusEffect__ = default(global::StatModifier);
            var __BonusEffectValue__ = default(double);
            var __Identifier__ = default(global::ItemIdentifier);
            var __IsIndestructible__ = default(bool);

            // The case number is the array index. Position 9, for example, is Defense even though
            // Defense is declared seventh among the locals above.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Identifier__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __IsIndestructible__ = reader.ReadBoolean();
                        break;
                    case 2:
                        __EquipmentType__ = formatterResolver.GetFormatterWithVerify<global::EquipmentType>().Deserialize(ref reader, options);
                        break;
                    case 3:
                        __UniqueIdentifier__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 4:
                        __RequiredLevel__ = reader.ReadInt32();
                        break;
                    case 5:
                        __Slots__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::EnhancementSlot>>().Deserialize(ref reader, options);
                        break;
                    case 6:
                        __Attack__ = reader.ReadInt32();
                        break;
                    case 7:
                        __CriticalChance__ = reader.ReadDouble();
                        break;
                    case 8:
                        __DamageReductionIgnore__ = reader.ReadDouble();
                        break;
                    case 9:
                        __Defense__ = reader.ReadInt32();
                        break;
                    case 10:
                        __Dexterity__ = reader.ReadInt32();
                        break;
                    case 11:
                        __Life__ = reader.ReadInt32();
                        break;
                    case 12:
                        __Mana__ = reader.ReadInt32();
                        break;
                    case 13:
                        __MovementSpeed__ = reader.ReadInt32();
                        break;
                    case 14:
                        __Willpower__ = reader.ReadInt32();
                        break;
                    case 15:
                        __Wisdom__ = reader.ReadInt32();
                        break;
                    case 16:
                        __BonusEffect__ = formatterResolver.GetFormatterWithVerify<global::StatModifier>().Deserialize(ref reader, options);
                        break;
                    case 17:
                        __BonusEffectValue__ = reader.ReadDouble();
                        break;
                    default:
                        // Discards any positions beyond 17.
                        reader.Skip();
                        break;
                }
            }

            // The arguments are in wire order. Inserting a member in the middle of the writes
            // without making the same change here would shift every later value into the wrong
            // parameter.
            var ____result = new global::EquipmentItem(__Identifier__, __IsIndestructible__, __EquipmentType__, __UniqueIdentifier__, __RequiredLevel__, __Slots__, __Attack__, __CriticalChance__, __DamageReductionIgnore__, __Defense__, __Dexterity__, __Life__, __Mana__, __MovementSpeed__, __Willpower__, __Wisdom__, __BonusEffect__, __BonusEffectValue__);
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes KillEnemyObjective as [MaxProgress, Progress, EnemyIdentifier], the same layout as
    /// CollectItemObjective but with an enemy identifier at position 2.
    /// </summary>
    internal sealed class KillEnemyObjectiveFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::KillEnemyObjective>
    {

        /// <summary>
        /// Null becomes nil; otherwise the two counts come first and the enemy identifier last.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::KillEnemyObjective value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(3);
            writer.Write(value.MaxProgress);
            writer.Write(value.Progress);
            // The enemy is written as an integer by EnemyIdentifierFormatter.
            formatterResolver.GetFormatterWithVerify<global::EnemyIdentifier>().Serialize(ref writer, value.EnemyIdentifier, options);
        }

        /// <summary>
        /// Reads the three positions and constructs the objective; missing positions pass 0 or the
        /// identifier's default.
        /// </summary>
        public global::KillEnemyObjective Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // The depth raised here is lowered just before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __MaxProgress__ = default(int);
            var __Progress__ = default(int);
            var __EnemyIdentifier__ = default(global::EnemyIdentifier);

            // Example: [5, 5, 3] gives a fully progressed objective for the EnemyIdentifier cast
            // from 3.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __MaxProgress__ = reader.ReadInt32();
                        break;
                    case 1:
                        __Progress__ = reader.ReadInt32();
                        break;
                    case 2:
                        __EnemyIdentifier__ = formatterResolver.GetFormatterWithVerify<global::EnemyIdentifier>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // The arguments are in wire order.
            var ____result = new global::KillEnemyObjective(__MaxProgress__, __Progress__, __EnemyIdentifier__);
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes MiscellaneousItem as [Identifier, IsIndestructible, Quantity], the shortest of the
    /// four Item variants.
    /// </summary>
    internal sealed class MiscellaneousItemFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MiscellaneousItem>
    {

        /// <summary>
        /// Null becomes nil; otherwise the three values follow.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::MiscellaneousItem value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(3);
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Serialize(ref writer, value.Identifier, options);
            writer.Write(value.IsIndestructible);
            // Quantity is at position 2 here but at position 3 in ConsumableItem. The two layouts
            // cannot be read with each other's formatter, so the Item union tells them apart with
            // its key.
            writer.Write(value.Quantity);
        }

        /// <summary>
        /// Fills three locals and builds the item through its constructor.
        /// </summary>
        public global::MiscellaneousItem Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // Raises the depth, with the matching decrement after construction.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __Identifier__ = default(global::ItemIdentifier);
            var __IsIndestructible__ = default(bool);
            var __Quantity__ = default(int);

            // A 2-item array builds an item with Quantity 0.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Identifier__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __IsIndestructible__ = reader.ReadBoolean();
                        break;
                    case 2:
                        __Quantity__ = reader.ReadInt32();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // The arguments are in wire order.
            var ____result = new global::MiscellaneousItem(__Identifier__, __IsIndestructible__, __Quantity__);
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes PartyState as [ActivePlayers, InactivePlayers]: a map from long to string and a list
    /// of strings, assigned directly onto a new instance while reading.
    /// </summary>
    internal sealed class PartyStateFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::PartyState>
    {

        /// <summary>
        /// Null becomes nil; otherwise the two collections are written through the resolver's
        /// dictionary and list formatters.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::PartyState value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            // ActivePlayers uses long keys, so each key is written as a MessagePack integer and
            // each value as a string.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<long, string>>().Serialize(ref writer, value.ActivePlayers, options);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<string>>().Serialize(ref writer, value.InactivePlayers, options);
        }

        /// <summary>
        /// Reads straight into the new object instead of into locals.
        /// </summary>
        public global::PartyState Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // Depth is raised here and lowered before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            // The instance is created before the loop and filled property by property. A position
            // the array lacks leaves that property at its constructor value rather than null; a
            // 1-item array, for example, sets only ActivePlayers.
            var ____result = new global::PartyState();

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        ____result.ActivePlayers = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<long, string>>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        ____result.InactivePlayers = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<string>>().Deserialize(ref reader, options);
                        break;
                    default:
                        // Positions past 1 are skipped whole.
                        reader.Skip();
                        break;
                }
            }

            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes PlayerStats as 11 positions: eight int stats, two doubles and a map from
    /// StatModifier to double.
    /// </summary>
    internal sealed class PlayerStatsFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::PlayerStats>
    {

        /// <summary>
        /// Null becomes nil; otherwise eleven values follow.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::PlayerStats value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            // Eleven must match the writes below.
            writer.WriteArrayHeader(11);
            // The order here, with Life and Mana first and Wisdom before Dexterity, differs from
            // the order EquipmentItem uses. The two types therefore do not share a layout, even
            // though they share member names.
            writer.Write(value.AddedLife);
            writer.Write(value.AddedMana);
            writer.Write(value.Attack);
            writer.Write(value.Defense);
            writer.Write(value.Wisdom);
            writer.Write(value.Dexterity);
            writer.Write(value.Willpower);
            writer.Write(value.MovementSpeed);
            // These two doubles sit at positions 8 and 9 and are read back with ReadDouble.
            writer.Write(value.CriticalChance);
            writer.Write(value.DamageReductionIgnore);
            // BonusEffects is a map from StatModifier to double, with each key written as an
            // integer.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::StatModifier, double>>().Serialize(ref writer, value.BonusEffects, options);
        }

        /// <summary>
        /// Reads into locals, then assigns them all through an object initializer.
        /// </summary>
        public global::PlayerStats Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // The matching Depth-- comes after the initializer.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __AddedLife__ = default(int);
            var __AddedMana__ = default(int);
            var __Attack__ = default(int);
            var __Defense__ = default(int);
            var __Wisdom__ = default(int);
            var __Dexterity__ = default(int);
            var __Willpower__ = default(int);
            var __MovementSpeed__ = default(int);
            var __CriticalChance__ = default(double);
            var __DamageReductionIgnore__ = default(double);
            var __BonusEffects__ = default(global::System.Collections.Generic.Dictionary<global::StatModifier, double>);

            // Position 4 is Wisdom and position 5 is Dexterity, mirroring the write order above.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __AddedLife__ = reader.ReadInt32();
                        break;
                    case 1:
                        __AddedMana__ = reader.ReadInt32();
                        break;
                    case 2:
                        __Attack__ = reader.ReadInt32();
                        break;
                    case 3:
                        __Defense__ = reader.ReadInt32();
                        break;
                    case 4:
                        __Wisdom__ = reader.ReadInt32();
                        break;
                    case 5:
                        __Dexterity__ = reader.ReadInt32();
                        break;
                    case 6:
                        __Willpower__ = reader.ReadInt32();
                        break;
                    case 7:
                        __MovementSpeed__ = reader.ReadInt32();
                        break;
                    case 8:
                        __CriticalChance__ = reader.ReadDouble();
                        break;
                    case 9:
                        __DamageReductionIgnore__ = reader.ReadDouble();
                        break;
                    case 10:
                        __BonusEffects__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::StatModifier, double>>().Deserialize(ref reader, options);
                        break;
                    default:
                        // Skips any positions beyond 10.
                        reader.Skip();
                        break;
                }
            }

            // Unlike PartyState, every member is set through the initializer. A short array
            // therefore overwrites constructor values with defaults; with 10 items, for example,
            // BonusEffects becomes null.
            var ____result = new global::PlayerStats()
            {
                AddedLife = __AddedLife__,
                AddedMana = __AddedMana__,
                Attack = __Attack__,
                Defense = __Defense__,
                Wisdom = __Wisdom__,
                Dexterity = __Dexterity__,
                Willpower = __Willpower__,
                MovementSpeed = __MovementSpeed__,
                CriticalChance = __CriticalChance__,
                DamageReductionIgnore = __DamageReductionIgnore__,
                BonusEffects = __BonusEffects__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes SpellObjective as [MaxProgress, Progress, SpellIdentifier], laid out like the other
    /// two objective types.
    /// </summary>
    internal sealed class SpellObjectiveFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::SpellObjective>
    {

        /// <summary>
        /// Null becomes nil; otherwise the counts and then the spell identifier are written.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::SpellObjective value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(3);
            writer.Write(value.MaxProgress);
            writer.Write(value.Progress);
            // The spell is written as an integer by SpellIdentifierFormatter.
            formatterResolver.GetFormatterWithVerify<global::SpellIdentifier>().Serialize(ref writer, value.SpellIdentifier, options);
        }

        /// <summary>
        /// Reads three positions and calls the constructor.
        /// </summary>
        public global::SpellObjective Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // Depth is raised here and lowered before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __MaxProgress__ = default(int);
            var __Progress__ = default(int);
            var __SpellIdentifier__ = default(global::SpellIdentifier);

            // Missing trailing positions pass 0 or the identifier's default to the constructor.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __MaxProgress__ = reader.ReadInt32();
                        break;
                    case 1:
                        __Progress__ = reader.ReadInt32();
                        break;
                    case 2:
                        __SpellIdentifier__ = formatterResolver.GetFormatterWithVerify<global::SpellIdentifier>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // The arguments are in wire order.
            var ____result = new global::SpellObjective(__MaxProgress__, __Progress__, __SpellIdentifier__);
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes UniqueCraftingIngredient as [ItemIdentifier, UniqueIdentifier, Index] and rebuilds
    /// it through the three-argument constructor.
    /// </summary>
    internal sealed class UniqueCraftingIngredientFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::UniqueCraftingIngredient>
    {

        /// <summary>
        /// Null becomes nil; otherwise the identifier, the unique string and the int index follow.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::UniqueCraftingIngredient value, MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(3);
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Serialize(ref writer, value.ItemIdentifier, options);
            // The string formatter writes a null UniqueIdentifier as nil, and the reader gets null
            // back.
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.UniqueIdentifier, options);
            writer.Write(value.Index);
        }

        /// <summary>
        /// Reads three positions into locals and constructs the ingredient.
        /// </summary>
        public global::UniqueCraftingIngredient Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // The depth raised here is undone before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __Index__ = default(int);
            var __ItemIdentifier__ = default(global::ItemIdentifier);
            var __UniqueIdentifier__ = default(string);

            // The locals are declared as Index, ItemIdentifier, UniqueIdentifier, but the cases
            // follow the wire order 0, 1, 2 for ItemIdentifier, UniqueIdentifier and Index.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ItemIdentifier__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __UniqueIdentifier__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __Index__ = reader.ReadInt32();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // The constructor arguments are in wire order.
            var ____result = new global::UniqueCraftingIngredient(__ItemIdentifier__, __UniqueIdentifier__, __Index__);
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes AccountData as [CharacterList, CharacterSlotCount]. This formatter and every
    /// formatter after it, up to the integer-backed ones, write the value without a nil branch and
    /// reject a nil on read by throwing InvalidOperationException.
    /// </summary>
    internal sealed class AccountDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::AccountData>
    {

        /// <summary>
        /// The value is always written as a 2-element array. The character list goes through the
        /// list formatter, which uses CharacterSelectionDataFormatter for each element.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::AccountData value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::CharacterSelectionData>>().Serialize(ref writer, value.CharacterList, options);
            // CharacterSlotCount is an int at position 1.
            writer.Write(value.CharacterSlotCount);
        }

        /// <summary>
        /// Reads both positions into locals and assigns them through an initializer.
        /// </summary>
        public global::AccountData Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // A nil here throws instead of producing a value, unlike the formatters earlier in the
            // file, which return null.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The depth is raised after the nil check and lowered before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __CharacterList__ = default(global::System.Collections.Generic.List<global::CharacterSelectionData>);
            var __CharacterSlotCount__ = default(int);

            // A 1-item array leaves CharacterSlotCount at 0; a longer one has its extra positions
            // skipped.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __CharacterList__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::CharacterSelectionData>>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __CharacterSlotCount__ = reader.ReadInt32();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // Both members are always assigned, so a missing list becomes null rather than the
            // constructor's value.
            var ____result = new global::AccountData()
            {
                CharacterList = __CharacterList__,
                CharacterSlotCount = __CharacterSlotCount__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes AreaEffectProperties as [Identifier, UniqueIdentifier, GlobalPositionX,
    /// GlobalPositionY]. UniqueIdentifier is read back as an unsigned 64-bit value and the two
    /// positions as 32-bit floats.
    /// </summary>
    internal sealed class AreaEffectPropertiesFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::AreaEffectProperties>
    {

        /// <summary>
        /// The value is written unconditionally as four values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::AreaEffectProperties value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(4);
            formatterResolver.GetFormatterWithVerify<global::AreaEffectIdentifier>().Serialize(ref writer, value.Identifier, options);
            // The writer picks the encoding from the member's type. The reader expects, at
            // position 1, a value that ReadUInt64 accepts.
            writer.Write(value.UniqueIdentifier);
            // The coordinates sit at positions 2 and 3 and are read back with ReadSingle.
            writer.Write(value.GlobalPositionX);
            writer.Write(value.GlobalPositionY);
        }

        /// <summary>
        /// Reads directly into a new instance. Positions the array lacks keep their constructor
        /// values.
        /// </summary>
        public global::AreaEffectProperties Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // A nil throws rather than yielding a value.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The depth is raised for the nested array and lowered before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            // The instance exists before the loop, so each case sets one property on it as soon as
            // its value is read.
            var ____result = new global::AreaEffectProperties();

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        ____result.Identifier = formatterResolver.GetFormatterWithVerify<global::AreaEffectIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        ____result.UniqueIdentifier = reader.ReadUInt64();
                        break;
                    case 2:
                        ____result.GlobalPositionX = reader.ReadSingle();
                        break;
                    case 3:
                        ____result.GlobalPositionY = reader.ReadSingle();
                        break;
                    default:
                        // Discards any positions beyond 3.
                        reader.Skip();
                        break;
                }
            }

            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes CharacterCreationData as nine positions: Name, then the six appearance values in the
    /// same order CharacterSelectionData uses, then the AccountId and Token strings.
    /// </summary>
    internal sealed class CharacterCreationDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::CharacterCreationData>
    {

        /// <summary>
        /// The value is always written as nine values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::CharacterCreationData value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(9);
            // Name is at position 0, and the appearance values follow at 1 to 6.
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Name, options);
            formatterResolver.GetFormatterWithVerify<global::SkinTone>().Serialize(ref writer, value.SkinTone, options);
            formatterResolver.GetFormatterWithVerify<global::FaceStyle>().Serialize(ref writer, value.FaceStyle, options);
            formatterResolver.GetFormatterWithVerify<global::MouthStyle>().Serialize(ref writer, value.MouthStyle, options);
            formatterResolver.GetFormatterWithVerify<global::EyeColor>().Serialize(ref writer, value.EyeColor, options);
            formatterResolver.GetFormatterWithVerify<global::HairStyle>().Serialize(ref writer, value.HairStyle, options);
            formatterResolver.GetFormatterWithVerify<global::HairColor>().Serialize(ref writer, value.HairColor, options);
            // AccountId and Token are the last two positions, 7 and 8. A 7-item array leaves both
            // at their constructor values.
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.AccountId, options);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Token, options);
        }

        /// <summary>
        /// Fills a new instance property by property.
        /// </summary>
        public global::CharacterCreationData Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil throws InvalidOperationException.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The depth is raised after the nil check and lowered before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            // Created first, so properties absent from a short array keep whatever the constructor
            // set.
            var ____result = new global::CharacterCreationData();

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        ____result.Name = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        ____result.SkinTone = formatterResolver.GetFormatterWithVerify<global::SkinTone>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        ____result.FaceStyle = formatterResolver.GetFormatterWithVerify<global::FaceStyle>().Deserialize(ref reader, options);
                        break;
                    case 3:
                        ____result.MouthStyle = formatterResolver.GetFormatterWithVerify<global::MouthStyle>().Deserialize(ref reader, options);
                        break;
                    case 4:
                        ____result.EyeColor = formatterResolver.GetFormatterWithVerify<global::EyeColor>().Deserialize(ref reader, options);
                        break;
                    case 5:
                        ____result.HairStyle = formatterResolver.GetFormatterWithVerify<global::HairStyle>().Deserialize(ref reader, options);
                        break;
                    case 6:
                        ____result.HairColor = formatterResolver.GetFormatterWithVerify<global::HairColor>().Deserialize(ref reader, options);
                        break;
                    case 7:
                        ____result.AccountId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 8:
                        ____result.Token = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    default:
                        // Positions past 8 are skipped whole.
                        reader.Skip();
                        break;
                }
            }

            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes [ConsumableItem, SlotIndex], with the item's own 4-element array nested at position
    /// 0.
    /// </summary>
    internal sealed class ConsumablesInventoryModifiedSlotFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::ConsumablesInventoryModifiedSlot>
    {

        /// <summary>
        /// Always written as a pair, with the item first and the int slot index second.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::ConsumablesInventoryModifiedSlot value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            // The item is written through ConsumableItemFormatter directly, not through the Item
            // union, so no type key comes before it. A null item is written as nil by that
            // formatter.
            formatterResolver.GetFormatterWithVerify<global::ConsumableItem>().Serialize(ref writer, value.ConsumableItem, options);
            writer.Write(value.SlotIndex);
        }

        /// <summary>
        /// Reads the nested item and the index into locals, then assigns both through an
        /// initializer.
        /// </summary>
        public global::ConsumablesInventoryModifiedSlot Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil for the pair itself throws; a nil item at position 0 is returned as null by
            // ConsumableItemFormatter.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // Raises the depth for the outer pair. The nested item raises and lowers it again
            // inside its own formatter.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __ConsumableItem__ = default(global::ConsumableItem);
            var __SlotIndex__ = default(int);

            // A 1-item array yields SlotIndex 0.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ConsumableItem__ = formatterResolver.GetFormatterWithVerify<global::ConsumableItem>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __SlotIndex__ = reader.ReadInt32();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // Both members are set even if absent.
            var ____result = new global::ConsumablesInventoryModifiedSlot()
            {
                ConsumableItem = __ConsumableItem__,
                SlotIndex = __SlotIndex__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes [CosmeticItem, SlotIndex], nesting the 5-element cosmetic array at position 0.
    /// </summary>
    internal sealed class CosmeticsInventoryModifiedSlotFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::CosmeticsInventoryModifiedSlot>
    {

        /// <summary>
        /// Always written as a pair.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::CosmeticsInventoryModifiedSlot value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            // Goes straight to CosmeticItemFormatter without a union key, so a reader must already
            // know the item is a CosmeticItem.
            formatterResolver.GetFormatterWithVerify<global::CosmeticItem>().Serialize(ref writer, value.CosmeticItem, options);
            writer.Write(value.SlotIndex);
        }

        /// <summary>
        /// Mirrors the consumable slot formatter, with CosmeticItem at position 0.
        /// </summary>
        public global::CosmeticsInventoryModifiedSlot Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil for the pair throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The outer depth step is undone before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __CosmeticItem__ = default(global::CosmeticItem);
            var __SlotIndex__ = default(int);

            // Positions beyond 1 are skipped whole.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __CosmeticItem__ = formatterResolver.GetFormatterWithVerify<global::CosmeticItem>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __SlotIndex__ = reader.ReadInt32();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // Both members are always assigned.
            var ____result = new global::CosmeticsInventoryModifiedSlot()
            {
                CosmeticItem = __CosmeticItem__,
                SlotIndex = __SlotIndex__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes EnemyLookupEntry as six positions: IsSummonable, an array of drop item identifiers,
    /// Level, MaxLife, MovementSpeed, and an array of StatModifier-to-int maps.
    /// </summary>
    internal sealed class EnemyLookupEntryFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::EnemyLookupEntry>
    {

        /// <summary>
        /// Always written as six values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::EnemyLookupEntry value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(6);
            writer.Write(value.IsSummonable);
            // ItemDropIdentifiers is an array of identifiers, encoded by the ArrayFormatter that
            // the resolver registers for this element type. Each element is an integer.
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier[]>().Serialize(ref writer, value.ItemDropIdentifiers, options);
            // Level, MaxLife and MovementSpeed are ints at positions 2 to 4.
            writer.Write(value.Level);
            writer.Write(value.MaxLife);
            writer.Write(value.MovementSpeed);
            // SpiritBuffEffects is an array whose elements are maps. The resolver supplies an
            // ArrayFormatter over the StatModifier-to-int dictionary formatter for it.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::StatModifier, int>[]>().Serialize(ref writer, value.SpiritBuffEffects, options);
        }

        /// <summary>
        /// Reads six positions into locals and assigns them through an initializer.
        /// </summary>
        public global::EnemyLookupEntry Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The depth is raised here and restored before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __IsSummonable__ = default(bool);
            var __ItemDropIdentifiers__ = default(global::ItemIdentifier[]);
            var __Level__ = default(int);
            var __MaxLife__ = default(int);
            var __MovementSpeed__ = default(int);
            var __SpiritBuffEffects__ = default(global::System.Collections.Generic.Dictionary<global::StatModifier, int>[]);

            // Example: a 4-item array gives MovementSpeed 0 and SpiritBuffEffects null.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __IsSummonable__ = reader.ReadBoolean();
                        break;
                    case 1:
                        __ItemDropIdentifiers__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier[]>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __Level__ = reader.ReadInt32();
                        break;
                    case 3:
                        __MaxLife__ = reader.ReadInt32();
                        break;
                    case 4:
                        __MovementSpeed__ = reader.ReadInt32();
                        break;
                    case 5:
                        __SpiritBuffEffects__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::StatModifier, int>[]>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // All six members are set, so absent ones become defaults.
            var ____result = new global::EnemyLookupEntry()
            {
                IsSummonable = __IsSummonable__,
                ItemDropIdentifiers = __ItemDropIdentifiers__,
                Level = __Level__,
                MaxLife = __MaxLife__,
                MovementSpeed = __MovementSpeed__,
                SpiritBuffEffects = __SpiritBuffEffects__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes EnemyProperties as [EncodedEnemyData, GlobalPositionX, GlobalPositionY]. All three
    /// are primitives, so neither method needs the resolver.
    /// </summary>
    internal sealed class EnemyPropertiesFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::EnemyProperties>
    {

        /// <summary>
        /// Always written as three values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::EnemyProperties value, MessagePackSerializerOptions options)
        {
            writer.WriteArrayHeader(3);
            // EncodedEnemyData is written as an int and read back with ReadInt32. This formatter
            // stores it as is and does not unpack it.
            writer.Write(value.EncodedEnemyData);
            writer.Write(value.GlobalPositionX);
            writer.Write(value.GlobalPositionY);
        }

        /// <summary>
        /// Reads directly into a new instance.
        /// </summary>
        public global::EnemyProperties Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The depth is raised for the array and lowered before the return.
            options.Security.DepthStep(ref reader);
            var length = reader.ReadArrayHeader();
            // Properties missing from a short array keep their constructor values.
            var ____result = new global::EnemyProperties();

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        ____result.EncodedEnemyData = reader.ReadInt32();
                        break;
                    case 1:
                        ____result.GlobalPositionX = reader.ReadSingle();
                        break;
                    case 2:
                        ____result.GlobalPositionY = reader.ReadSingle();
                        break;
                    default:
                        reader.Skip();
                        // Any extra positions are skipped.
                        break;
                }
            }

            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes EnhancementSlot as [Attribute, Grade, Value]: a StatModifier and an EnhancementGrade
    /// through their integer formatters, followed by a double. The list formatter uses it for each
    /// element of EquipmentItem.Slots.
    /// </summary>
    internal sealed class EnhancementSlotFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::EnhancementSlot>
    {

        /// <summary>
        /// Always written as three values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::EnhancementSlot value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(3);
            formatterResolver.GetFormatterWithVerify<global::StatModifier>().Serialize(ref writer, value.Attribute, options);
            formatterResolver.GetFormatterWithVerify<global::EnhancementGrade>().Serialize(ref writer, value.Grade, options);
            // Value is a double at position 2, read back with ReadDouble.
            writer.Write(value.Value);
        }

        /// <summary>
        /// Fills a new instance property by property.
        /// </summary>
        public global::EnhancementSlot Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // Depth is raised here and lowered before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            // Created before the loop, so absent positions keep the constructor's values.
            var ____result = new global::EnhancementSlot();

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        ____result.Attribute = formatterResolver.GetFormatterWithVerify<global::StatModifier>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        ____result.Grade = formatterResolver.GetFormatterWithVerify<global::EnhancementGrade>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        ____result.Value = reader.ReadDouble();
                        break;
                    default:
                        reader.Skip();
                        // Positions past 2 are discarded.
                        break;
                }
            }

            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes [EquipmentItem, SlotIndex], nesting the 18-element equipment array at position 0.
    /// </summary>
    internal sealed class EquipmentInventoryModifiedSlotFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::EquipmentInventoryModifiedSlot>
    {

        /// <summary>
        /// Always written as a pair.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::EquipmentInventoryModifiedSlot value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            // Uses EquipmentItemFormatter directly, without a union key.
            formatterResolver.GetFormatterWithVerify<global::EquipmentItem>().Serialize(ref writer, value.EquipmentItem, options);
            writer.Write(value.SlotIndex);
        }

        /// <summary>
        /// Reads the nested item and the index, then assigns both.
        /// </summary>
        public global::EquipmentInventoryModifiedSlot Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil for the pair throws; a nil item inside is read as null by
            // EquipmentItemFormatter.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The outer depth step is undone before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __EquipmentItem__ = default(global::EquipmentItem);
            var __SlotIndex__ = default(int);

            // A 1-item array yields SlotIndex 0.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __EquipmentItem__ = formatterResolver.GetFormatterWithVerify<global::EquipmentItem>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __SlotIndex__ = reader.ReadInt32();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // Both members are assigned unconditionally.
            var ____result = new global::EquipmentInventoryModifiedSlot()
            {
                EquipmentItem = __EquipmentItem__,
                SlotIndex = __SlotIndex__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes ExperienceConsumableEffect as [Duration, Effect]: a float and a nested
    /// ExperienceIncreaseEffect array. The IConsumableEffect union reaches it with key 2.
    /// </summary>
    internal sealed class ExperienceConsumableEffectFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::ExperienceConsumableEffect>
    {

        /// <summary>
        /// Always written as two values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::ExperienceConsumableEffect value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            // Duration is a float at position 0, read back with ReadSingle.
            writer.Write(value.Duration);
            // Effect is nested as its own 2-element array.
            formatterResolver.GetFormatterWithVerify<global::ExperienceIncreaseEffect>().Serialize(ref writer, value.Effect, options);
        }

        /// <summary>
        /// Reads into locals and assigns them through an initializer.
        /// </summary>
        public global::ExperienceConsumableEffect Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // Depth is raised here and lowered before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __Duration__ = default(float);
            var __Effect__ = default(global::ExperienceIncreaseEffect);

            // A 1-item array leaves Effect at its default.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Duration__ = reader.ReadSingle();
                        break;
                    case 1:
                        __Effect__ = formatterResolver.GetFormatterWithVerify<global::ExperienceIncreaseEffect>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // Both members are assigned unconditionally.
            var ____result = new global::ExperienceConsumableEffect()
            {
                Duration = __Duration__,
                Effect = __Effect__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes ExperienceIncreaseEffect as [Amount, RegionIdentifier]. RegionIdentifier is nullable
    /// and goes through NullableFormatter, so a nil at position 1 means no region.
    /// </summary>
    internal sealed class ExperienceIncreaseEffectFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::ExperienceIncreaseEffect>
    {

        /// <summary>
        /// Always written as two values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::ExperienceIncreaseEffect value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            writer.Write(value.Amount);
            // A null RegionIdentifier is written as nil; any other value is written as an integer
            // by RegionIdentifierFormatter.
            formatterResolver.GetFormatterWithVerify<global::RegionIdentifier?>().Serialize(ref writer, value.RegionIdentifier, options);
        }

        /// <summary>
        /// Reads both positions and assigns them.
        /// </summary>
        public global::ExperienceIncreaseEffect Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil for the whole value throws, unlike nil at position 1, which is a valid empty
            // region.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The depth step is undone before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __Amount__ = default(int);
            var __RegionIdentifier__ = default(global::RegionIdentifier?);

            // A 1-item array leaves RegionIdentifier null.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Amount__ = reader.ReadInt32();
                        break;
                    case 1:
                        __RegionIdentifier__ = formatterResolver.GetFormatterWithVerify<global::RegionIdentifier?>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // Both members are set unconditionally.
            var ____result = new global::ExperienceIncreaseEffect()
            {
                Amount = __Amount__,
                RegionIdentifier = __RegionIdentifier__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes FurnitureItem as seven positions: CosmeticType, ItemIdentifier, IsIndestructible,
    /// PositionX, PositionY, Flipped and PlacementOrder. Unlike the Item variants, its identifier
    /// is at position 1, not 0.
    /// </summary>
    internal sealed class FurnitureItemFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::FurnitureItem>
    {

        /// <summary>
        /// Always written as seven values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::FurnitureItem value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(7);
            formatterResolver.GetFormatterWithVerify<global::CosmeticType>().Serialize(ref writer, value.CosmeticType, options);
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Serialize(ref writer, value.ItemIdentifier, options);
            writer.Write(value.IsIndestructible);
            // The two coordinates are floats at positions 3 and 4.
            writer.Write(value.PositionX);
            writer.Write(value.PositionY);
            writer.Write(value.Flipped);
            // PlacementOrder is an int at position 6.
            writer.Write(value.PlacementOrder);
        }

        /// <summary>
        /// Reads seven positions into locals, then assigns them through an initializer.
        /// </summary>
        public global::FurnitureItem Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The depth is raised here and restored before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __CosmeticType__ = default(global::CosmeticType);
            var __ItemIdentifier__ = default(global::ItemIdentifier);
            var __IsIndestructible__ = default(bool);
            var __PositionX__ = default(float);
            var __PositionY__ = default(float);
            var __Flipped__ = default(bool);
            var __PlacementOrder__ = default(int);

            // Position 5 is the Flipped boolean, read with ReadBoolean.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __CosmeticType__ = formatterResolver.GetFormatterWithVerify<global::CosmeticType>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __ItemIdentifier__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __IsIndestructible__ = reader.ReadBoolean();
                        break;
                    case 3:
                        __PositionX__ = reader.ReadSingle();
                        break;
                    case 4:
                        __PositionY__ = reader.ReadSingle();
                        break;
                    case 5:
                        __Flipped__ = reader.ReadBoolean();
                        break;
                    case 6:
                        __PlacementOrder__ = reader.ReadInt32();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // All seven members are assigned, so any that are absent become defaults.
            var ____result = new global::FurnitureItem()
            {
                CosmeticType = __CosmeticType__,
                ItemIdentifier = __ItemIdentifier__,
                IsIndestructible = __IsIndestructible__,
                PositionX = __PositionX__,
                PositionY = __PositionY__,
                Flipped = __Flipped__,
                PlacementOrder = __PlacementOrder__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes ItemDropData as [ItemIdentifier, InventoryCategory, PositionX, PositionY,
    /// UniqueDropIdentifier], with the last value read as an unsigned 64-bit value.
    /// </summary>
    internal sealed class ItemDropDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::ItemDropData>
    {

        /// <summary>
        /// Always written as five values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::ItemDropData value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(5);
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Serialize(ref writer, value.ItemIdentifier, options);
            formatterResolver.GetFormatterWithVerify<global::InventoryCategory>().Serialize(ref writer, value.InventoryCategory, options);
            writer.Write(value.PositionX);
            writer.Write(value.PositionY);
            // UniqueDropIdentifier is at position 4 and is read back with ReadUInt64.
            writer.Write(value.UniqueDropIdentifier);
        }

        /// <summary>
        /// Reads into locals and assigns them through an initializer.
        /// </summary>
        public global::ItemDropData Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The depth step is undone before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __ItemIdentifier__ = default(global::ItemIdentifier);
            var __InventoryCategory__ = default(global::InventoryCategory);
            var __PositionX__ = default(float);
            var __PositionY__ = default(float);
            var __UniqueDropIdentifier__ = default(ulong);

            // A 4-item array leaves UniqueDropIdentifier at 0.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ItemIdentifier__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __InventoryCategory__ = formatterResolver.GetFormatterWithVerify<global::InventoryCategory>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __PositionX__ = reader.ReadSingle();
                        break;
                    case 3:
                        __PositionY__ = reader.ReadSingle();
                        break;
                    case 4:
                        __UniqueDropIdentifier__ = reader.ReadUInt64();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // All five members are set unconditionally.
            var ____result = new global::ItemDropData()
            {
                ItemIdentifier = __ItemIdentifier__,
                InventoryCategory = __InventoryCategory__,
                PositionX = __PositionX__,
                PositionY = __PositionY__,
                UniqueDropIdentifier = __UniqueDropIdentifier__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes MerchantInventoryItem as [ItemIdentifier, BundleSize, RequiredCurrency,
    /// CosmeticColors, IsPremium] and rebuilds it through the five-argument constructor.
    /// </summary>
    internal sealed class MerchantInventoryItemFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MerchantInventoryItem>
    {

        /// <summary>
        /// Always written as five values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::MerchantInventoryItem value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(5);
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Serialize(ref writer, value.ItemIdentifier, options);
            writer.Write(value.BundleSize);
            writer.Write(value.RequiredCurrency);
            // CosmeticColors is an array read and written by the ArrayFormatter over
            // CosmeticColor, with each color as an integer.
            formatterResolver.GetFormatterWithVerify<global::CosmeticColor[]>().Serialize(ref writer, value.CosmeticColors, options);
            writer.Write(value.IsPremium);
        }

        /// <summary>
        /// Collects five positions and calls the constructor once.
        /// </summary>
        public global::MerchantInventoryItem Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The depth is raised here and lowered before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __ItemIdentifier__ = default(global::ItemIdentifier);
            var __BundleSize__ = default(int);
            var __RequiredCurrency__ = default(int);
            var __CosmeticColors__ = default(global::CosmeticColor[]);
            var __IsPremium__ = default(bool);

            // Position 1 is BundleSize and position 2 is RequiredCurrency, both ints.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ItemIdentifier__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __BundleSize__ = reader.ReadInt32();
                        break;
                    case 2:
                        __RequiredCurrency__ = reader.ReadInt32();
                        break;
                    case 3:
                        __CosmeticColors__ = formatterResolver.GetFormatterWithVerify<global::CosmeticColor[]>().Deserialize(ref reader, options);
                        break;
                    case 4:
                        __IsPremium__ = reader.ReadBoolean();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // The constructor arguments are in wire order.
            var ____result = new global::MerchantInventoryItem(__ItemIdentifier__, __BundleSize__, __RequiredCurrency__, __CosmeticColors__, __IsPremium__);
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes [MiscellaneousItem, SlotIndex], nesting the 3-element item array at position 0.
    /// </summary>
    internal sealed class MiscellaneousInventoryModifiedSlotFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MiscellaneousInventoryModifiedSlot>
    {

        /// <summary>
        /// Always written as a pair.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::MiscellaneousInventoryModifiedSlot value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            // Uses MiscellaneousItemFormatter directly, without a union key.
            formatterResolver.GetFormatterWithVerify<global::MiscellaneousItem>().Serialize(ref writer, value.MiscellaneousItem, options);
            writer.Write(value.SlotIndex);
        }

        /// <summary>
        /// Reads the nested item and the index into locals.
        /// </summary>
        public global::MiscellaneousInventoryModifiedSlot Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil for the pair throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The outer depth step is undone before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __MiscellaneousItem__ = default(global::MiscellaneousItem);
            var __SlotIndex__ = default(int);

            // Extra positions are skipped whole.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __MiscellaneousItem__ = formatterResolver.GetFormatterWithVerify<global::MiscellaneousItem>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __SlotIndex__ = reader.ReadInt32();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // Both members are assigned unconditionally.
            var ____result = new global::MiscellaneousInventoryModifiedSlot()
            {
                MiscellaneousItem = __MiscellaneousItem__,
                SlotIndex = __SlotIndex__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes PlayerDisplayData as 26 positions: eight cosmetic item-and-color pairs at 0 to 7,
    /// six equipment identifiers at 8 to 13, six appearance values at 14 to 19, then the active
    /// enemy spirit pair, PlayerId, CharacterName, NameStyle and the two global coordinates at 20
    /// to 25.
    /// </summary>
    internal sealed class PlayerDisplayDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::PlayerDisplayData>
    {

        /// <summary>
        /// Always written as 26 values, with no nil branch.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::PlayerDisplayData value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            // Twenty-six must equal the writes below.
            writer.WriteArrayHeader(26);
            // Each pair is a ValueTuple written by the resolver's tuple formatter. The cosmetic
            // run starts with headwear while the equipment run at position 8 starts with the
            // weapon, so the two runs do not list slots in the same order.
            formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Serialize(ref writer, value.CosmeticHeadwearData, options);
            formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Serialize(ref writer, value.CosmeticAccessoryOneData, options);
            formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Serialize(ref writer, value.CosmeticAccessoryTwoData, options);
            formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Serialize(ref writer, value.CosmeticTopData, options);
            formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Serialize(ref writer, value.CosmeticBottomData, options);
            formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Serialize(ref writer, value.CosmeticShoesData, options);
            formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Serialize(ref writer, value.CosmeticWeaponData, options);
            formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Serialize(ref writer, value.CosmeticGlovesData, options);
            // Positions 8 to 13 are plain identifiers, each written as an integer.
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Serialize(ref writer, value.EquipmentWeaponIdentifier, options);
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Serialize(ref writer, value.EquipmentHeadwearIdentifier, options);
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Serialize(ref writer, value.EquipmentTopIdentifier, options);
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Serialize(ref writer, value.EquipmentBottomIdentifier, options);
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Serialize(ref writer, value.EquipmentShoesIdentifier, options);
            formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Serialize(ref writer, value.EquipmentGlovesIdentifier, options);
            // Positions 14 to 19 hold the appearance values in the same order
            // CharacterSelectionData uses.
            formatterResolver.GetFormatterWithVerify<global::SkinTone>().Serialize(ref writer, value.SkinTone, options);
            formatterResolver.GetFormatterWithVerify<global::FaceStyle>().Serialize(ref writer, value.FaceStyle, options);
            formatterResolver.GetFormatterWithVerify<global::MouthStyle>().Serialize(ref writer, value.MouthStyle, options);
            formatterResolver.GetFormatterWithVerify<global::EyeColor>().Serialize(ref writer, value.EyeColor, options);
            formatterResolver.GetFormatterWithVerify<global::HairStyle>().Serialize(ref writer, value.HairStyle, options);
            formatterResolver.GetFormatterWithVerify<global::HairColor>().Serialize(ref writer, value.HairColor, options);
            // ActiveEnemySpirit pairs an EnemyIdentifier with an int and sits at position 20.
            formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::EnemyIdentifier, int>>().Serialize(ref writer, value.ActiveEnemySpirit, options);
            // PlayerId is a long, read at position 21 with ReadInt64.
            writer.Write(value.PlayerId);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.CharacterName, options);
            formatterResolver.GetFormatterWithVerify<global::NameStyle>().Serialize(ref writer, value.NameStyle, options);
            // The global coordinates are floats at positions 24 and 25.
            writer.Write(value.GlobalPositionX);
            writer.Write(value.GlobalPositionY);
        }

        /// <summary>
        /// Reads all 26 positions into locals, then assigns them through one initializer.
        /// </summary>
        public global::PlayerDisplayData Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The depth is raised here and lowered after the initializer.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __CosmeticHeadwearData__ = default(global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>);
            var __CosmeticAccessoryOneData__ = default(global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>);
            var __CosmeticAccessoryTwoData__ = default(global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>);
            var __CosmeticTopData__ = default(global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>);
            var __CosmeticBottomData__ = default(global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>);
            var __CosmeticShoesData__ = default(global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>);
            var __CosmeticWeaponData__ = default(global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>);
            var __CosmeticGlovesData__ = default(global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>);
            var __ActiveEnemySpirit__ = default(global::System.ValueTuple<global::EnemyIdentifier, int>);
            var __CharacterName__ = default(string);
            var __EquipmentWeaponIdentifier__ = default(global::ItemIdentifier);
            var __EquipmentHeadwearIdentifier__ = default(global::ItemIdentifier);
            var __EquipmentTopIdentifier__ = default(global::ItemIdentifier);
            var __EquipmentBottomIdentifier__ = default(global::ItemIdentifier);
            var __EquipmentShoesIdentifier__ = default(global::ItemIdentifier);
            var __EquipmentGlovesIdentifier__ = default(global::ItemIdentifier);
            var __EyeColor__ = default(global::EyeColor);
            var __FaceStyle__ = default(global::FaceStyle);
            var __MouthStyle__ = default(global::MouthStyle);
            var __NameStyle__ = default(global::NameStyle);
            var __HairColor__ = default(global::HairColor);
            var __HairStyle__ = default(global::HairStyle);
            var __PlayerId__ = default(long);
            var __SkinTone__ = default(global::SkinTone);
            var __GlobalPositionX__ = default(float);
            var __GlobalPositionY__ = default(float);

            // The case numbers follow the write order above, not the declaration order of the
            // locals.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __CosmeticHeadwearData__ = formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __CosmeticAccessoryOneData__ = formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __CosmeticAccessoryTwoData__ = formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Deserialize(ref reader, options);
                        break;
                    case 3:
                        __CosmeticTopData__ = formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Deserialize(ref reader, options);
                        break;
                    case 4:
                        __CosmeticBottomData__ = formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Deserialize(ref reader, options);
                        break;
                    case 5:
                        __CosmeticShoesData__ = formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Deserialize(ref reader, options);
                        break;
                    case 6:
                        __CosmeticWeaponData__ = formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Deserialize(ref reader, options);
                        break;
                    case 7:
                        __CosmeticGlovesData__ = formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>().Deserialize(ref reader, options);
                        break;
                    case 8:
                        __EquipmentWeaponIdentifier__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 9:
                        __EquipmentHeadwearIdentifier__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 10:
                        __EquipmentTopIdentifier__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 11:
                        __EquipmentBottomIdentifier__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 12:
                        __EquipmentShoesIdentifier__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 13:
                        __EquipmentGlovesIdentifier__ = formatterResolver.GetFormatterWithVerify<global::ItemIdentifier>().Deserialize(ref reader, options);
                        break;
                    case 14:
                        __SkinTone__ = formatterResolver.GetFormatterWithVerify<global::SkinTone>().Deserialize(ref reader, options);
                        break;
                    case 15:
                        __FaceStyle__ = formatterResolver.GetFormatterWithVerify<global::FaceStyle>().Deserialize(ref reader, options);
                        break;
                    case 16:
                        __MouthStyle__ = formatterResolver.GetFormatterWithVerify<global::MouthStyle>().Deserialize(ref reader, options);
                        break;
                    case 17:
                        __EyeColor__ = formatterResolver.GetFormatterWithVerify<global::EyeColor>().Deserialize(ref reader, options);
                        break;
                    case 18:
                        __HairStyle__ = formatterResolver.GetFormatterWithVerify<global::HairStyle>().Deserialize(ref reader, options);
                        break;
                    case 19:
                        __HairColor__ = formatterResolver.GetFormatterWithVerify<global::HairColor>().Deserialize(ref reader, options);
                        break;
                    case 20:
                        __ActiveEnemySpirit__ = formatterResolver.GetFormatterWithVerify<global::System.ValueTuple<global::EnemyIdentifier, int>>().Deserialize(ref reader, options);
                        break;
                    case 21:
                        __PlayerId__ = reader.ReadInt64();
                        break;
                    case 22:
                        __CharacterName__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 23:
                        __NameStyle__ = formatterResolver.GetFormatterWithVerify<global::NameStyle>().Deserialize(ref reader, options);
                        break;
                    case 24:
                        __GlobalPositionX__ = reader.ReadSingle();
                        break;
                    case 25:
                        __GlobalPositionY__ = reader.ReadSingle();
                        break;
                    default:
                        // Skips anything past position 25.
                        reader.Skip();
                        break;
                }
            }

            // All 26 members are set. A short array leaves the later ones at their defaults; a
            // 24-item array, for example, gives both global positions 0.
            var ____result = new global::PlayerDisplayData()
            {
                CosmeticHeadwearData = __CosmeticHeadwearData__,
                CosmeticAccessoryOneData = __CosmeticAccessoryOneData__,
                CosmeticAccessoryTwoData = __CosmeticAccessoryTwoData__,
                CosmeticTopData = __CosmeticTopData__,
                CosmeticBottomData = __CosmeticBottomData__,
                CosmeticShoesData = __CosmeticShoesData__,
                CosmeticWeaponData = __CosmeticWeaponData__,
                CosmeticGlovesData = __CosmeticGlovesData__,
                EquipmentWeaponIdentifier = __EquipmentWeaponIdentifier__,
                EquipmentHeadwearIdentifier = __EquipmentHeadwearIdentifier__,
                EquipmentTopIdentifier = __EquipmentTopIdentifier__,
                EquipmentBottomIdentifier = __EquipmentBottomIdentifier__,
                EquipmentShoesIdentifier = __EquipmentShoesIdentifier__,
                EquipmentGlovesIdentifier = __EquipmentGlovesIdentifier__,
                SkinTone = __SkinTone__,
                FaceStyle = __FaceStyle__,
                MouthStyle = __MouthStyle__,
                EyeColor = __EyeColor__,
                HairStyle = __HairStyle__,
                HairColor = __HairColor__,
                ActiveEnemySpirit = __ActiveEnemySpirit__,
                PlayerId = __PlayerId__,
                CharacterName = __CharacterName__,
                NameStyle = __NameStyle__,
                GlobalPositionX = __GlobalPositionX__,
                GlobalPositionY = __GlobalPositionY__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes PlayerProperties as [PositionX, PositionY, FaceAnimation, BodyAnimation,
    /// Orientation, IsActive]: two floats, three integer-backed values and a boolean.
    /// </summary>
    internal sealed class PlayerPropertiesFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::PlayerProperties>
    {

        /// <summary>
        /// Always written as six values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::PlayerProperties value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(6);
            writer.Write(value.PositionX);
            writer.Write(value.PositionY);
            // FaceAnimation comes before BodyAnimation on the wire, at positions 2 and 3.
            formatterResolver.GetFormatterWithVerify<global::PlayerFaceAnimation>().Serialize(ref writer, value.FaceAnimation, options);
            formatterResolver.GetFormatterWithVerify<global::PlayerBodyAnimation>().Serialize(ref writer, value.BodyAnimation, options);
            formatterResolver.GetFormatterWithVerify<global::PlayerOrientation>().Serialize(ref writer, value.Orientation, options);
            // IsActive is the final boolean at position 5.
            writer.Write(value.IsActive);
        }

        /// <summary>
        /// Reads into locals, sets the two positions through an initializer, and assigns the rest
        /// only when present.
        /// </summary>
        public global::PlayerProperties Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The depth is raised here and lowered before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __BodyAnimation__ = default(global::PlayerBodyAnimation);
            var __FaceAnimation__ = default(global::PlayerFaceAnimation);
            var __Orientation__ = default(global::PlayerOrientation);
            var __IsActive__ = default(bool);
            var __PositionX__ = default(float);
            var __PositionY__ = default(float);

            // The locals start at their defaults; whether they reach the object depends on length
            // below.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __PositionX__ = reader.ReadSingle();
                        break;
                    case 1:
                        __PositionY__ = reader.ReadSingle();
                        break;
                    case 2:
                        __FaceAnimation__ = formatterResolver.GetFormatterWithVerify<global::PlayerFaceAnimation>().Deserialize(ref reader, options);
                        break;
                    case 3:
                        __BodyAnimation__ = formatterResolver.GetFormatterWithVerify<global::PlayerBodyAnimation>().Deserialize(ref reader, options);
                        break;
                    case 4:
                        __Orientation__ = formatterResolver.GetFormatterWithVerify<global::PlayerOrientation>().Deserialize(ref reader, options);
                        break;
                    case 5:
                        __IsActive__ = reader.ReadBoolean();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // Only the two coordinates are set unconditionally; the remaining members are handled
            // after the initializer.
            var ____result = new global::PlayerProperties()
            {
                PositionX = __PositionX__,
                PositionY = __PositionY__,
            };
            // Each later member is assigned only if its position was present. Length 3, for
            // example, sets FaceAnimation but leaves BodyAnimation, Orientation and IsActive at
            // their constructor values.
            if (length > 2) ____result.FaceAnimation = __FaceAnimation__;
            if (length > 3) ____result.BodyAnimation = __BodyAnimation__;
            if (length > 4) ____result.Orientation = __Orientation__;
            if (length > 5) ____result.IsActive = __IsActive__;
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes PlayerReportData as seven positions: BottingOrHacking, CharacterName, Harassment,
    /// InappropriateLanguage, Other, ReportingCharacterId and Token, that is, four booleans
    /// interleaved with three strings.
    /// </summary>
    internal sealed class PlayerReportDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::PlayerReportData>
    {

        /// <summary>
        /// Always written as seven values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::PlayerReportData value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(7);
            // Position 0 is a boolean and position 1 the CharacterName string.
            writer.Write(value.BottingOrHacking);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.CharacterName, options);
            writer.Write(value.Harassment);
            writer.Write(value.InappropriateLanguage);
            writer.Write(value.Other);
            // ReportingCharacterId and Token are strings at positions 5 and 6.
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.ReportingCharacterId, options);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Token, options);
        }

        /// <summary>
        /// Reads into locals and assigns them all through an initializer.
        /// </summary>
        public global::PlayerReportData Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The depth step is undone before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __CharacterName__ = default(string);
            var __ReportingCharacterId__ = default(string);
            var __Token__ = default(string);
            var __BottingOrHacking__ = default(bool);
            var __Harassment__ = default(bool);
            var __InappropriateLanguage__ = default(bool);
            var __Other__ = default(bool);

            // The cases follow the wire order, which differs from the declaration order of the
            // locals above.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __BottingOrHacking__ = reader.ReadBoolean();
                        break;
                    case 1:
                        __CharacterName__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __Harassment__ = reader.ReadBoolean();
                        break;
                    case 3:
                        __InappropriateLanguage__ = reader.ReadBoolean();
                        break;
                    case 4:
                        __Other__ = reader.ReadBoolean();
                        break;
                    case 5:
                        __ReportingCharacterId__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 6:
                        __Token__ = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // All seven members are set, so any that are absent become false or null.
            var ____result = new global::PlayerReportData()
            {
                BottingOrHacking = __BottingOrHacking__,
                CharacterName = __CharacterName__,
                Harassment = __Harassment__,
                InappropriateLanguage = __InappropriateLanguage__,
                Other = __Other__,
                ReportingCharacterId = __ReportingCharacterId__,
                Token = __Token__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes ProfileDisplayData as 13 positions: CharacterName, CharacterClass, Level, PlayerId,
    /// the six appearance values, the equipment and cosmetic maps, and SpiritRank. Properties are
    /// filled onto a new instance while reading.
    /// </summary>
    internal sealed class ProfileDisplayDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::ProfileDisplayData>
    {

        /// <summary>
        /// Always written as thirteen values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::ProfileDisplayData value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(13);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.CharacterName, options);
            formatterResolver.GetFormatterWithVerify<global::CharacterClass>().Serialize(ref writer, value.CharacterClass, options);
            // Level is an int at position 2 and PlayerId a long at position 3.
            writer.Write(value.Level);
            writer.Write(value.PlayerId);
            formatterResolver.GetFormatterWithVerify<global::SkinTone>().Serialize(ref writer, value.SkinTone, options);
            formatterResolver.GetFormatterWithVerify<global::FaceStyle>().Serialize(ref writer, value.FaceStyle, options);
            formatterResolver.GetFormatterWithVerify<global::MouthStyle>().Serialize(ref writer, value.MouthStyle, options);
            formatterResolver.GetFormatterWithVerify<global::EyeColor>().Serialize(ref writer, value.EyeColor, options);
            formatterResolver.GetFormatterWithVerify<global::HairStyle>().Serialize(ref writer, value.HairStyle, options);
            formatterResolver.GetFormatterWithVerify<global::HairColor>().Serialize(ref writer, value.HairColor, options);
            // Positions 10 and 11 use the same map types as CharacterSelectionData's Equipment and
            // Cosmetics.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::EquipmentSlotType, global::ItemIdentifier>>().Serialize(ref writer, value.EquipmentIdentifiers, options);
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::CosmeticSlotType, global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>>().Serialize(ref writer, value.CosmeticData, options);
            // SpiritRank is the final int at position 12.
            writer.Write(value.SpiritRank);
        }

        /// <summary>
        /// Fills a new instance directly.
        /// </summary>
        public global::ProfileDisplayData Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The depth is raised here and lowered before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            // Created before the loop, so positions a short array lacks keep the constructor's
            // values; SpiritRank, for example, is untouched by a 12-item array.
            var ____result = new global::ProfileDisplayData();

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        ____result.CharacterName = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        ____result.CharacterClass = formatterResolver.GetFormatterWithVerify<global::CharacterClass>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        ____result.Level = reader.ReadInt32();
                        break;
                    case 3:
                        ____result.PlayerId = reader.ReadInt64();
                        break;
                    case 4:
                        ____result.SkinTone = formatterResolver.GetFormatterWithVerify<global::SkinTone>().Deserialize(ref reader, options);
                        break;
                    case 5:
                        ____result.FaceStyle = formatterResolver.GetFormatterWithVerify<global::FaceStyle>().Deserialize(ref reader, options);
                        break;
                    case 6:
                        ____result.MouthStyle = formatterResolver.GetFormatterWithVerify<global::MouthStyle>().Deserialize(ref reader, options);
                        break;
                    case 7:
                        ____result.EyeColor = formatterResolver.GetFormatterWithVerify<global::EyeColor>().Deserialize(ref reader, options);
                        break;
                    case 8:
                        ____result.HairStyle = formatterResolver.GetFormatterWithVerify<global::HairStyle>().Deserialize(ref reader, options);
                        break;
                    case 9:
                        ____result.HairColor = formatterResolver.GetFormatterWithVerify<global::HairColor>().Deserialize(ref reader, options);
                        break;
                    case 10:
                        ____result.EquipmentIdentifiers = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::EquipmentSlotType, global::ItemIdentifier>>().Deserialize(ref reader, options);
                        break;
                    case 11:
                        ____result.CosmeticData = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::CosmeticSlotType, global::System.ValueTuple<global::ItemIdentifier, global::CosmeticColor>>>().Deserialize(ref reader, options);
                        break;
                    case 12:
                        ____result.SpiritRank = reader.ReadInt32();
                        break;
                    default:
                        reader.Skip();
                        // Any extra positions are skipped.
                        break;
                }
            }

            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes RecoveryConsumableEffect as [nil, LifeRecovery, ManaRecovery]. Position 0 carries no
    /// data, and the two optional RecoveryEffect values sit at positions 1 and 2. The
    /// IConsumableEffect union reaches it with key 1.
    /// </summary>
    internal sealed class RecoveryConsumableEffectFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::RecoveryConsumableEffect>
    {

        /// <summary>
        /// Always written as three values, the first of them always nil.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::RecoveryConsumableEffect value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(3);
            // The nil fills position 0 so that LifeRecovery stays at index 1 and ManaRecovery at
            // index 2, where the reader's cases look for them.
            writer.WriteNil();
            // Both recoveries are nullable. A null one is written as nil and read back as null
            // through NullableFormatter, and a present one is written as a RecoveryEffect array.
            formatterResolver.GetFormatterWithVerify<global::RecoveryEffect?>().Serialize(ref writer, value.LifeRecovery, options);
            formatterResolver.GetFormatterWithVerify<global::RecoveryEffect?>().Serialize(ref writer, value.ManaRecovery, options);
        }

        /// <summary>
        /// Reads the two recoveries into locals and assigns them.
        /// </summary>
        public global::RecoveryConsumableEffect Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil for the whole value throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The depth step is undone before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __LifeRecovery__ = default(global::RecoveryEffect?);
            var __ManaRecovery__ = default(global::RecoveryEffect?);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    // There is no case 0. The nil at position 0 goes to the default branch and is
                    // skipped, as would any value a writer put there.
                    case 1:
                        __LifeRecovery__ = formatterResolver.GetFormatterWithVerify<global::RecoveryEffect?>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        __ManaRecovery__ = formatterResolver.GetFormatterWithVerify<global::RecoveryEffect?>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // Both members are set, so a 2-item array leaves ManaRecovery null.
            var ____result = new global::RecoveryConsumableEffect()
            {
                LifeRecovery = __LifeRecovery__,
                ManaRecovery = __ManaRecovery__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes RecoveryEffect as [Frequency, Recovery]: a float and an int array.
    /// </summary>
    internal sealed class RecoveryEffectFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::RecoveryEffect>
    {

        /// <summary>
        /// Always written as two values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::RecoveryEffect value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            writer.Write(value.Frequency);
            // Recovery is an int array encoded by the resolver's formatter for int[].
            formatterResolver.GetFormatterWithVerify<int[]>().Serialize(ref writer, value.Recovery, options);
        }

        /// <summary>
        /// Reads both positions and assigns them through an initializer.
        /// </summary>
        public global::RecoveryEffect Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil throws here; a nil standing for the whole optional effect is handled earlier, by
            // NullableFormatter.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // Depth is raised here and lowered before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __Frequency__ = default(float);
            var __Recovery__ = default(int[]);

            // A 1-item array leaves Recovery null.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Frequency__ = reader.ReadSingle();
                        break;
                    case 1:
                        __Recovery__ = formatterResolver.GetFormatterWithVerify<int[]>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // Both members are set unconditionally.
            var ____result = new global::RecoveryEffect()
            {
                Frequency = __Frequency__,
                Recovery = __Recovery__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes SignInResponse as [AccountId, Token], two strings assigned directly onto a new
    /// instance.
    /// </summary>
    internal sealed class SignInResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::SignInResponse>
    {

        /// <summary>
        /// Always written as two values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::SignInResponse value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.AccountId, options);
            formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Token, options);
        }

        /// <summary>
        /// Fills a new instance property by property.
        /// </summary>
        public global::SignInResponse Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The depth step is undone before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            // Created first, so a missing Token keeps the constructor's value.
            var ____result = new global::SignInResponse();

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        ____result.AccountId = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        ____result.Token = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes StatModifierConsumableEffect as [Duration, Effects]: a float and a map from
    /// StatModifier to int. The IConsumableEffect union uses key 0 for it.
    /// </summary>
    internal sealed class StatModifierConsumableEffectFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::StatModifierConsumableEffect>
    {

        /// <summary>
        /// Always written as two values.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::StatModifierConsumableEffect value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            writer.Write(value.Duration);
            // Effects is written with each StatModifier key as an integer and each value as an
            // int.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::StatModifier, int>>().Serialize(ref writer, value.Effects, options);
        }

        /// <summary>
        /// Reads both positions into locals and assigns them.
        /// </summary>
        public global::StatModifierConsumableEffect Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil throws.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // Depth is raised here and lowered before the return.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __Duration__ = default(float);
            var __Effects__ = default(global::System.Collections.Generic.Dictionary<global::StatModifier, int>);

            // A 1-item array leaves Effects null.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Duration__ = reader.ReadSingle();
                        break;
                    case 1:
                        __Effects__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::StatModifier, int>>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // Both members are set unconditionally.
            var ____result = new global::StatModifierConsumableEffect()
            {
                Duration = __Duration__,
                Effects = __Effects__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Encodes StorageModifiedSlot as [Item, SlotIndex]. Unlike the inventory-specific slot types,
    /// the item goes through ItemFormatter, so position 0 holds a [key, item] pair that records
    /// which item class follows.
    /// </summary>
    internal sealed class StorageModifiedSlotFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::StorageModifiedSlot>
    {

        /// <summary>
        /// Always written as a pair.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::StorageModifiedSlot value, MessagePackSerializerOptions options)
        {
            IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            // The union formatter writes nil for a null item and for any runtime type missing from
            // its map.
            formatterResolver.GetFormatterWithVerify<global::Item>().Serialize(ref writer, value.Item, options);
            writer.Write(value.SlotIndex);
        }

        /// <summary>
        /// Reads the union-wrapped item and the index.
        /// </summary>
        public global::StorageModifiedSlot Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            // Nil for the pair throws; a nil item inside it comes back as null.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // The outer depth step is undone before the return; the union and item formatters each
            // step their own level.
            options.Security.DepthStep(ref reader);
            IFormatterResolver formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __Item__ = default(global::Item);
            var __SlotIndex__ = default(int);

            // A 1-item array yields SlotIndex 0.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Item__ = formatterResolver.GetFormatterWithVerify<global::Item>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __SlotIndex__ = reader.ReadInt32();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            // Both members are assigned unconditionally.
            var ____result = new global::StorageModifiedSlot()
            {
                Item = __Item__,
                SlotIndex = __SlotIndex__,
            };
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Writes an AreaEffectIdentifier as its Int32 value and casts the Int32 read back. No nil
    /// handling, array or depth step is involved, and the integer read is cast without any range
    /// check, so 99 comes back as AreaEffectIdentifier 99. A wire integer too large for Int32 makes
    /// ReadInt32 throw.
    /// </summary>
    internal sealed class AreaEffectIdentifierFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::AreaEffectIdentifier>
    {

        public void Serialize(ref MessagePackWriter writer, global::AreaEffectIdentifier value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::AreaEffectIdentifier Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::AreaEffectIdentifier)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The same integer scheme for CharacterClass, which sits at position 2 of
    /// CharacterSelectionData and position 1 of ProfileDisplayData.
    /// </summary>
    internal sealed class CharacterClassFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::CharacterClass>
    {

        public void Serialize(ref MessagePackWriter writer, global::CharacterClass value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::CharacterClass Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::CharacterClass)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for ConsumableType, used at position 2 of ConsumableItem.
    /// </summary>
    internal sealed class ConsumableTypeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::ConsumableType>
    {

        public void Serialize(ref MessagePackWriter writer, global::ConsumableType value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::ConsumableType Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::ConsumableType)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for CosmeticColor, used as the second element of each item-and-color
    /// tuple, at position 4 of CosmeticItem, and for each element of
    /// MerchantInventoryItem.CosmeticColors.
    /// </summary>
    internal sealed class CosmeticColorFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::CosmeticColor>
    {

        public void Serialize(ref MessagePackWriter writer, global::CosmeticColor value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::CosmeticColor Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::CosmeticColor)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for CosmeticSlotType, which serves as the key of the cosmetic maps in
    /// CharacterSelectionData and ProfileDisplayData.
    /// </summary>
    internal sealed class CosmeticSlotTypeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::CosmeticSlotType>
    {

        public void Serialize(ref MessagePackWriter writer, global::CosmeticSlotType value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::CosmeticSlotType Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::CosmeticSlotType)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for CosmeticType, read at position 2 of CosmeticItem and position 0 of
    /// FurnitureItem.
    /// </summary>
    internal sealed class CosmeticTypeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::CosmeticType>
    {

        public void Serialize(ref MessagePackWriter writer, global::CosmeticType value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::CosmeticType Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::CosmeticType)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for EnemyIdentifier, used in KillEnemyObjective, as the key of
    /// ClearEnemiesStage.RemainingEnemies, and as the first element of
    /// PlayerDisplayData.ActiveEnemySpirit.
    /// </summary>
    internal sealed class EnemyIdentifierFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::EnemyIdentifier>
    {

        public void Serialize(ref MessagePackWriter writer, global::EnemyIdentifier value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::EnemyIdentifier Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::EnemyIdentifier)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for EnhancementGrade, at position 1 of each EnhancementSlot.
    /// </summary>
    internal sealed class EnhancementGradeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::EnhancementGrade>
    {

        public void Serialize(ref MessagePackWriter writer, global::EnhancementGrade value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::EnhancementGrade Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::EnhancementGrade)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for EquipmentSlotType, which serves as the key of the equipment maps.
    /// </summary>
    internal sealed class EquipmentSlotTypeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::EquipmentSlotType>
    {

        public void Serialize(ref MessagePackWriter writer, global::EquipmentSlotType value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::EquipmentSlotType Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::EquipmentSlotType)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for EquipmentType, at position 2 of EquipmentItem.
    /// </summary>
    internal sealed class EquipmentTypeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::EquipmentType>
    {

        public void Serialize(ref MessagePackWriter writer, global::EquipmentType value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::EquipmentType Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::EquipmentType)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for EyeColor, one of the six appearance values shared by the character
    /// and display types.
    /// </summary>
    internal sealed class EyeColorFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::EyeColor>
    {

        public void Serialize(ref MessagePackWriter writer, global::EyeColor value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::EyeColor Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::EyeColor)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for FaceStyle, another shared appearance value.
    /// </summary>
    internal sealed class FaceStyleFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::FaceStyle>
    {

        public void Serialize(ref MessagePackWriter writer, global::FaceStyle value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::FaceStyle Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::FaceStyle)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for HairColor, the last of the six appearance values in every layout
    /// here.
    /// </summary>
    internal sealed class HairColorFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::HairColor>
    {

        public void Serialize(ref MessagePackWriter writer, global::HairColor value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::HairColor Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::HairColor)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for HairStyle, which comes just before HairColor in each appearance run.
    /// </summary>
    internal sealed class HairStyleFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::HairStyle>
    {

        public void Serialize(ref MessagePackWriter writer, global::HairStyle value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::HairStyle Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::HairStyle)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for InventoryCategory, at position 1 of ItemDropData.
    /// </summary>
    internal sealed class InventoryCategoryFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::InventoryCategory>
    {

        public void Serialize(ref MessagePackWriter writer, global::InventoryCategory value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::InventoryCategory Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::InventoryCategory)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for ItemIdentifier, the identifier type most used in this file: in item,
    /// objective, drop, merchant and display layouts, and inside tuples and arrays.
    /// </summary>
    internal sealed class ItemIdentifierFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::ItemIdentifier>
    {

        public void Serialize(ref MessagePackWriter writer, global::ItemIdentifier value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::ItemIdentifier Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::ItemIdentifier)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for MapIdentifier, at position 0 of ClearEnemiesStage.
    /// </summary>
    internal sealed class MapIdentifierFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MapIdentifier>
    {

        public void Serialize(ref MessagePackWriter writer, global::MapIdentifier value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::MapIdentifier Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::MapIdentifier)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for MouthStyle, the third appearance value in each run.
    /// </summary>
    internal sealed class MouthStyleFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MouthStyle>
    {

        public void Serialize(ref MessagePackWriter writer, global::MouthStyle value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::MouthStyle Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::MouthStyle)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for NameStyle, at position 23 of PlayerDisplayData.
    /// </summary>
    internal sealed class NameStyleFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::NameStyle>
    {

        public void Serialize(ref MessagePackWriter writer, global::NameStyle value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::NameStyle Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::NameStyle)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for PlayerBodyAnimation, at position 3 of PlayerProperties.
    /// </summary>
    internal sealed class PlayerBodyAnimationFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::PlayerBodyAnimation>
    {

        public void Serialize(ref MessagePackWriter writer, global::PlayerBodyAnimation value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::PlayerBodyAnimation Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::PlayerBodyAnimation)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for PlayerFaceAnimation, at position 2 of PlayerProperties.
    /// </summary>
    internal sealed class PlayerFaceAnimationFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::PlayerFaceAnimation>
    {

        public void Serialize(ref MessagePackWriter writer, global::PlayerFaceAnimation value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::PlayerFaceAnimation Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::PlayerFaceAnimation)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for PlayerOrientation, at position 4 of PlayerProperties.
    /// </summary>
    internal sealed class PlayerOrientationFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::PlayerOrientation>
    {

        public void Serialize(ref MessagePackWriter writer, global::PlayerOrientation value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::PlayerOrientation Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::PlayerOrientation)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for RegionIdentifier. ExperienceIncreaseEffect reaches it through
    /// NullableFormatter, which handles the nil case before this formatter is called.
    /// </summary>
    internal sealed class RegionIdentifierFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::RegionIdentifier>
    {

        public void Serialize(ref MessagePackWriter writer, global::RegionIdentifier value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::RegionIdentifier Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::RegionIdentifier)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for SkinTone, the first appearance value in each run.
    /// </summary>
    internal sealed class SkinToneFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::SkinTone>
    {

        public void Serialize(ref MessagePackWriter writer, global::SkinTone value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::SkinTone Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::SkinTone)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for SpellIdentifier, at position 2 of SpellObjective.
    /// </summary>
    internal sealed class SpellIdentifierFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::SpellIdentifier>
    {

        public void Serialize(ref MessagePackWriter writer, global::SpellIdentifier value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::SpellIdentifier Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::SpellIdentifier)reader.ReadInt32();
        }

    }

    /// <summary>
    /// The integer scheme for StatModifier, used by EquipmentItem.BonusEffect,
    /// EnhancementSlot.Attribute, and as the key of every StatModifier map in this file.
    /// </summary>
    internal sealed class StatModifierFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::StatModifier>
    {

        public void Serialize(ref MessagePackWriter writer, global::StatModifier value, MessagePackSerializerOptions options)
        {
            writer.Write((Int32)value);
        }

        public global::StatModifier Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            return (global::StatModifier)reader.ReadInt32();
        }

    }

    /// <summary>
    /// Writes any DungeonStage as a two-element array [key, payload] and reads it back by key.
    /// ClearEnemiesStage, with key 0, is the one concrete type its maps list.
    /// </summary>
    internal sealed class DungeonStageFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::DungeonStage>
    {
        // ClearEnemiesStage = 0

        private readonly global::System.Collections.Generic.Dictionary<global::System.RuntimeTypeHandle, global::System.Collections.Generic.KeyValuePair<int, int>> typeToKeyAndJumpMap;
        /// <summary>
        /// keyToJumpMap turns a key read from the wire into a case number for the switch in
        /// Deserialize. The map declared above goes the other way, from the value's exact runtime
        /// type to its key and case number; here both are 0.
        /// </summary>
        private readonly global::System.Collections.Generic.Dictionary<int, int> keyToJumpMap;

        /// <summary>
        /// Both maps are filled once per formatter instance and only read afterwards. Type lookups
        /// compare RuntimeTypeHandle values through the library's comparer.
        /// </summary>
        public DungeonStageFormatter()
        {
            typeToKeyAndJumpMap = new global::System.Collections.Generic.Dictionary<global::System.RuntimeTypeHandle, global::System.Collections.Generic.KeyValuePair<int, int>>(1, global::MessagePack.Internal.RuntimeTypeHandleEqualityComparer.Default)
            {
                { typeof(global::ClearEnemiesStage).TypeHandle, new global::System.Collections.Generic.KeyValuePair<int, int>(0, 0) },
            };
            keyToJumpMap = new global::System.Collections.Generic.Dictionary<int, int>(1)
            {
                { 0, 0 },
            };
        }

        /// <summary>
        /// Looks up the value's exact runtime type. A type that is not listed, including a class
        /// derived from ClearEnemiesStage, is written as nil just like a null value.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::DungeonStage value, MessagePackSerializerOptions options)
        {
            global::System.Collections.Generic.KeyValuePair<int, int> keyValuePair;
            if (value != null && typeToKeyAndJumpMap.TryGetValue(value.GetType().TypeHandle, out keyValuePair))
            {
                // The outer pair holds the key first and the concrete formatter's array second.
                writer.WriteArrayHeader(2);
                writer.WriteInt32(keyValuePair.Key);

                // The case number chosen from the map selects the concrete formatter; with only
                // case 0 in the map, the default branch is never taken.
                switch (keyValuePair.Value)
                {
                    case 0:
                        options.Resolver.GetFormatterWithVerify<global::ClearEnemiesStage>().Serialize(ref writer, (global::ClearEnemiesStage)value, options);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                writer.WriteNil();
            }
        }

        /// <summary>
        /// Nil becomes null. Anything else must be a 2-element array, or an
        /// InvalidOperationException is thrown before any depth is taken.
        /// </summary>
        public global::DungeonStage Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            if (reader.ReadArrayHeader() != 2)
            {
                throw new global::System.InvalidOperationException("Invalid Union data was detected. Type:global::DungeonStage");
            }

            // The depth step covers the outer pair; the concrete formatter steps again for its own
            // array.
            options.Security.DepthStep(ref reader);
            int key = reader.ReadInt32();
            // TryGetValue writes its out argument even on failure, resetting key to 0. The
            // explicit -1 is therefore what keeps an unknown key from landing in case 0. Example:
            // key 5 is not in the map, becomes -1, and its payload is skipped.
            if (!keyToJumpMap.TryGetValue(key, out key))
            {
                key = -1;
            }

            global::DungeonStage result = default(global::DungeonStage);
            switch (key)
            {
                case 0:
                    result = options.Resolver.GetFormatterWithVerify<global::ClearEnemiesStage>().Deserialize(ref reader, options);
                    break;
                default:
                    // Skip discards the payload of an unknown key and result stays null, so
                    // readers see an unknown stage as null rather than as an error.
                    reader.Skip();
                    break;
            }

            // Restores the depth raised for the outer pair.
            reader.Depth--;
            return result;
        }
    }

    /// <summary>
    /// Writes Item values as [key, payload], with keys 0 to 3 for the four item classes, and reads
    /// them back the same way. StorageModifiedSlot stores its item through it.
    /// </summary>
    internal sealed class ItemFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Item>
    {
        // ConsumableItem = 0, EquipmentItem = 1, CosmeticItem = 2, MiscellaneousItem = 3

        private readonly global::System.Collections.Generic.Dictionary<global::System.RuntimeTypeHandle, global::System.Collections.Generic.KeyValuePair<int, int>> typeToKeyAndJumpMap;
        /// <summary>
        /// Keys and case numbers coincide, 0 to 3 in both maps. A new variant needs a new key in
        /// both maps and a matching case in each switch; reusing an existing key would send that
        /// payload to the wrong formatter.
        /// </summary>
        private readonly global::System.Collections.Generic.Dictionary<int, int> keyToJumpMap;

        /// <summary>
        /// Capacity 4 matches the four entries in each map.
        /// </summary>
        public ItemFormatter()
        {
            typeToKeyAndJumpMap = new global::System.Collections.Generic.Dictionary<global::System.RuntimeTypeHandle, global::System.Collections.Generic.KeyValuePair<int, int>>(4, global::MessagePack.Internal.RuntimeTypeHandleEqualityComparer.Default)
            {
                { typeof(global::ConsumableItem).TypeHandle, new global::System.Collections.Generic.KeyValuePair<int, int>(0, 0) },
                { typeof(global::EquipmentItem).TypeHandle, new global::System.Collections.Generic.KeyValuePair<int, int>(1, 1) },
                { typeof(global::CosmeticItem).TypeHandle, new global::System.Collections.Generic.KeyValuePair<int, int>(2, 2) },
                { typeof(global::MiscellaneousItem).TypeHandle, new global::System.Collections.Generic.KeyValuePair<int, int>(3, 3) },
            };
            keyToJumpMap = new global::System.Collections.Generic.Dictionary<int, int>(4)
            {
                { 0, 0 },
                { 1, 1 },
                { 2, 2 },
                { 3, 3 },
            };
        }

        /// <summary>
        /// Example: an EquipmentItem maps to (1, 1), so the output is [1, followed by the
        /// 18-element equipment array]. Null, or a runtime type absent from the map, is written as
        /// nil.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::Item value, MessagePackSerializerOptions options)
        {
            global::System.Collections.Generic.KeyValuePair<int, int> keyValuePair;
            if (value != null && typeToKeyAndJumpMap.TryGetValue(value.GetType().TypeHandle, out keyValuePair))
            {
                writer.WriteArrayHeader(2);
                writer.WriteInt32(keyValuePair.Key);

                // Each case casts value to the class that its key stands for; the cast cannot fail
                // because the case came from the map keyed by that exact type.
                switch (keyValuePair.Value)
                {
                    case 0:
                        options.Resolver.GetFormatterWithVerify<global::ConsumableItem>().Serialize(ref writer, (global::ConsumableItem)value, options);
                        break;
                    case 1:
                        options.Resolver.GetFormatterWithVerify<global::EquipmentItem>().Serialize(ref writer, (global::EquipmentItem)value, options);
                        break;
                    case 2:
                        options.Resolver.GetFormatterWithVerify<global::CosmeticItem>().Serialize(ref writer, (global::CosmeticItem)value, options);
                        break;
                    case 3:
                        options.Resolver.GetFormatterWithVerify<global::MiscellaneousItem>().Serialize(ref writer, (global::MiscellaneousItem)value, options);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                writer.WriteNil();
            }
        }

        /// <summary>
        /// Nil becomes null and any array whose length is not 2 throws. Otherwise the key decides
        /// which of the four formatters reads the payload.
        /// </summary>
        public global::Item Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            if (reader.ReadArrayHeader() != 2)
            {
                throw new global::System.InvalidOperationException("Invalid Union data was detected. Type:global::Item");
            }

            // The depth is raised for the outer pair and lowered before the return.
            options.Security.DepthStep(ref reader);
            int key = reader.ReadInt32();
            // As in the DungeonStage reader, the out argument overwrites key before the failure
            // branch, so -1 must be assigned explicitly. A key of 9, for example, ends as -1 and
            // its payload is skipped.
            if (!keyToJumpMap.TryGetValue(key, out key))
            {
                key = -1;
            }

            global::Item result = default(global::Item);
            switch (key)
            {
                case 0:
                    result = options.Resolver.GetFormatterWithVerify<global::ConsumableItem>().Deserialize(ref reader, options);
                    break;
                case 1:
                    result = options.Resolver.GetFormatterWithVerify<global::EquipmentItem>().Deserialize(ref reader, options);
                    break;
                case 2:
                    result = options.Resolver.GetFormatterWithVerify<global::CosmeticItem>().Deserialize(ref reader, options);
                    break;
                case 3:
                    result = options.Resolver.GetFormatterWithVerify<global::MiscellaneousItem>().Deserialize(ref reader, options);
                    break;
                default:
                    // An unknown key leaves result null after its payload is consumed.
                    reader.Skip();
                    break;
            }

            reader.Depth--;
            return result;
        }
    }

    /// <summary>
    /// Dispatches IConsumableEffect values to one of three concrete effect formatters, by runtime
    /// type when writing and by key when reading, and wraps each as a 2-element array. A null
    /// effect is handled here as nil, before the concrete formatters, which reject nil, are ever
    /// reached.
    /// </summary>
    internal sealed class IConsumableEffectFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::IConsumableEffect>
    {
        // StatModifierConsumableEffect = 0, RecoveryConsumableEffect = 1, ExperienceConsumableEffect = 2

        private readonly global::System.Collections.Generic.Dictionary<global::System.RuntimeTypeHandle, global::System.Collections.Generic.KeyValuePair<int, int>> typeToKeyAndJumpMap;
        /// <summary>
        /// Maps keys 0 to 2 to the same case numbers; the map above maps each effect's exact
        /// runtime type to that key and case.
        /// </summary>
        private readonly global::System.Collections.Generic.Dictionary<int, int> keyToJumpMap;

        /// <summary>
        /// Both maps are built with capacity 3, one entry per effect class.
        /// </summary>
        public IConsumableEffectFormatter()
        {
            typeToKeyAndJumpMap = new global::System.Collections.Generic.Dictionary<global::System.RuntimeTypeHandle, global::System.Collections.Generic.KeyValuePair<int, int>>(3, global::MessagePack.Internal.RuntimeTypeHandleEqualityComparer.Default)
            {
                { typeof(global::StatModifierConsumableEffect).TypeHandle, new global::System.Collections.Generic.KeyValuePair<int, int>(0, 0) },
                { typeof(global::RecoveryConsumableEffect).TypeHandle, new global::System.Collections.Generic.KeyValuePair<int, int>(1, 1) },
                { typeof(global::ExperienceConsumableEffect).TypeHandle, new global::System.Collections.Generic.KeyValuePair<int, int>(2, 2) },
            };
            keyToJumpMap = new global::System.Collections.Generic.Dictionary<int, int>(3)
            {
                { 0, 0 },
                { 1, 1 },
                { 2, 2 },
            };
        }

        /// <summary>
        /// Only the three listed runtime types produce a [key, payload] pair; anything else, or
        /// null, is written as nil.
        /// </summary>
        public void Serialize(ref MessagePackWriter writer, global::IConsumableEffect value, MessagePackSerializerOptions options)
        {
            global::System.Collections.Generic.KeyValuePair<int, int> keyValuePair;
            if (value != null && typeToKeyAndJumpMap.TryGetValue(value.GetType().TypeHandle, out keyValuePair))
            {
                writer.WriteArrayHeader(2);
                writer.WriteInt32(keyValuePair.Key);

                // Each case casts value to the type its key stands for and writes that type's
                // array after the key.
                switch (keyValuePair.Value)
                {
                    case 0:
                        options.Resolver.GetFormatterWithVerify<global::StatModifierConsumableEffect>().Serialize(ref writer, (global::StatModifierConsumableEffect)value, options);
                        break;
                    case 1:
                        options.Resolver.GetFormatterWithVerify<global::RecoveryConsumableEffect>().Serialize(ref writer, (global::RecoveryConsumableEffect)value, options);
                        break;
                    case 2:
                        options.Resolver.GetFormatterWithVerify<global::ExperienceConsumableEffect>().Serialize(ref writer, (global::ExperienceConsumableEffect)value, options);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                writer.WriteNil();
            }
        }

        /// <summary>
        /// Nil yields null; an array of any length other than 2 throws InvalidOperationException.
        /// </summary>
        public global::IConsumableEffect Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            if (reader.ReadArrayHeader() != 2)
            {
                throw new global::System.InvalidOperationException("Invalid Union data was detected. Type:global::IConsumableEffect");
            }

            // The depth is raised for the outer pair; each concrete effect formatter raises it
            // again for its own array.
            options.Security.DepthStep(ref reader);
            int key = reader.ReadInt32();
            // The out argument resets key to 0 on a miss, so the -1 below keeps an unknown key
            // such as 7 out of case 0.
            if (!keyToJumpMap.TryGetValue(key, out key))
            {
                key = -1;
            }

            global::IConsumableEffect result = default(global::IConsumableEffect);
            switch (key)
            {
                case 0:
                    result = options.Resolver.GetFormatterWithVerify<global::StatModifierConsumableEffect>().Deserialize(ref reader, options);
                    break;
                case 1:
                    result = options.Resolver.GetFormatterWithVerify<global::RecoveryConsumableEffect>().Deserialize(ref reader, options);
                    break;
                case 2:
                    result = options.Resolver.GetFormatterWithVerify<global::ExperienceConsumableEffect>().Deserialize(ref reader, options);
                    break;
                default:
                    // The payload of an unknown key is skipped and the method returns null.
                    reader.Skip();
                    break;
            }

            // Restores the depth raised for the outer pair.
            reader.Depth--;
            return result;
        }
    }
}

#pragma warning restore 168
#pragma warning restore 414
#pragma warning restore 618
#pragma warning restore 612

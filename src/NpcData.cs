/*
 * Maps NPC identifiers to template objects and builds NPC scene node names. The lookup table is
 * built once, when its static field is initialized, by passing every enum value through a switch.
 * Identifiers that the switch does not handle get no entry, so GetNpcTemplate returns null for
 * them.
 */
using System;
using System.Collections.Generic;
using Godot;

public static class NpcData
{
    private const string NpcNodeNamePrefix = "Npc_";

    public static NpcTemplate? GetNpcTemplate(NpcIdentifier npcIdentifier)
    {
        // GetValueOrDefault returns null here for any identifier that has no template entry.
        return NpcTemplates.GetValueOrDefault(npcIdentifier);
    }

    public static string GetNpcNodeName(NpcIdentifier npcIdentifier)
    {
        // For example, ForestBaseCampGuide gives "Npc_ForestBaseCampGuide".
        return NpcNodeNamePrefix + npcIdentifier.ToString();
    }

    private static Dictionary<NpcIdentifier, NpcTemplate> GenerateNpcTemplates()
    {
        var npcTemplates = new Dictionary<NpcIdentifier, NpcTemplate>();
        var npcIdentifiers = Enum.GetValues<NpcIdentifier>();
        foreach (var npcIdentifier in npcIdentifiers)
        {
            var npcTemplate = GenerateNpcTemplate(npcIdentifier);
            // Skipping null results keeps unhandled identifiers out of the table entirely instead
            // of storing null values.
            if (npcTemplate is not null)
                npcTemplates.Add(npcIdentifier, npcTemplate);
        }

        return npcTemplates;
    }

    private static NpcTemplate? GenerateNpcTemplate(NpcIdentifier npcIdentifier)
    {
        switch (npcIdentifier)
        {
            case NpcIdentifier.ForestBaseCampGuide:
                return new ForestBaseCampGuide();
            case NpcIdentifier.ForestBaseCampMerchant:
                return new ForestBaseCampMerchant();
            case NpcIdentifier.ForestBaseCampQuestBoard:
                return new ForestBaseCampQuestBoard();
            case NpcIdentifier.ForestBaseCampStorageChest:
                return new StorageChest();
            case NpcIdentifier.ForestBaseCampCosmeticsMerchant:
                return new ForestBaseCampCosmeticsMerchant();
            case NpcIdentifier.ForestBaseCampFurnitureMerchant:
                return new ForestBaseCampFurnitureMerchant();
            case NpcIdentifier.CaveHideoutGuide:
                return new CaveHideoutGuide();
            case NpcIdentifier.CaveHideoutMerchant:
                return new CaveHideoutMerchant();
            case NpcIdentifier.CaveHideoutStorageChest:
                return new CaveHideoutStorageChest();
            case NpcIdentifier.CaveQuestBoard:
                return new CaveQuestBoard();
            case NpcIdentifier.MountainBaseCampGuide:
                return new MountainBaseCampGuide();
            case NpcIdentifier.MountainBaseCampMerchant:
                return new MountainBaseCampMerchant();
            case NpcIdentifier.MountainQuestBoard:
                return new MountainQuestBoard();
            case NpcIdentifier.CaveCosmeticsMerchant:
                return new CaveCosmeticsMerchant();
            case NpcIdentifier.MountainCosmeticsMerchant:
                return new MountainCosmeticsMerchant();
            default:
                return null;
        }
    }

    /// <summary>
    /// This initializer runs before the field is first read. Each template object is built once and
    /// then shared by every caller that looks it up.
    /// </summary>
    public static readonly Dictionary<NpcIdentifier, NpcTemplate> NpcTemplates = GenerateNpcTemplates();
}

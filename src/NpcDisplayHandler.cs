/*
 * Maps each NpcIdentifier to how that NPC is shown: its animation frames, whether its sprite is
 * mirrored, its display name, its portrait texture and a hex colour string. Every method is a
 * standalone switch on the identifier, with no state shared between them, so the methods can be
 * called in any order. Identifiers a switch doesn't list fall back to null, false, an empty string
 * or a default colour string, depending on the method. Resources are loaded through ResourceLoader
 * with CacheMode.Reuse, so asking again for the same path returns the already cached resource
 * instead of loading it a second time.
 */
using Godot;

/// <summary>
/// Contains methods for generating the way each NPC looks and handling their names and more.
/// </summary>
public static class NpcDisplayHandler
{
    /// <summary>
    /// Gets an NPC's sprite frames, which handles what animations the sprite can use.
    /// </summary>
    /// <param name="npcIdentifier">The identifier of the NPC to generate for.</param>
    /// <returns>The NPC's sprite frames or null if it can't be found.</returns>
    public static SpriteFrames GetNpcSpriteFrames(NpcIdentifier npcIdentifier)
    {
        // Each case returns the SpriteFrames resource at a fixed asset path. Adding a new NPC
        // means adding a case here, or it silently gets null from the default branch.
        switch (npcIdentifier)
        {
            #region Forest base camp NPCs
            case NpcIdentifier.ForestBaseCampGuide:
                return ResourceLoader.Load<SpriteFrames>("res://assets/npcs/forest/guide/guide.tres", cacheMode: ResourceLoader.CacheMode.Reuse);
            case NpcIdentifier.ForestBaseCampMerchant:
                return ResourceLoader.Load<SpriteFrames>("res://assets/npcs/forest/general_merchant/merchant.tres", cacheMode: ResourceLoader.CacheMode.Reuse);
            case NpcIdentifier.ForestBaseCampQuestBoard:
                return ResourceLoader.Load<SpriteFrames>("res://assets/npcs/forest/quest_board/quest_board.tres", cacheMode: ResourceLoader.CacheMode.Reuse);
            case NpcIdentifier.ForestBaseCampCosmeticsMerchant:
                return ResourceLoader.Load<SpriteFrames>("res://assets/npcs/forest/cosmetics_merchant/merchant.tres", cacheMode: ResourceLoader.CacheMode.Reuse);
            case NpcIdentifier.ForestBaseCampFurnitureMerchant:
                return ResourceLoader.Load<SpriteFrames>("res://assets/npcs/forest/furniture_merchant/merchant.tres", cacheMode: ResourceLoader.CacheMode.Reuse);
            // Both storage chest identifiers fall through to one shared asset path, so they get
            // the same cached SpriteFrames instance.
            case NpcIdentifier.ForestBaseCampStorageChest:
            case NpcIdentifier.CaveHideoutStorageChest:
                return ResourceLoader.Load<SpriteFrames>("res://assets/npcs/general/storage_chest/storage_chest.tres", cacheMode: ResourceLoader.CacheMode.Reuse);
            #endregion
            #region Cave hideout NPCs
            case NpcIdentifier.CaveHideoutMerchant:
                return ResourceLoader.Load<SpriteFrames>("res://assets/npcs/cave/general_merchant/merchant.tres", cacheMode: ResourceLoader.CacheMode.Reuse);
            case NpcIdentifier.CaveHideoutGuide:
                return ResourceLoader.Load<SpriteFrames>("res://assets/npcs/cave/guide/guide.tres", cacheMode: ResourceLoader.CacheMode.Reuse);
            case NpcIdentifier.CaveQuestBoard:
                return ResourceLoader.Load<SpriteFrames>("res://assets/npcs/cave/quest_board/quest_board.tres", cacheMode: ResourceLoader.CacheMode.Reuse);
            #endregion
            #region Mountain base camp NPCs
            case NpcIdentifier.MountainQuestBoard:
                return ResourceLoader.Load<SpriteFrames>("res://assets/npcs/mountain/quest_board/quest_board.tres", cacheMode: ResourceLoader.CacheMode.Reuse);
            case NpcIdentifier.MountainBaseCampGuide:
                return ResourceLoader.Load<SpriteFrames>("res://assets/npcs/mountain/guide/guide.tres", cacheMode: ResourceLoader.CacheMode.Reuse);
            case NpcIdentifier.MountainBaseCampMerchant:
                return ResourceLoader.Load<SpriteFrames>("res://assets/npcs/mountain/general_merchant/merchant.tres", cacheMode: ResourceLoader.CacheMode.Reuse);
            #endregion
            // Any identifier not listed above, including ones added to the enum later, returns
            // null, so callers must handle a missing sprite.
            default:
                return null;
        }
    }

    /// <summary>
    /// Gets whether the sprite animations of a given NPC should be flipped on the X axis.
    /// </summary>
    /// <param name="npcIdentifier">The identifier of the NPC to check.</param>
    /// <returns>
    /// Whether the NPC's sprite animations should be flipped on the X axis;
    /// or false if the NPC isn't found.
    /// </returns>
    public static bool GetNpcSpriteIsFlipped(NpcIdentifier npcIdentifier)
    {
        // Only the six identifiers listed are flipped. Every other identifier, including the cave
        // NPCs, the quest boards and the storage chests, takes the default branch and returns
        // false.
        switch (npcIdentifier)
        {
            case NpcIdentifier.ForestBaseCampGuide:
            case NpcIdentifier.ForestBaseCampMerchant:
            case NpcIdentifier.ForestBaseCampCosmeticsMerchant:
            case NpcIdentifier.ForestBaseCampFurnitureMerchant:
            case NpcIdentifier.MountainBaseCampGuide:
            case NpcIdentifier.MountainBaseCampMerchant:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Returns the display name for an NPC, or an empty string when no NPC is given. The parameter
    /// is nullable so callers without a current NPC can pass null rather than checking first.
    /// </summary>
    public static string GetNpcName(NpcIdentifier? npcIdentifier)
    {
        if (!npcIdentifier.HasValue)
        {
            return string.Empty;
        }

        // This switch has no default branch. An identifier that matches no case, such as a quest
        // board, a storage chest or the mountain NPCs, leaves the switch and reaches the
        // empty-string return below.
        switch (npcIdentifier.Value)
        {
            case NpcIdentifier.ForestBaseCampGuide:
                return "Alexis";
            case NpcIdentifier.ForestBaseCampMerchant:
                return "Chip";
            case NpcIdentifier.ForestBaseCampFurnitureMerchant:
                return "Xavier";
            case NpcIdentifier.CaveHideoutGuide:
                return "Clay";
            case NpcIdentifier.CaveHideoutMerchant:
                return "Renee";
            case NpcIdentifier.ForestBaseCampCosmeticsMerchant:
                return "Gyeong";
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns the portrait texture for the eight NPCs listed. Quest boards and storage chests have
    /// no case, so they reach the null return at the end, and callers must expect a missing
    /// portrait.
    /// </summary>
    public static Texture2D GetNpcPortrait(NpcIdentifier npcIdentifier)
    {
        switch (npcIdentifier)
        {
            case NpcIdentifier.ForestBaseCampGuide:
                return ResourceLoader.Load<Texture2D>("res://assets/npcs/forest/guide/portrait.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case NpcIdentifier.ForestBaseCampMerchant:
                return ResourceLoader.Load<Texture2D>("res://assets/npcs/forest/general_merchant/portrait.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case NpcIdentifier.ForestBaseCampCosmeticsMerchant:
                return ResourceLoader.Load<Texture2D>("res://assets/npcs/forest/cosmetics_merchant/portrait.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case NpcIdentifier.ForestBaseCampFurnitureMerchant:
                return ResourceLoader.Load<Texture2D>("res://assets/npcs/forest/furniture_merchant/portrait.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case NpcIdentifier.CaveHideoutMerchant:
                return ResourceLoader.Load<Texture2D>("res://assets/npcs/cave/general_merchant/portrait.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case NpcIdentifier.CaveHideoutGuide:
                return ResourceLoader.Load<Texture2D>("res://assets/npcs/cave/guide/portrait.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case NpcIdentifier.MountainBaseCampGuide:
                return ResourceLoader.Load<Texture2D>("res://assets/npcs/mountain/guide/portrait.png", cacheMode: ResourceLoader.CacheMode.Reuse);
            case NpcIdentifier.MountainBaseCampMerchant:
                return ResourceLoader.Load<Texture2D>("res://assets/npcs/mountain/general_merchant/portrait.png", cacheMode: ResourceLoader.CacheMode.Reuse);
        }

        return null;
    }

    /// <summary>
    /// Returns a colour for the NPC as a hex string. Only three identifiers have their own value.
    /// Both a null identifier and an unlisted one get the same fallback string, so the two fallback
    /// returns must be changed together to stay consistent.
    /// </summary>
    public static string GetNpcColorHex(NpcIdentifier? npcIdentifier)
    {
        if (!npcIdentifier.HasValue)
        {
            return "#170029ff";
        }

        // An identifier with no case here leaves the switch without returning, so control reaches
        // the fallback return after it.
        switch (npcIdentifier.Value)
        {
            case NpcIdentifier.ForestBaseCampGuide:
                return "#3c7e09ff";
            case NpcIdentifier.ForestBaseCampMerchant:
                return "#0b84bbff";
            case NpcIdentifier.ForestBaseCampCosmeticsMerchant:
                return "#643b80ff";
        }

        return "#170029ff";
    }
}

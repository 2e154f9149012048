/*
 * Carries player traffic between this client and the server over Godot's high-level multiplayer
 * API. The public Send methods call RpcId on peer 1, which Godot reserves for the server, and name
 * the remote method by string. The private methods marked [Rpc] are the entry points the server
 * calls back. Incoming handlers decode MemoryPack byte payloads where the data is a collection or
 * a record, and use an empty collection wherever a `??` fallback is written. They then forward the
 * result to the player, the other players, the user interface, the game world, or the static
 * Events and Nodes hubs. Forwards through node fields are null-conditional, so a message that
 * arrives while the target field is null is dropped instead of throwing.
 */
using System.Collections.Generic;
using Godot;
using MemoryPack;

public partial class RpcHandler : Node
{
    /// <summary>
    /// The remote method is matched by its string name on the receiving peer. Renaming
    /// ReceiveCharacterSelectionRequest on one side only breaks the call at runtime, not at compile
    /// time.
    /// </summary>
    public void SendCharacterSelectionRequest(string characterId)
    {
        RpcId(1, "ReceiveCharacterSelectionRequest", characterId);
    }

    /// <summary>
    /// Forwards the caller's microsecond count unchanged. No timing is measured inside this method.
    /// </summary>
    public void SendLatencyCheckRequest(long elapsedMicroseconds)
    {
        RpcId(1, "ReceiveLatencyCheckRequest", elapsedMicroseconds);
    }

    /// <summary>
    /// Sends a request with no arguments, so the call itself is the whole message.
    /// </summary>
    public void SendServerTimeRequest()
    {
        RpcId(1, "ReceiveServerTimeRequest");
    }

    /// <summary>
    /// The channel enum travels as its int value and the text as MemoryPack bytes, not as a plain
    /// string. The receiving side has to cast the int back and deserialize the bytes as a string.
    /// </summary>
    public void SendChatMessage(ChatChannel channel, string message)
    {
        RpcId(1, "ReceiveChatMessage", (int)channel, MemoryPackSerializer.Serialize(message));
    }

    /// <summary>
    /// Sends the requested on/off state as a bare bool.
    /// </summary>
    public void SendDungeonHardcoreModeRequest(bool enabled)
    {
        RpcId(1, "ReceiveDungeonHardcoreModeRequest", enabled);
    }

    /// <summary>
    /// Identifies the furniture item by its unique string and sends the target position and flip
    /// state. Nothing is placed locally; this only sends the request.
    /// </summary>
    public void SendFurnitureItemPlacementInitiated(string uniqueIdentifier, Vector2 position, bool flipped)
    {
        RpcId(1, "ReceiveFurnitureItemPlacementInitiated", uniqueIdentifier, position, flipped);
    }
    
    /// <summary>
    /// Uses the same string identifier scheme as the placement request, with no position.
    /// </summary>
    public void SendFurnitureItemRemovalInitiated(string uniqueIdentifier)
    {
        RpcId(1, "ReceiveFurnitureItemRemovalInitiated", uniqueIdentifier);
    }

    /// <summary>
    /// Sends one snapshot per call. Argument order must match the server's ReceivePlayerState
    /// signature.
    /// </summary>
    public void SendPlayerState(
        Vector2 globalPosition,
        PlayerFaceAnimation faceAnimation,
        PlayerBodyAnimation bodyAnimation,
        PlayerOrientation orientation,
        bool isCrouching,
        bool isActive
    )
    {
        // The face, body and orientation enums are flattened to ints so they cross the wire as
        // plain integers.
        RpcId(
            1,
            "ReceivePlayerState",
            globalPosition,
            (int)faceAnimation,
            (int)bodyAnimation,
            (int)orientation,
            isCrouching,
            isActive
        );
    }

    /// <summary>
    /// The transfer mode is Unreliable, so a lost packet means that force is never applied and is
    /// not resent.
    /// </summary>
    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Unreliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerForceApplied(float forceX, float forceY)
    {
        // The force arrives as two floats and is rebuilt into a Vector2 before it is applied to
        // the local player.
        _player?.ApplyForce(new Vector2(forceX, forceY));
    }

    /// <summary>
    /// Handles arrival in a new map. Four payloads come as MemoryPack bytes, and the remaining
    /// values are plain Godot-marshalled arguments that pass through untouched.
    /// </summary>
    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.GENERAL_SERVER_MESSAGES)]
    private void ReceiveNewMapData(byte[] serializedOtherPlayersDisplayData, MapIdentifier mapIdentifier, Vector2 mapGlobalPosition, Vector2 spawnGlobalPosition, string ownerName, bool isMapOwner, byte[] serializedAreaEffects, byte[] serializedOpenChests, byte[] serializedMerchantItems, DungeonIdentifier dungeonIdentifier)
    {
        // If a payload deserializes to null it becomes an empty list, so ProcessNewMapData
        // receives a non-null collection even for a map with no other players.
        var otherPlayersDisplayData = MemoryPackSerializer.Deserialize<List<PlayerDisplayData>>(serializedOtherPlayersDisplayData) ?? new List<PlayerDisplayData>();
        var areaEffects = MemoryPackSerializer.Deserialize<List<AreaEffectProperties>>(serializedAreaEffects) ?? new List<AreaEffectProperties>();
        // Open chests are a set of strings. Repeated identifiers collapse into one entry.
        var openChests = MemoryPackSerializer.Deserialize<HashSet<string>>(serializedOpenChests) ?? new HashSet<string>();
        // Merchant stock is nested first by NPC, then by inventory category, with each category
        // holding a list of items. A null payload becomes an empty outer dictionary.
        var merchantItems = MemoryPackSerializer.Deserialize<Dictionary<NpcIdentifier, Dictionary<MerchantInventoryCategory, List<MerchantInventoryItem>>>>(serializedMerchantItems) ?? new Dictionary<NpcIdentifier, Dictionary<MerchantInventoryCategory, List<MerchantInventoryItem>>>();
        // Goes through the global Nodes.GameServer, not a field of this class. If it is null, the
        // entire map change is dropped.
        Nodes.GameServer?.ProcessNewMapData(otherPlayersDisplayData, mapIdentifier, mapGlobalPosition, spawnGlobalPosition, ownerName, isMapOwner, areaEffects, openChests, merchantItems, dungeonIdentifier);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.GENERAL_SERVER_MESSAGES)]
    private void ReceivePlayerHouseFurnitureItems(byte[] serializedFurnitureItems)
    {
        // Furniture is keyed by string. A null payload becomes an empty dictionary before it
        // reaches the game world.
        var furnitureItems = MemoryPackSerializer.Deserialize<Dictionary<string, FurnitureItem>>(serializedFurnitureItems) ?? new Dictionary<string, FurnitureItem>();
        _gameWorld?.ProcessPlayerHouseFurnitureItems(furnitureItems);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.GENERAL_SERVER_MESSAGES)]
    private void ReceiveNewPlayerData(byte[] serializedPlayerData)
    {
        // Deserializes a single PlayerDisplayData and passes it straight to SpawnNewPlayer.
        var playerData = MemoryPackSerializer.Deserialize<PlayerDisplayData>(serializedPlayerData);
        _otherPlayers?.SpawnNewPlayer(playerData);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerSpellUnlocked(SpellIdentifier spellIdentifier)
    {
        // An unlocked spell only notifies the user interface here; no player state is touched.
        _userInterface?.ProcessSpellUnlocked(spellIdentifier);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerStatusAfflictionAdded(StatusAffliction statusAffliction, byte[] serializedDuration)
    {
        // The duration arrives as MemoryPack bytes encoding a nullable float, so a null duration
        // reaches AddStatusAffliction unchanged.
        float? duration = MemoryPackSerializer.Deserialize<float?>(serializedDuration);
        // Both _player and its BuffHandler are null-checked, so the affliction is skipped if
        // either is missing.
        _player?.BuffHandler?.AddStatusAffliction(statusAffliction, duration);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerStatusAfflictionRemoved(StatusAffliction statusAffliction)
    {
        // Removal is keyed only by the affliction value. No duration is involved.
        _player?.BuffHandler?.RemoveStatusAffliction(statusAffliction);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerSpriteDataChanged(SkinTone skinTone, FaceStyle faceStyle, MouthStyle mouthStyle, EyeColor eyeColor, HairStyle hairStyle, HairColor hairColor)
    {
        // Local appearance changes go out through the Events hub, not to _player, so any
        // subscriber can react to them.
        Events.InvokePlayerSpriteDataChanged(skinTone, faceStyle, mouthStyle, eyeColor, hairStyle, hairColor);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerEquipmentChanged(byte[] serializedEquipment)
    {
        // Replaces the whole equipment set, keyed by slot type. An empty payload yields an empty
        // dictionary. ReceivePlayerEquipmentSlotChanged updates a single slot instead.
        var equipment = MemoryPackSerializer.Deserialize<Dictionary<EquipmentSlotType, EquipmentItem>>(serializedEquipment) ?? new Dictionary<EquipmentSlotType, EquipmentItem>();
        _player?.EquipmentHandler.SetEquipment(equipment);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerEquipmentSlotChanged(EquipmentSlotType slotType, byte[] serializedEquipmentItem)
    {
        // Deserializes one EquipmentItem for the given slot and hands it to SetEquipmentSlot.
        var equipmentItem = MemoryPackSerializer.Deserialize<EquipmentItem>(serializedEquipmentItem);
        _player?.EquipmentHandler.SetEquipmentSlot(slotType, equipmentItem);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerCosmeticsChanged(byte[] serializedCosmetics)
    {
        // Replaces every cosmetic slot at once, falling back to an empty dictionary on a null
        // payload.
        var cosmetics = MemoryPackSerializer.Deserialize<Dictionary<CosmeticSlotType, CosmeticItem>>(serializedCosmetics) ?? new Dictionary<CosmeticSlotType, CosmeticItem>();
        _player?.CosmeticHandler.SetCosmetics(cosmetics);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerCraftingCompleted(bool success)
    {
        // Passes only the success flag to the interface.
        _userInterface?.ProcessCraftingCompleted(success);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerEquipmentEnhancementConfirmed()
    {
        // Plays a sound effect and changes no state.
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.EquipmentEnhancement);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerCraftingRecipeAdded(ItemIdentifier itemIdentifier)
    {
        // Adds one recipe by item identifier. ReceivePlayerCraftingRecipesChanged replaces the
        // whole set.
        _player?.CraftingRecipeHandler.AddRecipe(itemIdentifier);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerCraftingRecipesChanged(byte[] serializedCraftingRecipes)
    {
        // Recipes map each item identifier to an int. A null payload becomes an empty dictionary
        // before SetRecipes.
        var craftingRecipes = MemoryPackSerializer.Deserialize<Dictionary<ItemIdentifier, int>>(serializedCraftingRecipes) ?? new Dictionary<ItemIdentifier, int>();
        _player?.CraftingRecipeHandler.SetRecipes(craftingRecipes);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerCurrencyChanged(int amount)
    {
        // Sets an absolute currency amount, not a delta.
        _player?.InventoryHandler.SetCurrency(amount);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerEnemySpiritLevelChanged(EnemyIdentifier enemyIdentifier, int spiritLevel)
    {
        // A spirit level change is raised as a bestiary entry update through Events, carrying the
        // enemy and its new level.
        Events.InvokePlayerBestiaryEntryUpdated(enemyIdentifier, spiritLevel);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.GENERAL_SERVER_MESSAGES)]
    private void ReceiveOtherPlayerClassChanged(long otherPlayerId, CharacterClass characterClass)
    {
        // For this and the following other-player handlers, GetPlayer may return null for an
        // unknown id, and the update is then skipped.
        _otherPlayers?.GetPlayer(otherPlayerId)?.SetCharacterClass(characterClass);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.GENERAL_SERVER_MESSAGES)]
    private void ReceiveOtherPlayerSpriteDataChanged(long otherPlayerId, SkinTone skinTone, FaceStyle faceStyle, MouthStyle mouthStyle, EyeColor eyeColor, HairStyle hairStyle, HairColor hairColor)
    {
        // Applies the same six appearance values the local player receives, scoped to one other
        // player.
        _otherPlayers?.GetPlayer(otherPlayerId)?.ProcessSpriteDataChanged(skinTone, faceStyle, mouthStyle, eyeColor, hairStyle, hairColor);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.GENERAL_SERVER_MESSAGES)]
    private void ReceiveOtherPlayerEquipmentSlotChanged(long otherPlayerId, EquipmentSlotType slotType, ItemIdentifier itemIdentifier)
    {
        // Other players receive only an item identifier per slot, not the full EquipmentItem that
        // the local player gets.
        _otherPlayers?.GetPlayer(otherPlayerId)?.ProcessEquipmentSlotChanged(slotType, itemIdentifier);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.GENERAL_SERVER_MESSAGES)]
    private void ReceiveOtherPlayerCosmeticSlotChanged(long otherPlayerId, CosmeticSlotType slotType, ItemIdentifier itemIdentifier, CosmeticColor cosmeticColor)
    {
        // Cosmetic slots also carry a color alongside the item identifier.
        _otherPlayers?.GetPlayer(otherPlayerId)?.ProcessCosmeticSlotChanged(slotType, itemIdentifier, cosmeticColor);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.GENERAL_SERVER_MESSAGES)]
    private void ReceiveOtherPlayerDespawnNotice(long otherPlayerId)
    {
        // Removes the player by id from the other-players node.
        _otherPlayers?.DespawnPlayer(otherPlayerId);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerExperienceChanged(int addedExperience, int updatedLevel, int updatedMaxExperience, int updatedExperience)
    {
        // Passes the experience gained together with the resulting level, maximum and current
        // experience, so the stat handler gets absolute values alongside the delta.
        _player?.StatHandler.ProcessExperienceChange(addedExperience, updatedLevel, updatedMaxExperience, updatedExperience);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerExperienceInitialized(int level, int maxExperience, int experience)
    {
        // Sets the starting level and experience values, with no gain amount.
        _player?.StatHandler.ProcessExperienceInitialized(level, maxExperience, experience);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerRespawned()
    {
        // A respawn carries no data; the player node handles it entirely.
        _player?.ProcessRespawn();
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.GENERAL_SERVER_MESSAGES)]
    private void ReceiveOtherPlayerSpellCast(int otherPlayerId, SpellIdentifier spellIdentifier, int spellLevel, float spellGlobalPositionX, float spellGlobalPositionY, Vector2 spellDirection)
    {
        // The spell's position arrives as two floats and is rebuilt into a Vector2, while the
        // direction already arrives as a Vector2. The call is routed through Nodes.GameServer, not
        // _otherPlayers.
        Nodes.GameServer?.ProcessOtherPlayerSpellCast(otherPlayerId, spellIdentifier, spellLevel, new Vector2(spellGlobalPositionX, spellGlobalPositionY), spellDirection);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerSpellCooldownUpdated(SpellIdentifier spellIdentifier, double cooldown)
    {
        // The cooldown is a double and is set, not added. A missing SpellHandler skips it.
        _player?.SpellHandler?.SetSpellCooldown(spellIdentifier, cooldown);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerSurvivalChanceTriggered()
    {
        // Shows the survival-chance visual effect on the local player.
        _player?.DisplayEffect(Player.Effect.SurvivalChance);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerBestiaryInitialized(byte[] serializedBestiary)
    {
        // The bestiary maps each enemy to an int and is raised through Events. A null payload
        // yields an empty dictionary.
        var bestiary = MemoryPackSerializer.Deserialize<Dictionary<EnemyIdentifier, int>>(serializedBestiary) ?? new Dictionary<EnemyIdentifier, int>();
        Events.InvokePlayerBestiaryInitialized(bestiary);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerBuffAdded(StatModifier effect, float multiplier, float duration)
    {
        // The modifier, multiplier and duration go straight to the buff handler as received.
        _player?.BuffHandler?.AddBuff(effect, multiplier, duration);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerClassChanged(CharacterClass characterClass)
    {
        // Changes the local player's class. Other players' class changes arrive through
        // ReceiveOtherPlayerClassChanged.
        _player?.SetCharacterClass(characterClass);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerMerchantItemPurchased(ItemIdentifier itemIdentifier, int quantity)
    {
        // Reports a successful purchase, with item and quantity, to the interface.
        _userInterface?.ProcessMerchantItemPurchased(itemIdentifier, quantity);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerMerchantItemPurchaseFailed(PurchaseFailureReason failureReason)
    {
        // Forwards the failure reason enum to the interface for display.
        _userInterface?.ProcessMerchantItemPurchaseFailed(failureReason);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerPartyInvite(string partyId, string inviterCharacterName)
    {
        // Passes the party id and the inviter's name to the interface.
        _userInterface?.ProcessPartyInvite(partyId, inviterCharacterName);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerPartyCreated(byte[] serializedPartyState)
    {
        // Deserializes the full PartyState and hands it to the party handler.
        var partyState = MemoryPackSerializer.Deserialize<PartyState>(serializedPartyState);
        _player?.PartyHandler.ProcessPartyCreated(partyState);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerPartyMemberChanged(PartyChangeType partyChangeType, long partyMemberId, string characterName)
    {
        // A single handler covers every membership change; the change type tells the party handler
        // what happened.
        _player?.PartyHandler.ProcessPartyMemberChanged(partyChangeType, partyMemberId, characterName);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerPartyWithdrawn()
    {
        // Both the party handler and the party quest handler are told, party first. Each call
        // rechecks _player.
        _player?.PartyHandler.ProcessPartyWithdrawn();
        _player?.PartyQuestHandler.ProcessPartyWithdrawn();
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerPremiumCurrencyChanged(int amount)
    {
        // Sets the premium balance absolutely, separate from the regular currency.
        _player?.InventoryHandler.SetPremiumCurrency(amount);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerActiveQuestObjectivesChanged(byte[] activeQuestsWithUpdatedObjectives)
    {
        // Deserializes a quest-to-objectives map for UpdateActiveQuestObjectives. Unlike
        // ReceivePlayerQuestsChanged, no completed set is included.
        var updatedActiveQuests = MemoryPackSerializer.Deserialize<Dictionary<QuestIdentifier, List<QuestObjective>>>(activeQuestsWithUpdatedObjectives) ?? new Dictionary<QuestIdentifier, List<QuestObjective>>();
        _player?.QuestHandler.UpdateActiveQuestObjectives(updatedActiveQuests);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerQuestForfeited(QuestIdentifier questIdentifier)
    {
        // Forfeits a quest by its identifier only.
        _player?.QuestHandler.ForfeitQuest(questIdentifier);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerQuestInitiated(QuestIdentifier questIdentifier, byte[] serializedObjectives)
    {
        // The interface is notified with only the identifier before the objectives are
        // deserialized and InitiateQuest runs.
        _userInterface?.ProcessQuestInitiated(questIdentifier);
        var objectives = MemoryPackSerializer.Deserialize<List<QuestObjective>>(serializedObjectives) ?? new List<QuestObjective>();
        _player?.QuestHandler.InitiateQuest(questIdentifier, objectives);
    }

    /// <summary>
    /// The order here is the reverse of quest initiation: QuestHandler completes the quest first,
    /// then the interface is told.
    /// </summary>
    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerQuestCompleted(QuestIdentifier questIdentifier, byte[] serializedRewardSelections)
    {
        _player?.QuestHandler.CompleteQuest(questIdentifier);
        // Reward selections are a list of ints. A null payload becomes an empty list.
        var rewardSelections = MemoryPackSerializer.Deserialize<List<int>>(serializedRewardSelections) ?? new List<int>();
        _userInterface?.ProcessQuestCompleted(questIdentifier, rewardSelections);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerQuestsChanged(byte[] serializedActiveQuests, byte[] serializedCompletedQuests)
    {
        // Replaces both the active quests with their objectives and the completed set in one call.
        // Each payload falls back to an empty collection.
        var activeQuests = MemoryPackSerializer.Deserialize<Dictionary<QuestIdentifier, List<QuestObjective>>>(serializedActiveQuests) ?? new Dictionary<QuestIdentifier, List<QuestObjective>>();
        var completedQuests = MemoryPackSerializer.Deserialize<HashSet<QuestIdentifier>>(serializedCompletedQuests) ?? new HashSet<QuestIdentifier>();
        _player?.QuestHandler.UpdateQuests(activeQuests, completedQuests);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerSpellLevelChanged(SpellIdentifier spellIdentifier, int spellLevel)
    {
        // Sets the level of one spell. ReceivePlayerSpellLevelsChanged sets all levels at once.
        _player?.SpellHandler?.SetSpellLevel(spellIdentifier, spellLevel);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerSpellLevelsChanged(byte[] serializedSpellLevels)
    {
        // A null payload becomes an empty dictionary before SetSpellLevels.
        var levels = MemoryPackSerializer.Deserialize<Dictionary<SpellIdentifier, int>>(serializedSpellLevels) ?? new Dictionary<SpellIdentifier, int>();
        _player?.SpellHandler?.SetSpellLevels(levels);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.GENERAL_SERVER_MESSAGES)]
    private void ReceivePlayerPartyInviteResponse(string characterName, PartyInviteResponse response)
    {
        // Shows how the named character answered an invite.
        _userInterface?.ProcessPartyInviteResponse(characterName, response);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.GENERAL_SERVER_MESSAGES)]
    private void ReceiveOtherPlayerProfile(byte[] serializedPlayerProfile)
    {
        // Deserializes a ProfileDisplayData and has the interface display it.
        var playerProfile = MemoryPackSerializer.Deserialize<ProfileDisplayData>(serializedPlayerProfile);
        _userInterface?.DisplayPlayerProfile(playerProfile);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.GENERAL_SERVER_MESSAGES)]
    private void ReceiveOtherPlayerSpellReleased(long otherPlayerId, SpellIdentifier spellIdentifier)
    {
        // Releases the spell on the matching other player, skipped if the id is unknown.
        _otherPlayers?.GetPlayer(otherPlayerId)?.ReleaseSpell(spellIdentifier);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerSpellReleaseForced(SpellIdentifier spellIdentifier)
    {
        // Invokes the spell handler's release for the named spell on the server's instruction.
        _player?.SpellHandler?.InvokeSpellReleased(spellIdentifier);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerPortalEntryFailed()
    {
        // The pending scene transition is cancelled before the player is told the portal entry
        // failed.
        Nodes.SceneController?.CancelTransition();
        _player?.ProcessPortalEntryFailed();
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerPotionEffectApplied(ItemIdentifier itemIdentifier)
    {
        // Only displays the potion's effect; stats arrive through their own message.
        _userInterface?.DisplayPotionEffect(itemIdentifier);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = Channels.RELIABLE_PLAYER_INFORMATION)]
    private void ReceivePlayerStatsChanged(byte[] serializedPlayerStats)
    {
        // Deserializes a complete PlayerStats record and replaces the player's stats with it.
        var stats = MemoryPackSerializer.Deserialize<PlayerStats>(serializedPlayerStats);
        _player?.StatHandler.SetStats(stats);
    }

    [Rpc(mode: MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 1)]
    private void ReceiveSessionTimeoutWarning(long remainingMs)
    {
        // Passes the remaining time in milliseconds straight to the interface.
        _userInterface?.DisplaySessionTimeoutWarning(remainingMs);
    }

    public void SendItemPickupRequest(ulong uniqueDropIdentifier)
    {
        // Identifies the drop by an unsigned 64-bit id.
        RpcId(1, "ReceiveItemPickupRequest", uniqueDropIdentifier);
    }

    public void SendPartyQuestsRequested(NpcIdentifier npcIdentifier)
    {
        // The NPC enum is sent as its int value.
        RpcId(1, "ReceivePartyQuestsRequested", (int)npcIdentifier);
    }

    public void SendPartyQuestInitiationRequest(uint uniqueIdentifier)
    {
        // The party quest is chosen by an unsigned 32-bit identifier.
        RpcId(1, "ReceivePartyQuestInitiationRequest", uniqueIdentifier);
    }

    public void SendPartyQuestCompletionRequest()
    {
        // Carries no arguments.
        RpcId(1, "ReceivePartyQuestCompletionRequest");
    }

    public void SendPlayerHouseInviteByIdInitiated(long playerId)
    {
        // Invites by numeric player id. SendPlayerHouseInviteByNameInitiated invites by name.
        RpcId(1, "ReceivePlayerHouseInviteByIdInitiated", playerId);
    }

    public void SendPlayerHouseInviteByNameInitiated(string playerName)
    {
        RpcId(1, "ReceivePlayerHouseInviteByNameInitiated", playerName);
    }

    public void SendPlayerHouseInviteResponseInitiated(string inviterPlayerName, bool accepted)
    {
        // Answers an invite by naming the inviter and sending whether it was accepted.
        RpcId(1, "ReceivePlayerHouseInviteResponseInitiated", inviterPlayerName, accepted);
    }

    public void SendPlayerMerchantPurchaseRequest(NpcIdentifier merchantIdentifier, MerchantInventoryCategory category, ItemIdentifier itemIdentifier, int index, int bundleQuantity, CosmeticColor cosmeticColor)
    {
        // Every enum argument is cast to int, including the item identifier, while index and
        // bundleQuantity go as plain ints. The argument order here is the contract with the
        // server.
        RpcId(1, "ReceivePlayerMerchantPurchaseRequest", (int)merchantIdentifier, (int)category, (int)itemIdentifier, index, bundleQuantity, (int)cosmeticColor);
    }
}

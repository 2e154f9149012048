/*
 * Sends client requests to the server and declares the RPC endpoints they name. Each Send method
 * calls RpcId with peer 1, which is the server in Godot's high-level multiplayer, and names its
 * Receive method by nameof so the strings stay in step with the declarations. Arguments are
 * flattened into Variant-compatible values: enums become ints, nullable slot indices become -1,
 * and strings or lists that identify items become MemoryPack byte arrays. The Receive methods have
 * empty bodies, and their Rpc attributes supply the call mode, transfer mode and channel that
 * Godot looks up on this node when a call goes out. ConnectGameWorldReferences caches scene nodes
 * for the rest of the class.
 */
using Godot;
using MemoryPack;
using System.Collections.Generic;

public partial class RpcHandler : Node
{
    // Client Sending.
    public void SendPlayerPartyCreationInitiated() => RpcId(1, nameof(ReceivePlayerPartyCreationInitiated));
    /// <summary>
    /// A long is itself a Variant type, so playerId is passed as it is with no conversion.
    /// </summary>
    public void SendPlayerPartyInviteInitiated(long playerId) => RpcId(1, nameof(ReceivePlayerPartyInviteInitiated), playerId);
    /// <summary>
    /// partyId goes as a plain Godot string, unlike the item unique identifiers below, which are
    /// MemoryPack-serialized to bytes first.
    /// </summary>
    public void SendPlayerPartyInviteResponseInitiated(string partyId, bool accepted) => RpcId(1, nameof(ReceivePlayerPartyInviteResponseInitiated), partyId, accepted);
    public void SendPlayerPartyWithdrawalInitiated() => RpcId(1, nameof(ReceivePlayerPartyWithdrawalInitiated));
    /// <summary>
    /// Asks the server for another player's profile, keyed by that player's peer id.
    /// </summary>
    public void SendPlayerProfileRequest(long otherPlayerId) => RpcId(1, nameof(ReceivePlayerProfileRequest), otherPlayerId);
    public void SendPlayerRespawnRequest() => RpcId(1, nameof(ReceivePlayerRespawnRequest));
    /// <summary>
    /// A null slotIndex is sent as -1, so the argument is always an int: null gives -1 and 3 gives
    /// 3. Both enums go as their int values, and uniqueIdentifier goes as a MemoryPack byte array.
    /// </summary>
    public void SendPlayerEquipmentEnhancementApplied(ItemIdentifier enhancementItemIdentifier, int? slotIndex, string uniqueIdentifier, DragSource itemSource) => RpcId(1, nameof(ReceivePlayerEquipmentEnhancementApplied), (int)enhancementItemIdentifier, slotIndex ?? -1, MemoryPackSerializer.Serialize(uniqueIdentifier), (int)itemSource);
    /// <summary>
    /// Arguments are positional over RPC, so slot type, serialized identifier and inventory slot
    /// must stay in this order to match the receiver.
    /// </summary>
    public void SendPlayerEquipmentEquipped(EquipmentSlotType slotType, string uniqueIdentifier, int inventorySlotIndex) => RpcId(1, nameof(ReceivePlayerEquipmentEquipped), (int)slotType, MemoryPackSerializer.Serialize(uniqueIdentifier), inventorySlotIndex);
    /// <summary>
    /// Same layout as equipment equipping, but the slot type comes from CosmeticSlotType, so its
    /// int values belong to a different enum.
    /// </summary>
    public void SendPlayerCosmeticEquipped(CosmeticSlotType slotType, string uniqueIdentifier, int inventorySlotIndex) => RpcId(1, nameof(ReceivePlayerCosmeticEquipped), (int)slotType, MemoryPackSerializer.Serialize(uniqueIdentifier), inventorySlotIndex);
    /// <summary>
    /// Unequipping sends no unique identifier, only the slot type as an int and the inventory slot
    /// index.
    /// </summary>
    public void SendPlayerEquipmentUnequipped(EquipmentSlotType slotType, int inventorySlotIndex) => RpcId(1, nameof(ReceivePlayerEquipmentUnequipped), (int)slotType, inventorySlotIndex);
    /// <summary>
    /// StringName is a Variant type, so the chest's node name is sent without conversion.
    /// </summary>
    public void SendPlayerChestOpenRequest(StringName chestName) => RpcId(1, nameof(ReceivePlayerChestOpenRequest), chestName);
    public void SendPlayerTeleportRequested() => RpcId(1, nameof(ReceivePlayerTeleportRequested));
    /// <summary>
    /// The category goes as an int, followed by the target slot and then the dropped slot; swapping
    /// the two indices reverses which slot the server treats as the drop source.
    /// </summary>
    public void SendPlayerInventoryItemsSwapped(InventoryCategory inventoryCategory, int targetSlotIndex, int droppedSlotIndex) => RpcId(1, nameof(ReceivePlayerInventoryItemsSwapped), (int)inventoryCategory, targetSlotIndex, droppedSlotIndex);
    public void SendPlayerInventorySortRequested() => RpcId(1, nameof(ReceivePlayerInventorySortRequested));
    public void SendPlayerCosmeticUnequipped(CosmeticSlotType slotType, int inventorySlotIndex) => RpcId(1, nameof(ReceivePlayerCosmeticUnequipped), (int)slotType, inventorySlotIndex);
    /// <summary>
    /// Only the spell's int value is sent; no level number travels with it.
    /// </summary>
    public void SendPlayerSpellLevelIncremented(SpellIdentifier spellIdentifier) => RpcId(1, nameof(ReceivePlayerSpellLevelIncremented), (int)spellIdentifier);
    public void SendPlayerEnemySpiritSummoned(EnemyIdentifier enemyIdentifier) => RpcId(1, nameof(ReceivePlayerEnemySpiritSummoned), (int)enemyIdentifier);
    /// <summary>
    /// A List is not a Variant type, so rewardSelections is serialized with MemoryPack into a byte
    /// array, while both enums go as ints.
    /// </summary>
    public void SendPlayerQuestCompletionRequest(QuestIdentifier questIdentifier, NpcIdentifier npcIdentifier, List<int> rewardSelections) => RpcId(1, nameof(ReceivePlayerQuestCompletionRequest), (int)questIdentifier, (int)npcIdentifier, MemoryPackSerializer.Serialize(rewardSelections));
    public void SendPlayerQuestForfeitureRequest(QuestIdentifier questIdentifier) => RpcId(1, nameof(ReceivePlayerQuestForfeitureRequest), (int)questIdentifier);
    public void SendPlayerQuestInitiationRequest(QuestIdentifier questIdentifier, NpcIdentifier npcIdentifier) => RpcId(1, nameof(ReceivePlayerQuestInitiationRequest), (int)questIdentifier, (int)npcIdentifier);

    /// <summary>
    /// This is the only Send method here that checks GameServer.ServerConnectionEstablished first.
    /// When the check is false the call is dropped, with no error, queue or retry.
    /// </summary>
    public void SendPlayerSpellReleased(SpellIdentifier spellIdentifier)
    {
        if (GameServer.ServerConnectionEstablished)
        {
            RpcId(1, nameof(ReceivePlayerSpellReleased), (int)spellIdentifier);
        }
    }

    /// <summary>
    /// Carries the spell identifier as an int, with no other argument.
    /// </summary>
    public void SendPlayerSpellUnlockRequest(SpellIdentifier spellIdentifier) => RpcId(1, nameof(ReceivePlayerSpellUnlockRequest), (int)spellIdentifier);
    /// <summary>
    /// Four ints in a fixed order: storage slot, inventory category, item slot in that category,
    /// and quantity.
    /// </summary>
    public void SendPlayerStorageItemAdded(int storageSlotIndex, InventoryCategory inventoryCategory, int itemSlotIndex, int quantity) => RpcId(1, nameof(ReceivePlayerStorageItemAdded), storageSlotIndex, (int)inventoryCategory, itemSlotIndex, quantity);
    /// <summary>
    /// Unlike adding, removal sends no inventory category, only the storage slot, the quantity and
    /// the item slot.
    /// </summary>
    public void SendPlayerStorageItemRemoved(int slotIndex, int quantity, int itemSlotIndex) => RpcId(1, nameof(ReceivePlayerStorageItemRemoved), slotIndex, quantity, itemSlotIndex);
    public void SendPlayerStorageItemsSwapped(int targetSlotIndex, int droppedSlotIndex) => RpcId(1, nameof(ReceivePlayerStorageItemsSwapped), targetSlotIndex, droppedSlotIndex);
    /// <summary>
    /// Stackable items are identified by slot, category, item identifier and quantity, with all
    /// enums sent as ints.
    /// </summary>
    public void SendPlayerItemDestroyed(int itemSlotIndex, InventoryCategory inventoryCategory, ItemIdentifier itemIdentifier, int quantity) => RpcId(1, nameof(ReceivePlayerItemDestroyed), itemSlotIndex, (int)inventoryCategory, (int)itemIdentifier, quantity);
    /// <summary>
    /// Unique items send the serialized identifier instead of an item identifier and quantity.
    /// </summary>
    public void SendPlayerUniqueItemDestroyed(InventoryCategory inventoryCategory, string uniqueIdentifier, int inventorySlotIndex) => RpcId(1, nameof(ReceivePlayerUniqueItemDestroyed), (int)inventoryCategory, MemoryPackSerializer.Serialize(uniqueIdentifier), inventorySlotIndex);
    public void SendPortalEntryRequest(PortalIdentifier portalIdentifier) => RpcId(1, nameof(ReceivePortalEntryRequest), (int)portalIdentifier);
    /// <summary>
    /// Vector2 is a Variant type, so position and direction go as they are; the matching Receive
    /// method uses reliable channel 3.
    /// </summary>
    public void SendPlayerSpellCast(SpellIdentifier spellIdentifier, Vector2 spellGlobalPosition, Vector2 spellDirection) => RpcId(1, nameof(ReceivePlayerSpellCast), (int)spellIdentifier, spellGlobalPosition, spellDirection);
    /// <summary>
    /// As with enhancements, a null inventorySlotIndex is sent as -1: null gives -1 and 7 gives 7.
    /// </summary>
    public void SendPlayerItemConsumed(ItemIdentifier itemIdentifier, int? inventorySlotIndex) => RpcId(1, nameof(ReceivePlayerItemConsumed), (int)itemIdentifier, inventorySlotIndex ?? -1);
    /// <summary>
    /// uniqueCraftingIngredients goes through MemoryPackSerializer, so UniqueCraftingIngredient has
    /// to be a type MemoryPack can serialize.
    /// </summary>
    public void SendPlayerItemCraftingInitiated(ItemIdentifier itemIdentifier, int quantity, List<UniqueCraftingIngredient> uniqueCraftingIngredients) => RpcId(1, nameof(ReceivePlayerItemCraftingInitiated), (int)itemIdentifier, quantity, MemoryPackSerializer.Serialize(uniqueCraftingIngredients));
    public void SendPlayerBasicAttackInitiated() => RpcId(1, nameof(ReceivePlayerBasicAttackInitiated));

    /// <summary>
    /// Resolves and stores node references; the GameWorld node and the fixed NodePaths targets must
    /// exist in the tree when this runs. Calling it again just reads the nodes afresh.
    /// </summary>
    public void ConnectGameWorldReferences()
    {
        _gameWorld = GetNode<GameWorld>(NodePaths.GameWorld);
        // These five lookups are relative to _gameWorld, so the assignment just above has to come
        // first.
        _worldStateProcessor = _gameWorld.GetNode<WorldStateProcessor>("WorldStateProcessor");
        _areaEffects = _gameWorld.GetNode<AreaEffects>("AreaEffects");
        _otherPlayers = _gameWorld.GetNode<OtherPlayers>("OtherPlayers");
        _enemyAttacks = _gameWorld.GetNode<EnemyAttacks>("EnemyAttacks");
        _enemySpirits = _gameWorld.GetNode<EnemySpirits>("EnemySpirits");
        _itemDrops = _gameWorld.GetNode<ItemDrops>("ItemDrops");
        // The player, sound effect player and user interface are found by fixed paths, not under
        // the game world, so they don't depend on _gameWorld.
        _player = GetNode<Player>(NodePaths.Player);
        _soundEffectPlayer = GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
        _userInterface = GetNode<UserInterface>(NodePaths.UserInterface);
    }

    // Server Receiving.
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Unreliable, TransferChannel = 0)] private void ReceiveServerTimeRequest() { }
    /// <summary>
    /// Like the server time request, this uses unreliable transfer on channel 0, so a lost packet
    /// is not resent.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Unreliable, TransferChannel = 0)] private void ReceiveLatencyCheckRequest() { }
    /// <summary>
    /// Character selection is reliable but shares channel 0 with the unreliable timing requests.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 0)] private void ReceiveCharacterSelectionRequest() { }
    /// <summary>
    /// Chat has channel 1 to itself, so a reliable chat packet waiting for resend does not hold
    /// back gameplay requests on other channels.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 1)] private void ReceiveChatMessage() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)] private void ReceiveDungeonHardcoreModeRequest() { }
    /// <summary>
    /// UnreliableOrdered drops packets that arrive late instead of applying an older player state
    /// after a newer one, and it shares channel 2 with several reliable requests.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.UnreliableOrdered, TransferChannel = 2)] private void ReceivePlayerState() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerMerchantPurchaseRequest() { }
    /// <summary>
    /// AnyPeer lets a non-authority peer such as this client invoke the method; party requests
    /// share reliable channel 3, so they arrive in send order.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerPartyCreationInitiated() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerPartyInviteInitiated() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerPartyInviteResponseInitiated() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerPartyWithdrawalInitiated() { }
    /// <summary>
    /// Item pickup is the only request on channel 4, so its ordering is independent of every other
    /// request.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 4)] private void ReceiveItemPickupRequest() { }
    /// <summary>
    /// Party quest requests share channel 3 with the individual quest and inventory requests.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePartyQuestsRequested() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePartyQuestInitiationRequest() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePartyQuestCompletionRequest() { }
    /// <summary>
    /// House invites by id and by name are separate endpoints with identical settings.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerHouseInviteByIdInitiated() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerHouseInviteByNameInitiated() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerHouseInviteResponseInitiated() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerRespawnRequest() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerEquipmentEnhancementApplied() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerEquipmentEquipped() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerCosmeticEquipped() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerTeleportRequested() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerEquipmentUnequipped() { }
    /// <summary>
    /// Chest opening uses channel 2 rather than 3, so it is not ordered against inventory or
    /// equipment changes.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)] private void ReceivePlayerChestOpenRequest() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerInventoryItemsSwapped() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerInventorySortRequested() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerCosmeticUnequipped() { }
    /// <summary>
    /// Profile requests also go on channel 2 and are reliable.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)] private void ReceivePlayerProfileRequest() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerSpellLevelIncremented() { }
    /// <summary>
    /// Furniture placement and removal are reliable on channel 3, keeping them in order with each
    /// other.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceiveFurnitureItemPlacementInitiated() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceiveFurnitureItemRemovalInitiated() { }
    /// <summary>
    /// Matches the conditional send above; once it is sent, reliable transfer on channel 3 ensures
    /// delivery.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerSpellReleased() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerSpellUnlockRequest() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerStorageItemAdded() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerStorageItemRemoved() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerStorageItemsSwapped() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerUniqueItemDestroyed() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerItemDestroyed() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePortalEntryRequest() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerEnemySpiritSummoned() { }
    /// <summary>
    /// Spell casts are reliable on channel 3, so position and direction arrive in order with item
    /// use and attacks on the same channel.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerSpellCast() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerQuestCompletionRequest() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerQuestForfeitureRequest() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerQuestInitiationRequest() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerItemConsumed() { }
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerItemCraftingInitiated() { }
    /// <summary>
    /// Basic attacks also use reliable channel 3, so each one is delivered in order with the other
    /// requests there.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)] private void ReceivePlayerBasicAttackInitiated() { }
}

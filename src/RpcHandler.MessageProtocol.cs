/*
 * Routes the server's RPCs to client-side processors and declares the RPCs this client sends back.
 * Each Receive method accepts a call only from the multiplayer authority. It turns the payload
 * into a typed message and hands it to one processor reached through GameWorld, the player, the
 * user interface or a static handler. Most payloads are MemoryPack bytes; world state is a Godot
 * Dictionary, and a few are JSON text or a plain string. The world references are cached once by
 * ConnectGameWorldReferences, which must run before any handler that reads them. The Send
 * declarations are not run on this peer when sent as RPCs, because CallLocal is false.
 */
using Godot;
using Godot.Collections;
using MemoryPack;

public partial class RpcHandler : Node {
    /// <summary>
    /// Handlers that write _gameWorld.Something read that member at call time, unlike the cached
    /// fields below. If GameWorld swaps in a new processor, those handlers reach the new one.
    /// </summary>
    GameWorld _gameWorld;
    /// <summary>
    /// The player-state handlers go through this object's processors, such as AttributesProcessor,
    /// EquipmentProcessor and CharacterBuffs. Only the Player object itself is fixed when
    /// references are connected; its sub-objects are read on each call.
    /// </summary>
    Player _player;
    /// <summary>
    /// Keyed by player name. The equipment slot, cosmetic slot and despawn handlers index it
    /// directly with the name carried in the message or argument, so the key must match exactly.
    /// </summary>
    Dictionary<string, OtherPlayer> _otherPlayers;
    Dictionary<string, EnemySpirit> _enemySpirits;
    Dictionary<string, ItemDrop> _itemDrops;
    Dictionary<string, AreaEffect> _areaEffects;
    Dictionary<string, EnemyAttack> _enemyAttacks;
    SoundEffectPlayer _soundEffectPlayer;
    /// <summary>
    /// Only ReceiveWorldState reads this. Because it is cached, it stays the processor GameWorld
    /// held when ConnectGameWorldReferences ran.
    /// </summary>
    WorldStateProcessor _worldStateProcessor;
    /// <summary>
    /// Entry point for the UI-side handlers, such as menus, status bars, party chat and spell
    /// panels. The objects under it are looked up each time a handler runs.
    /// </summary>
    UserInterface _userInterface;

    /// <summary>
    /// Sets the peer's default channel to unreliable. Every RPC below names its own TransferMode,
    /// so this only affects sends that don't specify one.
    /// </summary>
    public override void _Ready() {
        // The mode is set on the peer object present when this node becomes ready. A peer assigned
        // to Multiplayer afterwards keeps its own default, and this line does not run again for
        // it.
        Multiplayer.MultiplayerPeer.TransferMode = MultiplayerPeer.TransferModeEnum.Unreliable;
    }

    /// <summary>
    /// Must run before the server sends anything. Until then the cached fields are null, and any
    /// Receive handler that uses them throws a NullReferenceException.
    /// </summary>
    public void ConnectGameWorldReferences(GameWorld gameWorld) {
        // The fields below cache references from the game world. They are read once here, so if
        // GameWorld later replaces one of those objects, this class keeps the old one.
        _gameWorld = gameWorld;
        _player = _gameWorld.Player;
        _otherPlayers = _gameWorld.OtherPlayers;
        _enemySpirits = _gameWorld.EnemySpirits;
        _itemDrops = _gameWorld.ItemDrops;
        _areaEffects = _gameWorld.AreaEffects;
        _enemyAttacks = _gameWorld.EnemyAttacks;
        _soundEffectPlayer = _gameWorld.SoundEffectPlayer;
        _worldStateProcessor = _gameWorld.WorldStateProcessor;
        _userInterface = _gameWorld.UserInterface;
    }
    #region Server to Client
    // Shared
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveServerTimeResponse(double serverUtcTime) {
        // A static singleton, reached without the world references, so this works before
        // ConnectGameWorldReferences has run.
        LatencyDisplay.Instance.UpdateServerTimeDisplay(serverUtcTime);
    }

    // Auth
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveLatencyCheckResponse() {
        // The RPC carries no arguments, so whatever LatencyDisplay shows is worked out from its
        // own state. Like the server time handler, it goes through the static Instance and not
        // through the world references.
        LatencyDisplay.Instance.UpdateLatencyDisplay();
    }

    /// <summary>
    /// Public, unlike the other Receive handlers. The Authority mode still limits remote callers to
    /// the multiplayer authority, but code in this program can also call it directly like any
    /// method.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    public void ReceiveCharacterSelectionResponse(byte[] data) {
        // Every byte[] payload in this file is MemoryPack data. The type given to Deserialize must
        // match the type the server serialized, field for field. A mismatch gives wrong values or
        // throws.
        var response = MemoryPackSerializer.Deserialize<AuthAndCharacterSelectResponse>(data);
        // CharacterSelectProcessor is reached through _gameWorld. This handler therefore also
        // needs ConnectGameWorldReferences to have run before the server's response arrives.
        _gameWorld.CharacterSelectProcessor.ProcessCharacterSelectionResponse(response);
    }
    #endregion

    #region World
    // World Synchronization
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Unreliable)]
    private void ReceiveWorldState(Dictionary worldState) {
        // This payload is a Godot Dictionary encoded by Godot's own Variant marshalling, not
        // MemoryPack bytes. It travels on the unreliable channel, so an update can be lost or
        // arrive out of order. Nothing here detects either case; each dictionary goes to the
        // processor as it arrives.
        _worldStateProcessor.ProcessWorldStateUpdates(worldState);
    }

    // Dungeons
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveDungeonActivated(byte[] data) {
        // When Deserialize throws, the exception leaves this handler before DungeonActivator is
        // called. A payload that fails to decode therefore never reaches the processor.
        var dungeonActivatedMessage = MemoryPackSerializer.Deserialize<DungeonActivatedMessage>(data);
        _gameWorld.DungeonActivator.ProcessDungeonActivation(dungeonActivatedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveDungeonHardcoreModeChanged(byte[] data) {
        var message = MemoryPackSerializer.Deserialize<DungeonHardcoreModeChangedMessage>(data);
        // Only the two fields are passed on, so the registry receives plain values rather than the
        // message object. Other fields the message may hold are dropped here.
        _gameWorld.DungeonRegistry.ProcessDungeonHardcoreModeChanged(message.DungeonId, message.IsHardcoreModeEnabled);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveDungeonRegistrationChanged(byte[] data) {
        var message = MemoryPackSerializer.Deserialize<DungeonRegistrationChangedMessage>(data);
        
        // Refresh the dungeon registry UI to reflect the new registration state
        _userInterface.Menus.DungeonRegistry.ClearAndFetchDungeonLines();
        // Rendering must come after ClearAndFetchDungeonLines. Otherwise the lines drawn would be
        // the old or the cleared set.
        _userInterface.Menus.DungeonRegistry.RenderDungeonLines();
    }

    /// <summary>
    /// Takes a string argument, not bytes. The server's call must pass a String so the arguments
    /// match this signature.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveDungeonStageEntered(string stageEntered) {
        // The stage name is passed as a raw string and shown as it is. No deserialization is
        // involved.
        _userInterface.CreateHoverIndicator(stageEntered);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveDungeonStageUpdated(byte[] data) {
        var dungeonUpdatedMessage = MemoryPackSerializer.Deserialize<DungeonStageUpdatedMessage>(data);
        // Stage updates go to DungeonStageUpdator, a different processor from the one
        // ReceiveDungeonActivated uses, so activation and stage changes are handled apart.
        _gameWorld.DungeonStageUpdator.ProcessDungeonStageUpdate(dungeonUpdatedMessage);
    }

    // Enemies
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Unreliable)]
    private void ReceiveEnemyAttack(byte[] data) {
        // Sent unreliably, unlike the enemy damage messages that follow. If this message is lost,
        // nothing in this handler retries or asks the server for it again.
        var enemyAttackMessage = MemoryPackSerializer.Deserialize<EnemyAttackMessage>(data);
        _gameWorld.EnemyAttackInitiator.ProcessEnemyAttackInitiation(enemyAttackMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveEnemyDamagedByPlayer(byte[] data) {
        var enemyDamagedMessage = MemoryPackSerializer.Deserialize<EnemyDamagedMessage>(data);
        // Damage dealt by this player feeds the speech bubble and then the combat stats, in that
        // order. The handler for damage by other players calls only the speech bubble step.
        _gameWorld.EnemySpeechBubbleRenderer.ProcessEnemyDamageSpeechBubble(enemyDamagedMessage);
        _userInterface.CombatStatsManager.ProcessEnemyDamage(enemyDamagedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveEnemyDamagedByOtherPlayer(byte[] data) {
        // Uses the same message type as ReceiveEnemyDamagedByPlayer. The two are told apart only
        // by which RPC arrives.
        var enemyDamagedMessage = MemoryPackSerializer.Deserialize<EnemyDamagedMessage>(data);
        _gameWorld.EnemySpeechBubbleRenderer.ProcessEnemyDamageSpeechBubble(enemyDamagedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveEnemyKillTrackerEntries(byte[] data) {
        // The list response and the single-entry response below use different message types and
        // different requesters. Each RPC must carry the type it decodes, or the fields come out
        // wrong.
        var enemyKillsMessage = MemoryPackSerializer.Deserialize<EnemyKillTrackerEntryListResponseMessage>(data);
        _gameWorld.EnemyKillTrackerEntriesRequester.ProcessEnemyKillTrackerEntries(enemyKillsMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveEnemyKillTrackerEntry(byte[] data) {
        var enemyKillMessage = MemoryPackSerializer.Deserialize<EnemyKillTrackerEntryResponseMessage>(data);
        // The single kill tracker entry goes to EnemyKillTrackerEntryRequester, separate from the
        // list requester above, so a list refresh and a single-entry reply do not share state
        // here.
        _gameWorld.EnemyKillTrackerEntryRequester.ProcessEnemyKillTrackerEntry(enemyKillMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveEnemyLookupEntries(byte[] data) {
        var enemyLookupListMessage = MemoryPackSerializer.Deserialize<EnemyLookupEntryListResponseMessage>(data);
        // Same split as the kill tracker: lookup lists and single lookup entries each have their
        // own message type and their own requester on GameWorld.
        _gameWorld.EnemyLookupEntriesRequester.ProcessEnemyLookupEntries(enemyLookupListMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveEnemyLookupEntry(byte[] data) {
        var enemyLookupMessage = MemoryPackSerializer.Deserialize<EnemyLookupEntryResponseMessage>(data);
        _gameWorld.EnemyLookupEntryRequester.ProcessEnemyLookupEntry(enemyLookupMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveEnemyStatLookup(byte[] data) {
        var enemyStatLookupMessage = MemoryPackSerializer.Deserialize<EnemyStatLookupResponseMessage>(data);
        // Stat lookups have a third requester of their own. None of these lookup handlers reads
        // anything cached besides _gameWorld.
        _gameWorld.EnemyStatLookupRequester.ProcessEnemyStatLookup(enemyStatLookupMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveDroppedItems(byte[] data) {
        var itemDropsMessage = MemoryPackSerializer.Deserialize<ItemDropListMessage>(data);
        // Item drops arrive as one list message. Pickup confirmations in
        // ReceiveItemPickupSucceeded later go to this same ItemDropsProcessor.
        _gameWorld.ItemDropsProcessor.ProcessItemDrops(itemDropsMessage);
    }

    // Parties
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePartyQuestInitiated(byte[] data) {
        // ReceivePlayerQuestInitiated decodes this same PartyQuestInitiatedMessage type but sends
        // it to QuestInitiationProcessor. Which processor runs is decided only by the RPC name.
        var partyQuestMessage = MemoryPackSerializer.Deserialize<PartyQuestInitiatedMessage>(data);
        _gameWorld.OpenPartyQuestRequestHandler.ProcessPartyQuestInitiation(partyQuestMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePartyQuestObjectivesChanged(byte[] data) {
        var partyQuestObjectivesMessage = MemoryPackSerializer.Deserialize<PartyQuestObjectivesChangedMessage>(data);
        // Objective changes for a party quest go to their own list processor. Personal quest
        // objective changes use PlayerActiveQuestObjectivesChangedMessage and a different
        // processor further down.
        _gameWorld.PartyQuestObjectivesListProcessor.ProcessPartyQuestObjectivesChanged(partyQuestObjectivesMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePartyQuestCompleted(byte[] data) {
        var partyQuestCompletedMessage = MemoryPackSerializer.Deserialize<PartyQuestCompletedMessage>(data);
        // Success and the two failure messages that follow each have their own message type and
        // processor. One outcome never passes through another outcome's handler.
        _gameWorld.PartyQuestCompletionProcessor.ProcessPartyQuestCompletion(partyQuestCompletedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePartyQuestCompletionFailed(byte[] data) {
        var partyQuestCompletionFailedMessage = MemoryPackSerializer.Deserialize<PartyQuestCompletionFailedMessage>(data);
        _gameWorld.PartyQuestCompletionFailureProcessor.ProcessPartyQuestCompletionFailed(partyQuestCompletionFailedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePartyQuestDisplayFailed(byte[] data) {
        var partyQuestDisplayFailedMessage = MemoryPackSerializer.Deserialize<PartyQuestDisplayFailedMessage>(data);
        // Display failures are kept apart from completion failures, with their own message type
        // and processor.
        _gameWorld.PartyQuestDisplayFailureProcessor.ProcessPartyQuestDisplayFailed(partyQuestDisplayFailedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePartyQuestOptions(byte[] data) {
        var partyQuestOptionsMessage = MemoryPackSerializer.Deserialize<PartyQuestOptionListMessage>(data);
        // The whole option list arrives as one message and is handed over at once.
        _gameWorld.PartyQuestOptionsProcessor.ProcessPartyQuestOptions(partyQuestOptionsMessage);
    }

    // PvP
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerActionFailed(byte[] data) {
        var actionFailedMessage = MemoryPackSerializer.Deserialize<PlayerActionFailedMessage>(data);
        // A failed action goes to CombatProcessor on GameWorld rather than to a field of the
        // player, even though it concerns the local player.
        _gameWorld.CombatProcessor.ProcessPlayerActionFailed(actionFailedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveOtherPlayerDied(byte[] data) {
        var otherPlayerDiedMessage = MemoryPackSerializer.Deserialize<OtherPlayerDiedMessage>(data);
        // Another player's death is handled by a GameWorld processor rather than through
        // _otherPlayers. No name lookup happens in this handler, so an unknown player name cannot
        // throw here.
        _gameWorld.OtherPlayerDamageProcessor.ProcessOtherPlayerDeath(otherPlayerDiedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveOtherPlayerEnemySpiritSummoned(byte[] data) {
        var otherPlayerSpiritSummonedMessage = MemoryPackSerializer.Deserialize<OtherPlayerEnemySpiritSummonedMessage>(data);
        // Summons by other players go to EnemySpiritSummoningProcessor. The local player's own
        // summons are sent outward through SendPlayerEnemySpiritSummoned.
        _gameWorld.EnemySpiritSummoningProcessor.ProcessOtherPlayerEnemySpiritSummoned(otherPlayerSpiritSummonedMessage);
    }

    // Houses
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveOtherPlayerFurnitureItemAdded(byte[] data) {
        var otherPlayerFurnitureItemPlacementMessage = MemoryPackSerializer.Deserialize<OtherPlayerFurniturePlacementMessage>(data);
        // Placement by another player has its own processor. The local player's placement failures
        // come through ReceivePlayerFurnitureItemPlacementFailed instead.
        _gameWorld.OtherPlayerHousingFurnitureItemPlacementProcessor.ProcessOtherPlayerFurnitureItemPlacement(otherPlayerFurnitureItemPlacementMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveOtherPlayerFurnitureItemRemoved(byte[] data) {
        // The removal message type is PlayerFurnitureItemRemovedMessage, without the OtherPlayer
        // prefix the placement message has. The server must encode exactly this type for the
        // decode to line up.
        var otherPlayerFurnitureItemRemovalMessage = MemoryPackSerializer.Deserialize<PlayerFurnitureItemRemovedMessage>(data);
        _gameWorld.OtherPlayerHousingFurnitureItemRemovalProcessor.ProcessOtherPlayerFurnitureItemRemoval(otherPlayerFurnitureItemRemovalMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerAreaEffectCooldownUpdated(byte[] data) {
        // Area-effect cooldowns go through the same SpellCooldownProcessor as spell cooldowns in
        // ReceivePlayerSpellCooldownUpdated, but with a different message type.
        var spellCooldownUpdateMessage = MemoryPackSerializer.Deserialize<PlayerAreaEffectCooldownMessage>(data);
        _gameWorld.SpellCooldownProcessor.ProcessSpellCooldownUpdate(spellCooldownUpdateMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerFurnitureItemPlacementFailed(byte[] data) {
        var failedMessage = MemoryPackSerializer.Deserialize<FurnitureItemPlacementFailedMessage>(data);
        // Failures of the local player's placement go to their own processor. Failed and
        // successful requests travel as different RPCs with different message types.
        _gameWorld.HousingFurnitureItemPlacementFailureProcessor.ProcessPlayerFurnitureItemPlacementFailure(failedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerFurnitureItemRemovalConfirmed(byte[] data) {
        var successMessage = MemoryPackSerializer.Deserialize<FurnitureItemRemovalSuccessMessage>(data);
        // Removal success has its own processor, separate from the removal processor used for
        // other players' furniture above.
        _gameWorld.HousingFurnitureItemRemovalSuccessProcessor.ProcessFurnitureItemRemovalSuccess(successMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerHouseInvite(byte[] data) {
        var houseInviteMessage = MemoryPackSerializer.Deserialize<HouseInviteDeliveryMessage>(data);
        // The delivered invite goes to InviteCharacterHouseRequestHandler. The acknowledgement
        // below reuses the same message type but a different handler.
        _gameWorld.InviteCharacterHouseRequestHandler.ProcessHouseInvite(houseInviteMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerHouseInviteAcknowledged(byte[] data) {
        // Reads the same HouseInviteDeliveryMessage type as ReceivePlayerHouseInvite. The
        // acknowledgement has to be sent with that layout.
        var houseInviteMessage = MemoryPackSerializer.Deserialize<HouseInviteDeliveryMessage>(data);
        _gameWorld.HouseInviteAcknowledgedRequestHandler.ProcessHouseInviteAcknowledged(houseInviteMessage);
    }

    // Inventory
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerInventoryCapacityCheckFailed(byte[] data) {
        var checkFailedMessage = MemoryPackSerializer.Deserialize<InventoryCapacityCheckFailedMessage>(data);
        // A failed capacity check has a processor on GameWorld. An exceeded capacity, handled
        // next, goes to a static handler instead.
        _gameWorld.InventoryCapacityCheckFailureProcessor.ProcessInventoryCapacityCheckFailed(checkFailedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerInventoryCapacityExceeded(byte[] data) {
        var inventoryCapacityExceededMessage = MemoryPackSerializer.Deserialize<InventoryCapacityExceededMessage>(data);
        // Calls a static handler, so it does not depend on ConnectGameWorldReferences having run.
        InventoryCapacityUpdateHandler.ProcessInventoryCapacityUpdate(inventoryCapacityExceededMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveItemPickupSucceeded(byte[] data) {
        var pickupSucceededMessage = MemoryPackSerializer.Deserialize<ItemPickupSucceededMessage>(data);
        // Shares ItemDropsProcessor with ReceiveDroppedItems, so drops and confirmed pickups meet
        // in one object.
        _gameWorld.ItemDropsProcessor.ProcessItemPickupSucceeded(pickupSucceededMessage);
    }

    // Player State
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerDamaged(byte[] data) {
        var playerDamagedMessage = MemoryPackSerializer.Deserialize<PlayerDamagedMessage>(data);
        // Damage, death, life, mana, their maxima and respawn all reach the player's
        // AttributesProcessor, and the method is chosen by the message type. Reliable mode resends
        // lost packets and keeps their order, so these calls arrive in the order the server sent
        // them.
        _player.AttributesProcessor.ProcessPlayerDamaged(playerDamagedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerDied(byte[] data) {
        var playerDiedMessage = MemoryPackSerializer.Deserialize<PlayerDiedMessage>(data);
        // Death goes through the same AttributesProcessor as damage. A respawn later arrives as a
        // separate reliable message in ReceivePlayerRespawned.
        _player.AttributesProcessor.ProcessPlayerDied(playerDiedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerLifeChanged(byte[] data) {
        var playerLifeChangedMessage = MemoryPackSerializer.Deserialize<PlayerLifeChangedMessage>(data);
        // The life value is taken from the decoded message, not from text. Only the replenishment
        // handlers below receive JSON.
        _player.AttributesProcessor.ProcessPlayerLifeChanged(playerLifeChangedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerManaChanged(byte[] data) {
        var manaChangedMessage = MemoryPackSerializer.Deserialize<PlayerManaChangedMessage>(data);
        _player.AttributesProcessor.ProcessPlayerManaChanged(manaChangedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerMaxLifeChanged(byte[] data) {
        var maxLifeChangedMessage = MemoryPackSerializer.Deserialize<PlayerMaxLifeChangedMessage>(data);
        // Maximum life and current life are separate messages and separate methods on
        // AttributesProcessor.
        _player.AttributesProcessor.ProcessPlayerMaxLifeChanged(maxLifeChangedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerMaxManaChanged(byte[] data) {
        var maxManaChangedMessage = MemoryPackSerializer.Deserialize<PlayerMaxManaChangedMessage>(data);
        _player.AttributesProcessor.ProcessPlayerMaxManaChanged(maxManaChangedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerLifeReplenishmentSet(string currentLifeReplenishmentJson) {
        // The argument is JSON text. It has to parse to a number for AsDouble to give the
        // replenishment value.
        var receivedLifeReplenishment = Json.ParseString(currentLifeReplenishmentJson);
        // Goes through _player.LifeAndMana.AttributesProcessor, a different path from the
        // _player.AttributesProcessor used by the life and mana handlers above. For example, the
        // text 2.5 parses to the number 2.5 and is passed on as the double 2.5.
        _player.LifeAndMana.AttributesProcessor.ProcessLifeReplenishmentChanged(receivedLifeReplenishment.AsDouble());
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerManaReplenishmentSet(string currentManaReplenishmentJson) {
        // Same format as life replenishment: a JSON number sent as text.
        var receivedManaReplenishment = Json.ParseString(currentManaReplenishmentJson);
        // Like life replenishment, this uses the LifeAndMana path, not the player's top-level
        // AttributesProcessor.
        _player.LifeAndMana.AttributesProcessor.ProcessManaReplenishmentChanged(receivedManaReplenishment.AsDouble());
    }

    // Chat
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveChatMessageResponse(byte[] data) {
        var chatMessage = MemoryPackSerializer.Deserialize<ChatResponseMessage>(data);
        // Incoming chat goes to the party chat input, which processes the decoded response.
        // Outgoing chat is sent as a plain string by SendChatMessage.
        _userInterface.PartyChat.TextInput.ProcessChatMessage(chatMessage);
    }

    // Inventory DB Entries
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerChestsRefreshed(byte[] data) {
        var playerChestsRefreshedMessage = MemoryPackSerializer.Deserialize<PlayerChestsRefreshedMessage>(data);
        // Like the other inventory DB handlers below, this one calls a static class and reads none
        // of the cached world fields.
        PlayerChestsRefreshedHandler.ProcessPlayerChestsRefreshed(playerChestsRefreshedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerConsumablesInventoryChanged(byte[] data) {
        var consumablesInventoryDbIdMessage =
            MemoryPackSerializer.Deserialize<PlayerConsumablesInventoryDbIdMessage>(data);
        // Each inventory kind has a pair of RPCs. The byte message goes to a MessageHandler class,
        // and the matching slots JSON goes to a separate UpdateHandler class.
        ConsumablesInventoryMessageHandler.ProcessConsumablesInventoryMessage(consumablesInventoryDbIdMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerConsumablesInventorySlotsChanged(string itemSlotRewardsJson) {
        // The payload is JSON text whose top-level value is a string. AsString unwraps it, and the
        // inner string is passed on for the handler to read.
        var receivedInventorySlots = Json.ParseString(itemSlotRewardsJson);
        // For example, the text "x", including its quotes, parses to the JSON string x. The
        // handler then receives x without the quotes.
        ConsumablesInventoryUpdateHandler.ProcessItemSlotRewardsUpdate(receivedInventorySlots.AsString());
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerStorageChanged(byte[] data) {
        var storageDbIdMessage = MemoryPackSerializer.Deserialize<PlayerStorageDbIdMessage>(data);
        // Storage follows the same pair pattern as consumables: MessageHandler for the byte
        // message, and StorageUpdateHandler for the slots JSON below.
        StorageMessageHandler.ProcessStorageMessage(storageDbIdMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerStorageSlotsChanged(string itemSlotRewardsJson) {
        // Same wrapping as the consumables slots: a JSON string literal, unwrapped once.
        var receivedInventorySlots = Json.ParseString(itemSlotRewardsJson);
        StorageUpdateHandler.ProcessItemSlotRewardsUpdate(receivedInventorySlots.AsString());
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerEquipmentInventoryChanged(byte[] data) {
        var equipmentInventoryDbIdMessage = MemoryPackSerializer.Deserialize<PlayerEquipmentInventoryDbIdMessage>(data);
        // Equipment inventory uses its own pair of static classes. The worn equipment of the local
        // player is updated separately through ReceivePlayerEquipmentChanged.
        EquipmentInventoryMessageHandler.ProcessEquipmentInventoryMessage(equipmentInventoryDbIdMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerEquipmentInventorySlotsChanged(string itemSlotRewardsJson) {
        // Same wrapping: a JSON string literal, unwrapped once before it reaches the handler.
        var receivedInventorySlots = Json.ParseString(itemSlotRewardsJson);
        EquipmentInventoryUpdateHandler.ProcessItemSlotRewardsUpdate(receivedInventorySlots.AsString());
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerCosmeticsInventoryChanged(byte[] data) {
        var cosmeticsInventoryDbIdMessage = MemoryPackSerializer.Deserialize<PlayerCosmeticInventoryDbIdMessage>(data);
        // The cosmetics message type is named PlayerCosmeticInventoryDbIdMessage, singular, while
        // the RPC says Cosmetics. The server must use the type as named here.
        CosmeticInventoryMessageHandler.ProcessCosmeticInventoryMessage(cosmeticsInventoryDbIdMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerCosmeticsInventorySlotsChanged(string itemSlotRewardsJson) {
        // Same wrapping: a JSON string literal, unwrapped once before it reaches the handler.
        var receivedInventorySlots = Json.ParseString(itemSlotRewardsJson);
        CosmeticInventoryUpdateHandler.ProcessItemSlotRewardsUpdate(receivedInventorySlots.AsString());
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerMiscellaneousInventoryChanged(byte[] data) {
        var miscellaneousInventoryDbIdMessage = MemoryPackSerializer.Deserialize<PlayerMiscellaneousInventoryDbIdMessage>(data);
        // The miscellaneous inventory completes the pattern: a byte message to
        // MiscellaneousInventoryMessageHandler and slots JSON to
        // MiscellaneousInventoryUpdateHandler.
        MiscellaneousInventoryMessageHandler.ProcessMiscellaneousInventoryMessage(miscellaneousInventoryDbIdMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerMiscellaneousInventorySlotsChanged(string itemSlotRewardsJson) {
        // Same wrapping: a JSON string literal, unwrapped once before it reaches the handler.
        var receivedInventorySlots = Json.ParseString(itemSlotRewardsJson);
        MiscellaneousInventoryUpdateHandler.ProcessItemSlotRewardsUpdate(receivedInventorySlots.AsString());
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerForceApplied(byte[] data) {
        var playerForceMessage = MemoryPackSerializer.Deserialize<PlayerForceMessage>(data);
        // The force is sent on the reliable channel, unlike the unreliable outgoing player state.
        // Each force message is resent if lost and arrives in order.
        _player.ForceHandler.ProcessPlayerForce(playerForceMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private async void ReceiveNewMapData(byte[] data) {
        var mapResponseMessage = MemoryPackSerializer.Deserialize<PlayerMapMessage>(data);
        // The whole map payload is one message, decoded in full before MapTransitionHandler is
        // called.
        _gameWorld.MapTransitionHandler.ProcessMapTransition(mapResponseMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerHouseFurnitureItems(byte[] data) {
        var playerHouseMessage = MemoryPackSerializer.Deserialize<PlayerHouseMessage>(data);
        // The house's furniture arrives as one message. Single placements and removals come
        // through the separate furniture RPCs above.
        _gameWorld.HousingFurnitureItemProcessor.ProcessHousingFurnitureItems(playerHouseMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveNewPlayerData(byte[] data) {
        var newPlayerMessage = MemoryPackSerializer.Deserialize<NewPlayerMessage>(data);
        // Spawning a new player is done by NewPlayerSpawnProcessor on GameWorld. The other-player
        // handlers that index _otherPlayers depend on that player already being in the dictionary
        // when they run.
        _gameWorld.NewPlayerSpawnProcessor.ProcessNewPlayerSpawn(newPlayerMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerSpellUnlocked(byte[] data) {
        var spellUnlockedMessage = MemoryPackSerializer.Deserialize<PlayerSpellUnlockedMessage>(data);
        // Spell unlocks go straight to the UI's SpellSelection rather than to a GameWorld
        // processor.
        _userInterface.SpellSelection.ProcessSpellUnlocked(spellUnlockedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerStatusAfflictionAdded(byte[] data) {
        var message = MemoryPackSerializer.Deserialize<PlayerStatusAfflictionAddedMessage>(data);
        _player.CharacterAfflictions.ProcessStatusAfflictionAdded(message);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerStatusAfflictionRemoved(byte[] data) {
        var message = MemoryPackSerializer.Deserialize<PlayerStatusAfflictionRemovedMessage>(data);
        // Adding and removing an affliction are separate message types sent to the same
        // CharacterAfflictions object.
        _player.CharacterAfflictions.ProcessStatusAfflictionRemoved(message);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerSpriteDataChanged(byte[] data) {
        var message = MemoryPackSerializer.Deserialize<PlayerSpriteDataMessage>(data);
        // The local player's sprite data goes to the player's own SpriteChangeProcessor. Other
        // players' sprite data goes to a GameWorld processor further down.
        _player.SpriteChangeProcessor.ProcessSpriteDataChange(message);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerEquipmentChanged(byte[] data) {
        var playerEquipmentMessage = MemoryPackSerializer.Deserialize<PlayerEquipmentMessage>(data);
        _player.EquipmentProcessor.ProcessPlayerEquipmentChanged(playerEquipmentMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerEquipmentSlotChanged(byte[] data) {
        var playerEquipmentSlotMessage = MemoryPackSerializer.Deserialize<PlayerEquipmentSlotMessage>(data);
        // A whole-equipment change and a single-slot change both reach the player's
        // EquipmentProcessor, through different methods and message types.
        _player.EquipmentProcessor.ProcessPlayerEquipmentSlotChanged(playerEquipmentSlotMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerCosmeticsChanged(byte[] data) {
        var playerCosmeticsMessage = MemoryPackSerializer.Deserialize<PlayerCosmeticsMessage>(data);
        // Cosmetic changes use the player's CosmeticsProcessor, kept apart from equipment.
        _player.CosmeticsProcessor.ProcessPlayerCosmeticsChanged(playerCosmeticsMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerCraftingCompleted(byte[] data) {
        var craftingCompletedMessage = MemoryPackSerializer.Deserialize<PlayerCraftingCompletedMessage>(data);
        // Reached through two levels, CraftingManager and then CraftingProcessor. Both are read
        // from the player at call time.
        _player.CraftingManager.CraftingProcessor.ProcessCraftingCompleted(craftingCompletedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerEquipmentEnhancementConfirmed(byte[] data) {
        var enhancementConfirmedMessage = MemoryPackSerializer.Deserialize<PlayerEquipmentEnhancementConfirmedMessage>(data);
        // Enhancement confirmation goes to a GameWorld processor, not to the player's
        // EquipmentProcessor.
        _gameWorld.EquipmentEnhancementProcessor.ProcessPlayerEquipmentEnhancementConfirmed(enhancementConfirmedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerCraftingRecipeAdded(byte[] data) {
        var recipeAddedMessage = MemoryPackSerializer.Deserialize<CraftingRecipeAddedMessage>(data);
        // A single added recipe goes to the crafting menu's add handler. The full recipe change
        // below goes to a static handler instead.
        _userInterface.CraftingMenu.CraftingRecipeAddHandler.ProcessRecipeAdded(recipeAddedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerCraftingRecipesChanged(byte[] data) {
        var recipeUpdatedMessage = MemoryPackSerializer.Deserialize<PlayerCraftingRecipeMessage>(data);
        CraftingRecipeMessageHandler.ProcessRecipeUpdated(recipeUpdatedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerCurrencyChanged(byte[] data) {
        var currencyMessage = MemoryPackSerializer.Deserialize<PlayerCurrencyMessage>(data);
        // Regular currency and premium currency, handled further down, both go to StatusBars
        // through separate methods.
        _userInterface.StatusBars.ProcessPlayerCurrencyMessage(currencyMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerEnemySpiritLevelChanged(byte[] data) {
        var message = MemoryPackSerializer.Deserialize<PlayerEnemySpiritChangeMessage>(data);
        // Enemy spirit level changes go to the MinionSelect UI.
        _userInterface.MinionSelect.ProcessEnemySpiritChange(message);
    }

    // Other Players
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveOtherPlayerClassChanged(byte[] data) {
        var message = MemoryPackSerializer.Deserialize<OtherPlayerClassChangeMessage>(data);
        // Class changes of other players go to a GameWorld processor. Unlike the slot handlers,
        // this handler does not look the player up in _otherPlayers.
        _gameWorld.OtherPlayerClassChangeProcessor.ProcessOtherPlayerClassChange(message);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveOtherPlayerSpriteDataChanged(byte[] data) {
        var message = MemoryPackSerializer.Deserialize<OtherPlayerSpriteDataMessage>(data);
        // Like class changes, other players' sprite data goes through GameWorld with no dictionary
        // lookup here.
        _gameWorld.OtherPlayerSpriteProcessor.ProcessSpriteDataChanged(message);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveOtherPlayerEquipmentSlotChanged(byte[] data) {
        var otherPlayerEquipmentSlotMessage = MemoryPackSerializer.Deserialize<OtherPlayerEquipmentSlotMessage>(data);
        // The indexer throws if the player name is not present. The other player has to be spawned
        // and still in _otherPlayers before this message arrives.
        _otherPlayers[otherPlayerEquipmentSlotMessage.PlayerName]
            .EquipmentProcessor.ProcessOtherPlayerEquipmentSlotChanged(otherPlayerEquipmentSlotMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveOtherPlayerCosmeticSlotChanged(byte[] data) {
        var otherPlayerCosmeticSlotMessage = MemoryPackSerializer.Deserialize<OtherPlayerCosmeticSlotMessage>(data);
        // Same rule as for equipment slots: the named player must already be in _otherPlayers, or
        // the lookup throws.
        _otherPlayers[otherPlayerCosmeticSlotMessage.PlayerName]
            .CosmeticsProcessor.ProcessOtherPlayerCosmeticSlotChanged(otherPlayerCosmeticSlotMessage);
    }
    
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveOtherPlayerDespawnNotice(string playerName) {
        // Throws if this player was never spawned or has already been removed, so a second despawn
        // notice for the same name fails.
        _otherPlayers[playerName].ProcessOtherPlayerDespawnNotice();
    }

    // Progression
    // Experience
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Unreliable)]
    private void ReceivePlayerExperienceChanged(byte[] data) {
        // Experience changes use the unreliable channel, while initialization below uses reliable.
        // Both decode PlayerExperienceMessage but go to different processors. A lost change is not
        // replayed by this code.
        var experienceMessage = MemoryPackSerializer.Deserialize<PlayerExperienceMessage>(data);
        _gameWorld.ExperienceBarSegmentHandler.ProcessExperienceChange(experienceMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerExperienceInitialized(byte[] data) {
        var playerExperienceMessage = MemoryPackSerializer.Deserialize<PlayerExperienceMessage>(data);
        // Initialization is sent reliably, so it is resent if lost and ordered with the other
        // reliable messages.
        _gameWorld.ExperienceInitializationProcessor.ProcessExperienceInitialization(playerExperienceMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerRespawned(byte[] data) {
        var playerRespawnMessage = MemoryPackSerializer.Deserialize<PlayerRespawnMessage>(data);
        // Respawn goes to the same AttributesProcessor that handled the death, so death and
        // respawn meet in one object.
        _player.AttributesProcessor.ProcessPlayerRespawned(playerRespawnMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveOtherPlayerSpellCast(byte[] data) {
        var otherPlayerSpellCastMessage = MemoryPackSerializer.Deserialize<OtherPlayerSpellCastMessage>(data);
        // Another player starting a cast goes to SpellCastInitiationProcessor. The release of that
        // cast comes separately through ReceiveOtherPlayerSpellReleased.
        _gameWorld.SpellCastInitiationProcessor.ProcessOtherPlayerSpellCast(otherPlayerSpellCastMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerSpellCooldownUpdated(byte[] data) {
        var spellCooldownUpdateMessage = MemoryPackSerializer.Deserialize<PlayerSpellCooldownMessage>(data);
        _gameWorld.SpellCooldownProcessor.ProcessSpellCooldownUpdate(spellCooldownUpdateMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerSurvivalChanceTriggered(byte[] data) {
        var survivalChanceMessage = MemoryPackSerializer.Deserialize<PlayerSurvivalChanceTriggeredMessage>(data);
        // Survival chance triggers have their own message type and a processor on GameWorld.
        _gameWorld.SurvivalChanceProcessor.ProcessSurvivalChanceTriggered(survivalChanceMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerBestiaryInitialized(byte[] data) {
        var bestiaryCountsMessage = MemoryPackSerializer.Deserialize<PlayerBestiaryCountsMessage>(data);
        // The bestiary counts arrive as one initialization message.
        _gameWorld.BestiaryCountsInitializationProcessor.ProcessBestiaryCountsInitialization(bestiaryCountsMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerBuffAdded(byte[] data) {
        var buffAddedMessage = MemoryPackSerializer.Deserialize<PlayerBuffAddedMessage>(data);
        // Buff additions go to the player's CharacterBuffs.
        _player.CharacterBuffs.ProcessBuffAdded(buffAddedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerClassChanged(byte[] data) {
        var message = MemoryPackSerializer.Deserialize<PlayerClassChangeMessage>(data);
        // The local player's class change uses ClassChangeProcessor. Other players' class changes
        // use OtherPlayerClassChangeProcessor above.
        _gameWorld.ClassChangeProcessor.ProcessClassChange(message);
    }

    // Merchants
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerMerchantItemPurchased(byte[] data) {
        var merchantResponseMessage = MemoryPackSerializer.Deserialize<PlayerMerchantResponseMessage>(data);
        // Purchase success and failure below arrive as different RPCs with different message types
        // and processors.
        _gameWorld.MerchantPurchaseProcessor.ProcessMerchantPurchase(merchantResponseMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerMerchantItemPurchaseFailed(byte[] data) {
        var merchantPurchaseFailedMessage = MemoryPackSerializer.Deserialize<MerchantPurchaseFailedMessage>(data);
        _gameWorld.MerchantPurchaseFailureProcessor.ProcessMerchantPurchaseFailed(merchantPurchaseFailedMessage);
    }

    // Parties
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerPartyInvite(byte[] data) {
        var partyInviteMessage = MemoryPackSerializer.Deserialize<PartyInviteDeliveryMessage>(data);
        // InviteCharacterPartyRequestHandler also handles ReceivePlayerPartyInviteResponse. One
        // object sees both the invite and the later response.
        _gameWorld.InviteCharacterPartyRequestHandler.ProcessPartyInvite(partyInviteMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerPartyCreated(byte[] data) {
        var partyCreationMessage = MemoryPackSerializer.Deserialize<PartyCreatedMessage>(data);
        _gameWorld.PartyCreationProcessor.ProcessPartyCreated(partyCreationMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerPartyMemberChanged(byte[] data) {
        var partyMemberMessage = MemoryPackSerializer.Deserialize<PartyMemberMessage>(data);
        // Member changes, creation and withdrawal each have their own processor on GameWorld.
        _gameWorld.PartyMemberChangeProcessor.ProcessPartyMemberChange(partyMemberMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerPartyWithdrawn(byte[] data) {
        var partyWithdrawMessage = MemoryPackSerializer.Deserialize<PartyWithdrawMessage>(data);
        _gameWorld.PartyWithdrawProcessor.ProcessPartyWithdraw(partyWithdrawMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerPremiumCurrencyChanged(byte[] data) {
        var currencyMessage = MemoryPackSerializer.Deserialize<PlayerPremiumCurrencyMessage>(data);
        // Shares StatusBars with ReceivePlayerCurrencyChanged but calls its own premium method
        // with its own message type.
        _userInterface.StatusBars.ProcessPlayerPremiumCurrencyMessage(currencyMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerActiveQuestObjectivesChanged(byte[] data) {
        var activeQuestObjectivesMessage = MemoryPackSerializer.Deserialize<PlayerActiveQuestObjectivesChangedMessage>(data);
        // Active quest objective changes of the local player go to
        // QuestObjectivesChangedProcessor.
        _gameWorld.QuestObjectivesChangedProcessor.ProcessQuestObjectivesChanged(activeQuestObjectivesMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerQuestForfeited(byte[] data) {
        var questForfeitedMessage = MemoryPackSerializer.Deserialize<PlayerQuestMessage>(data);
        // Forfeiture decodes PlayerQuestMessage, while completion decodes QuestCompletedMessage.
        // The server has to send each RPC with its own type.
        _gameWorld.QuestForfeitureProcessor.ProcessPlayerQuestForfeited(questForfeitedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerQuestInitiated(byte[] data) {
        var questInitiatedMessage = MemoryPackSerializer.Deserialize<PartyQuestInitiatedMessage>(data);
        // Decodes PartyQuestInitiatedMessage, the same type as ReceivePartyQuestInitiated. Both
        // RPCs must therefore be sent with that layout.
        _gameWorld.QuestInitiationProcessor.ProcessPlayerQuestInitiated(questInitiatedMessage);
    }

    // DB Entry
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerQuestCompleted(byte[] data) {
        var questCompletedMessage = MemoryPackSerializer.Deserialize<QuestCompletedMessage>(data);
        _gameWorld.QuestCompletionProcessor.ProcessPlayerQuestCompleted(questCompletedMessage);
    }

    // DB Entries
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerQuestsChanged(byte[] data) {
        var questsMessage = MemoryPackSerializer.Deserialize<PlayerQuestListMessage>(data);
        // The whole quest list is one message handed to PlayerQuestListProcessor.
        _gameWorld.PlayerQuestListProcessor.ProcessPlayerQuestList(questsMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerSpellLevelChanged(byte[] data) {
        var spellLevelMessage = MemoryPackSerializer.Deserialize<PlayerSpellLevelMessage>(data);
        // A single spell level goes to the UI's SpellCooldowns. The full list below goes to the
        // static SpellLevelsMessageHandler instead.
        _userInterface.SpellCooldowns.ProcessSpellLevelMessage(spellLevelMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerSpellLevelsChanged(byte[] data) {
        var spellDbIdMessage = MemoryPackSerializer.Deserialize<PlayerSpellLevelDbIdMessage>(data);
        SpellLevelsMessageHandler.ProcessSpellLevelList(spellDbIdMessage);
    }
        
    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerPartyInviteResponse(byte[] data) {
        var partyInviteResponseMessage = MemoryPackSerializer.Deserialize<PartyInviteResponseMessage>(data);
        // Shares InviteCharacterPartyRequestHandler with ReceivePlayerPartyInvite, calling its
        // response method.
        _gameWorld.InviteCharacterPartyRequestHandler.ProcessPartyInviteResponse(partyInviteResponseMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveOtherPlayerProfile(byte[] data) {
        var responseMessage = MemoryPackSerializer.Deserialize<PlayerProfileResponseMessage>(data);
        // Receiving a profile switches the screen straight away; there is no separate step between
        // decoding and display.
        _gameWorld.ProfileScreenSwitcher.SwitchToProfileScreen(responseMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveOtherPlayerSpellReleased(byte[] data) {
        var otherPlayerSpellReleaseMessage = MemoryPackSerializer.Deserialize<OtherPlayerSpellReleaseMessage>(data);
        // Release of another player's spell goes to SpellCastReleaseProcessor.
        _gameWorld.SpellCastReleaseProcessor.ProcessOtherPlayerSpellRelease(otherPlayerSpellReleaseMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerSpellReleaseForced(byte[] data) {
        var forcedSpellReleaseMessage = MemoryPackSerializer.Deserialize<ForcedSpellReleaseMessage>(data);
        // A forced release of the local player's spell has its own processor, separate from
        // releases by other players.
        _gameWorld.ForcedSpellReleaseProcessor.ProcessForcedSpellRelease(forcedSpellReleaseMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerPortalEntryFailed(byte[] data) {
        var portalEntryFailedMessage = MemoryPackSerializer.Deserialize<PortalEntryFailedResponseMessage>(data);
        // Portal entry failures go to PortalAccessFailureProcessor. The outgoing request is
        // SendPortalEntryRequest.
        _gameWorld.PortalAccessFailureProcessor.ProcessPortalEntryFailed(portalEntryFailedMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerPotionEffectApplied(byte[] data) {
        var potionEffectApplicationMessage = MemoryPackSerializer.Deserialize<PlayerPotionEffectApplicationMessage>(data);
        // Potion effects go to PotionEffectProcessor on GameWorld.
        _gameWorld.PotionEffectProcessor.ProcessPotionEffectApplied(potionEffectApplicationMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceivePlayerStatsChanged(byte[] data) {
        var statChangeMessage = MemoryPackSerializer.Deserialize<PlayerStatChangeMessage>(data);
        // Stat changes go to MousePanel.productList, reached through the UI at call time.
        _userInterface.MousePanel.productList.ProcessPlayerStatChange(statChangeMessage);
    }

    [Rpc(MultiplayerApi.RpcMode.Authority, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void ReceiveSessionTimeoutWarning(byte[] data) {
        var warningMessage = MemoryPackSerializer.Deserialize<SessionTimeoutWarningMessage>(data);
        // A static gateway call that does not use the world references.
        Gateway.ManageSession.ShowTimeoutWarning(warningMessage);
    }
    #endregion
    #region Client to Server
    // Shared
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendServerTimeRequest() { }

    /// <summary>
    /// Sends raw text, not bytes. AnyPeer lets this client, which is not the authority, invoke the
    /// method on the server. The Receive handlers above use Authority and would refuse such a call
    /// from a peer that is not the authority.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendChatMessage(string chatMessageInputString) { }

    // Auth
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendLatencyCheckRequest() { }

    // Dungeons, Enemies, PvP
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendDungeonHardcoreModeRequest(byte[] data) { }

    // Houses, Player State (combat/movement)
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Unreliable)]
    private void SendPlayerState(byte[] data) { }

    // Houses
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendFurnitureItemPlacementInitiated(byte[] data) { }

    /// <summary>
    /// Byte payloads in these Send declarations are passed through as given. Whatever encoding the
    /// caller uses must be the one the receiving side decodes.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendFurnitureItemRemovalInitiated(byte[] data) { }

    // Inventory
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendItemPickupRequest(byte[] data) { }

    // Parties
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPartyQuestsRequested() { }

    /// <summary>
    /// Party quest initiation and completion requests each carry a byte payload, while
    /// SendPartyQuestsRequested above takes no arguments.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPartyQuestInitiationRequest(byte[] data) { }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPartyQuestCompletionRequest(byte[] data) { }

    /// <summary>
    /// House invites can be sent by id or by name. These are two separate RPCs, both carrying
    /// bytes.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerHouseInviteByIdInitiated(byte[] data) { }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerHouseInviteByNameInitiated(byte[] data) { }

    /// <summary>
    /// Answers to a house invite use their own RPC, separate from the two ways of sending one.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerHouseInviteResponseInitiated(byte[] data) { }

    // Merchants
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerMerchantPurchaseRequest(byte[] data) { }

    // Parties
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerPartyCreationInitiated(byte[] data) { }

    /// <summary>
    /// Party creation, invite, invite response and withdrawal are each a separate reliable RPC with
    /// a byte payload.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerPartyInviteInitiated(byte[] data) { }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerPartyInviteResponseInitiated(byte[] data) { }

    /// <summary>
    /// Withdrawal is reliable like the other party requests, so it is resent if lost.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerPartyWithdrawalInitiated(byte[] data) { }

    // PvP
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerProfileRequest(byte[] data) { }

    /// <summary>
    /// Takes no arguments, so the request holds nothing beyond its arrival from this peer.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerRespawnRequest() { }

    // Inventory,Stat and Level
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerEquipmentEquipped(byte[] data) { }

    /// <summary>
    /// Equipping and unequipping equipment and cosmetics are four separate RPCs, each with a byte
    /// payload.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerCosmeticEquipped(byte[] data) { }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerEquipmentUnequipped(byte[] data) { }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerChestOpenRequest(byte[] data) { }

    /// <summary>
    /// Teleport requests travel reliably, unlike the continuous player state sent on the unreliable
    /// channel.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerTeleportRequested(byte[] data) { }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerInventoryItemsSwapped(byte[] data) { }

    /// <summary>
    /// Sorting and swapping inventory items are separate RPCs.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerInventorySortRequested(byte[] data) { }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerCosmeticUnequipped(byte[] data) { }

    /// <summary>
    /// Spell level increments and enemy spirit summons are each their own reliable RPC.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerSpellLevelIncremented(byte[] data) { }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerEnemySpiritSummoned(byte[] data) { }

    // Quests
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerQuestForfeitureRequest(byte[] data) { }

    /// <summary>
    /// Quest initiation and forfeiture requests are separate RPCs with byte payloads.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerQuestInitiationRequest(byte[] data) { }

    // Spells
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerSpellReleased(byte[] data) { }

    /// <summary>
    /// The spell unlock request is reliable; the unlock itself comes back through
    /// ReceivePlayerSpellUnlocked.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerSpellUnlockRequest(byte[] data) { }

    // Storages
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerStorageItemAdded(byte[] data) { }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerStorageItemRemoved(byte[] data) { }

    /// <summary>
    /// Storage add, remove and swap are three RPCs, each carrying bytes.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerStorageItemsSwapped(byte[] data) { }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerItemDestroyed(byte[] data) { }

    /// <summary>
    /// Destroying a unique item has its own RPC, separate from SendPlayerItemDestroyed.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerUniqueItemDestroyed(byte[] data) { }

    // Transitions
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPortalEntryRequest(byte[] data) { }

    /// <summary>
    /// Spell casts are sent reliably, unlike SendPlayerState, so a cast is resent if lost and kept
    /// in order.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerSpellCast(byte[] data) { }

    /// <summary>
    /// Basic attacks are reliable as well, kept in order with the other reliable sends from this
    /// peer.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, CallLocal = false, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable)]
    private void SendPlayerBasicAttackInitiated(byte[] data) { }
    #endregion
}

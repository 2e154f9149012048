using System.Collections.Generic;
using System.Linq;
using Godot;
using MemoryPack;

public partial class RpcHandler : Node
{
    private AreaEffects _areaEffects;
    private EnemyAttacks _enemyAttacks;
    private EnemySpirits _enemySpirits;
    private GameWorld _gameWorld;
    private ItemDrops _itemDrops;
    private OtherPlayers _otherPlayers;
    private Player _player;
    private SoundEffectPlayer _soundEffectPlayer;
    private UserInterface _userInterface;
    private WorldStateProcessor _worldStateProcessor;

    /// <summary>
    /// Used by the server to forward the character selection response received from the client and containing the player's selected character name.
    /// </summary>
    /// <param name="playerId">The player ID received from the client.</param>
    /// <param name="characterName">The player's selected character name.</param>
    /// <param name="characterClass">The player's selected character class.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 0)]
    private void ReceiveCharacterSelectionResponse(long playerId, string characterName, CharacterClass characterClass)
    {
        // Every forwarding handler uses null-conditional calls, so a message that arrives before
        // its target node exists is dropped rather than throwing.
        Nodes.SceneController?.ProcessCharacterSelectionResponse(playerId, characterName, characterClass);
    }

    /// <summary>
    /// Sent by the client is response to the server check if the latency check RPC.
    /// </summary>
    /// <param name="clientTime">The time in seconds the client received the corresponding latency check RPC.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Unreliable, TransferChannel = 0)]
    private void ReceiveLatencyCheckResponse(long clientTime)
    {
        // Latency and time messages are unreliable. A lost one is simply not processed.
        Nodes.GameServer?.ProcessLatencyCheckResponse(clientTime);
    }

    /// <summary>
    /// Sent by the client to the server to report server's current time.
    /// </summary>
    /// <param name="serverTime">The server time for the respective client.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Unreliable, TransferChannel = 0)]
    private void ReceiveServerTimeResponse(long serverTime)
    {
        Nodes.GameServer?.ProcessServerTimeResponse(serverTime);
    }

    /// <summary>
    /// Received from the server with the current online player states.
    /// </summary>
    /// <param name="serializedPlayerStates">The dictionary with the online player states received from the server and serialized using MemoryPack.</param>
    /// <param name="serializedEnemyList">The dictionary with all local enemy states received from the server and serialized using MemoryPack.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.UnreliableOrdered, TransferChannel = 2)]
    private void ReceiveWorldState(long time, MapIdentifier mapIdentifier, byte[] serializedPlayerStates, byte[] serializedEnemyList)
    {
        // Both payloads fall back to empty dictionaries when deserialization yields null, so the
        // world state processor always receives non-null collections. Player states are keyed by
        // player ID (long) and enemy states by the enemy's unique identifier (ulong). The key
        // types must match what the server serialized, or MemoryPack will not read the payload
        // back as the same shape.
        _worldStateProcessor?.UpdateWorldState(
            time,
            mapIdentifier,
            MemoryPackSerializer.Deserialize<Dictionary<long, PlayerProperties>>(serializedPlayerStates) ?? [],
            MemoryPackSerializer.Deserialize<Dictionary<ulong, EnemyProperties>>(serializedEnemyList) ?? []
        );
    }

    /// <summary>
    /// Spirit changes use channel 3, as do the other messages about the local player's own state.
    /// World-entity events use channel 2.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceiveActiveEnemySpiritChange(EnemyIdentifier enemyIdentifier, int movementSpeed)
    {
        _enemySpirits?.SetPlayerSpirit(enemyIdentifier, movementSpeed);
    }

    /// <summary>
    /// Received from the server when a new area effect is added to the game world that warrants it to be rendered on the client side.
    /// </summary>
    /// <param name="serializedAreaEffectProperties">The area effect properties serialized as a byte array using MemoryPack.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)]
    private void ReceiveAreaEffectAdded(byte[] serializedAreaEffectProperties)
    {
        // A null deserialization result is handed to the area effect processor unchanged.
        _areaEffects?.ProcessAreaEffectAdded(MemoryPackSerializer.Deserialize<AreaEffectProperties>(serializedAreaEffectProperties));
    }

    /// <summary>
    /// Received from the server when an area effect is removed from the game world that warranted it to be rendered on the client side.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)]
    private void ReceiveAreaEffectRemoved(ulong uniqueIdentifier)
    {
        // Area effects are matched by the same unique identifier the server sent when the effect
        // was added.
        _areaEffects?.ProcessAreaEffectRemoved(uniqueIdentifier);
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)]
    private void ReceiveDungeonActivated(MapIdentifier entranceMapIdentifier, byte[] serializedDungeonStatAdjustment)
    {
        // The adjustment is deserialized once and the same instance is passed to both the game
        // world and the UI.
        var statAdjustment = MemoryPackSerializer.Deserialize<DungeonStatAdjustment>(serializedDungeonStatAdjustment);
        _gameWorld?.ProcessDungeonActivated(entranceMapIdentifier, statAdjustment);
        _userInterface?.ProcessDungeonActivated(statAdjustment);
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)]
    private void ReceiveDungeonHardcoreModeChanged(bool hardcoreEnabled, bool hardcoreUnlocked, byte[] serializedDungeonStatAdjustment)
    {
        // Deserialization can yield null here, and that result is passed on as is.
        var statAdjustment = MemoryPackSerializer.Deserialize<DungeonStatAdjustment>(serializedDungeonStatAdjustment);
        // This call goes through the GameWorld type, not the _gameWorld field. It therefore runs
        // even when the field is unset.
        GameWorld.UpdateStatAdjustments(statAdjustment);
        _userInterface?.ProcessDungeonHardcoreModeChanged(hardcoreEnabled, hardcoreUnlocked, statAdjustment);
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)]
    private void ReceiveDungeonRegistrationChanged(int readyPlayerCount, int totalPlayerCount, bool hardcoreEnabled, bool hardcoreUnlocked)
    {
        _userInterface?.ProcessDungeonRegistrationChanged(readyPlayerCount, totalPlayerCount, hardcoreEnabled, hardcoreUnlocked);
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)]
    private void ReceiveDungeonStageEntered(int stageIndex, byte[] serializedDungeonStage)
    {
        // The stage is shown only when the payload deserializes to a DungeonStage. A null result
        // is dropped silently.
        if (MemoryPackSerializer.Deserialize<DungeonStage>(serializedDungeonStage) is DungeonStage dungeonStage)
            _userInterface?.ProcessDungeonStageEntry(stageIndex, dungeonStage);
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)]
    private void ReceiveDungeonStageUpdated(byte[] serializedDungeonStage)
    {
        // The method exits early on a null stage, so neither the UI update nor the completion
        // check below runs on a bad payload.
        if (MemoryPackSerializer.Deserialize<DungeonStage>(serializedDungeonStage) is not DungeonStage dungeonStage)
            return;

        // The UI is updated before the completion check, so the final stage data is displayed
        // before the game world reacts to the completion.
        _userInterface?.ProcessDungeonStageData(dungeonStage);

        // Only a completed stage notifies the game world, and it is addressed by the stage's own
        // map identifier.
        if (dungeonStage.IsCompleted)
            _gameWorld?.ProcessDungeonStageCompleted(dungeonStage.MapIdentifier);
    }

    /// <summary>
    /// Received from the server when any player (including own) attempts an attack to nearby enemies.
    /// </summary>
    /// <param name="enemyAttack">The enemy that the player is attempting to attack.</param>
    /// <param name="attackPosition">The position to trigger the attack from (ie. the player's position).</param>
    /// <param name="attackDirection">The direction to initiate the attack towards.</param>
    /// <param name="enemyUniqueIdentifier">The enemy to attack, for "targeted" attacks (optional).</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)]
    private void ReceiveEnemyAttack(EnemyAttack enemyAttack, Vector2 attackPosition, Vector2 attackDirection, byte[] enemyUniqueIdentifier)
    {
        // The target identifier arrives as a MemoryPack-serialized nullable ulong, not as a plain
        // parameter. This lets the server express "no target" for untargeted attacks, which then
        // reach the attack processor as null.
        _enemyAttacks?.ProcessEnemyAttack(enemyAttack, attackPosition, attackDirection, MemoryPackSerializer.Deserialize<ulong?>(enemyUniqueIdentifier));
    }

    /// <summary>
    /// Transmits the result of the client's attack on an enemy to all peers.
    /// </summary>
    /// <param name="enemyUniqueIdentifier">The unique enemy identifier.</param>
    /// <param name="serializedDamage">The damage value and whether it was critical.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)]
    private void ReceiveEnemyDamagedByPlayer(ulong enemyUniqueIdentifier, byte[] serializedDamage)
    {
        // The damage payload is an array of (amount, isCritical) tuples, so one RPC can carry
        // several hits on the same enemy, for example [(120, false), (340, true)]. Nothing is
        // displayed when deserialization yields null.
        if(MemoryPackSerializer.Deserialize<(int, bool)[]>(serializedDamage) is (int, bool)[] damages)
            _gameWorld?.DisplayPlayerDamageOnEnemy(enemyUniqueIdentifier, damages);
    }

    /// <summary>
    /// This mirrors the handler for the player's own hits and feeds the same display path. It is
    /// sent unreliably, so a lost packet only drops a damage popup for another player's attack and
    /// leaves no state out of step.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Unreliable, TransferChannel = 2)]
    private void ReceiveEnemyDamagedByOtherPlayer(ulong enemyUniqueIdentifier,  byte[] serializedDamage)
    {
        if(MemoryPackSerializer.Deserialize<(int, bool)[]>(serializedDamage) is (int, bool)[] damages)
            _gameWorld?.DisplayPlayerDamageOnEnemy(enemyUniqueIdentifier, damages);
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceiveEnemyKillTrackerEntries(byte[] serializedEnemyKillTracker)
    {
        // The full kill tracker arrives as a dictionary of enemy to kill count, and an unreadable
        // payload initializes it as empty. Single-entry changes arrive through
        // ReceiveEnemyKillTrackerEntry.
        Events.InvokeEnemyKillTrackerInitialized(
            MemoryPackSerializer.Deserialize<Dictionary<EnemyIdentifier, int>>(serializedEnemyKillTracker) ?? []
        );
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceiveEnemyKillTrackerEntry(EnemyIdentifier enemyIdentifier, int count)
    {
        Events.InvokeEnemyKillTrackerEntryUpdated(enemyIdentifier, count);
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceiveEnemyLookupEntries(byte[] serializedEnemyLookupEntries)
    {
        // This replaces the whole lookup table, falling back to empty. ReceiveEnemyLookupEntry
        // then updates one entry at a time.
        EnemyLookup.InitializeEntries(
            MemoryPackSerializer.Deserialize<Dictionary<EnemyIdentifier, EnemyLookupEntry>>(serializedEnemyLookupEntries) ?? []
        );
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceiveEnemyLookupEntry(EnemyIdentifier enemyIdentifier, byte[] serializedEnemyLookupEntry)
    {
        // A null entry is passed through unchanged when the payload cannot be read.
        EnemyLookup.SetEntry(enemyIdentifier, MemoryPackSerializer.Deserialize<EnemyLookupEntry>(serializedEnemyLookupEntry));
    }

    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceiveEnemyStatLookup(byte[] serializedEnemyStatLookup)
    {
        // Stat lookups are held separately from the entry table and are set as a whole. An
        // unreadable payload falls back to an empty dictionary.
        EnemyLookup.SetStatLookup(
            MemoryPackSerializer.Deserialize<Dictionary<EnemyIdentifier, EnemyStatLookupEntry>>(serializedEnemyStatLookup) ?? []
        );
    }

    /// <summary>
    /// Received from the server about currently dropped items within the local map.
    /// </summary>
    /// <param name="serializedDroppedItems">The list of dropped items in the local map serialized as a byte array using MemoryPack.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)]
    private void ReceiveDroppedItems(byte[] serializedDroppedItems)
    {
        // This carries the full list of drops in the local map, not a delta. An unreadable payload
        // is handled as a map with no drops.
        _itemDrops?.ProcessDroppedItems(MemoryPackSerializer.Deserialize<List<ItemDropData>>(serializedDroppedItems) ?? []);
    }

    /// <summary>
    /// Received from the server when the local player's party quest has been initiated.
    /// </summary>
    /// <param name="uniqueIdentifier">The server-allocated unique ticket identifier for the change.</param>
    /// <param name="serializedPartyQuest">The initiated party quest.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePartyQuestInitiated(uint uniqueIdentifier, byte[] serializedPartyQuest)
    {
        var partyQuest = MemoryPackSerializer.Deserialize<PartyQuest>(serializedPartyQuest);
        // A party quest is started only when the payload deserializes. The unique identifier is
        // the server-allocated ticket for this change.
        if (partyQuest != null)
            _player?.PartyQuestHandler.InitiatePartyQuest(uniqueIdentifier, partyQuest);
    }

    /// <summary>
    /// Received from the server when there is a change on the local player's current party quest objectives.
    /// </summary>
    /// <param name="serializedPartyQuestObjectives">The updated party quest objectives.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePartyQuestObjectivesChanged(byte[] serializedPartyQuestObjectives)
    {
        var objectives = MemoryPackSerializer.Deserialize<List<QuestObjective>>(serializedPartyQuestObjectives);
        // A null objectives list is ignored rather than replaced with an empty one, so existing
        // objectives are not cleared by a bad payload.
        if (objectives != null)
            _player?.PartyQuestHandler.UpdatePartyQuestObjectives(objectives);
    }

    /// <summary>
    /// Received from the server when the local player's current party quest has been completed.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePartyQuestCompleted()
    {
        _player?.PartyQuestHandler.ProcessPartyQuestCompleted();
    }

    /// <summary>
    /// Received from the server when the client failed to capture the completion of the quest.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePartyQuestCompletionFailed()
    {
        _userInterface?.ProcessPartyQuestCompletionFailed();
    }

    /// <summary>
    /// Received from the server when the client failed to display party quest options after an NPC interaction.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePartyQuestDisplayFailed()
    {
        _userInterface?.ProcessPartyQuestDisplayFailed();
    }

    /// <summary>
    /// Received from the server with available party quest options for the player to select.
    /// </summary>
    /// <param name="npcIdentifier">The NPC identifier whose interaction has triggered this display.</param>
    /// <param name="serializedPartyQuestOptions">Party quest options available at NPC interaction.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePartyQuestOptions(NpcIdentifier npcIdentifier, byte[] serializedPartyQuestOptions)
    {
        // The options are keyed by a uint identifier. An unreadable payload opens the options
        // display with an empty dictionary rather than skipping it.
        _userInterface?.DisplayPartyQuestOptions(npcIdentifier,
            MemoryPackSerializer.Deserialize<Dictionary<uint, PartyQuest>>(serializedPartyQuestOptions)
            ?? []
        );
    }

    /// <summary>
    /// Received from the server when a player-initiated action has failed.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerActionFailed(PlayerAction action, PlayerActionFailureReason reason)
    {
        // One failure is dispatched to three receivers. The player's action handler and the scene
        // controller receive the action, while the UI receives only the reason. Each receiver is
        // skipped independently when it is absent.
        _player?.ActionHandler?.ProcessActionFailed(action);
        _userInterface?.ProcessActionFailed(reason);
        Nodes.SceneController?.ProcessActionFailed(action);
    }

    /// <summary>
    /// Received from the server when a different player has died.
    /// </summary>
    /// <param name="otherPlayerId">The other player's ID.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)]
    private void ReceiveOtherPlayerDied(long otherPlayerId)
    {
        // Nothing happens when the other player is not currently known locally.
        _otherPlayers?.GetPlayer(otherPlayerId)?.ProcessDeath();
    }

    /// <summary>
    /// Received from the server when another player summon's a new enemy spirit.
    /// </summary>
    /// <param name="otherPlayerId">The other player's ID.</param>
    /// <param name="enemyIdentifier">The enemy spirit's identifier.</param>
    /// <param name="movementSpeed">The speed at which the enemy spirit moves.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)]
    private void ReceiveOtherPlayerEnemySpiritSummoned(long otherPlayerId, EnemyIdentifier enemyIdentifier, int movementSpeed)
    {
        // Nothing happens when the other player is not currently known locally.
        _otherPlayers?.GetPlayer(otherPlayerId)?.UpdateSummonedSpirit(enemyIdentifier, movementSpeed);
    }

    /// <summary>
    /// Received from the server when another player has successfully placed a furniture item in their house.
    /// </summary>
    /// <param name="uniqueIdentifier">The furniture ticket's unique identifier.</param>
    /// <param name="serializedFurnitureItem">The furniture item data.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceiveOtherPlayerFurnitureItemAdded(string uniqueIdentifier, byte[] serializedFurnitureItem)
    {
        // Furniture is tracked by a string ticket identifier. The same ticket is used later to
        // remove the item.
        _gameWorld?.ProcessOtherPlayerFurnitureItemAdded(uniqueIdentifier,
            MemoryPackSerializer.Deserialize<FurnitureItem>(serializedFurnitureItem));
    }

    /// <summary>
    /// Received from the server when another player has successfully picked up a furniture item in their house.
    /// </summary>
    /// <param name="uniqueIdentifier">The furniture ticket's unique identifier.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceiveOtherPlayerFurnitureItemRemoved(string uniqueIdentifier)
    {
        _gameWorld?.ProcessOtherPlayerFurnitureItemRemoved(uniqueIdentifier);
    }

    /// <summary>
    /// Received from the server when an area effect's cooldown changes.
    /// </summary>
    /// <param name="identifier">The area effect resource's identifier.</param>
    /// <param name="cooldown">The remaining cooldown.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerAreaEffectCooldownUpdated(AreaEffectIdentifier identifier, double cooldown)
    {
        // The cooldown is a remaining duration, and it is set rather than added to.
        _player?.ConsumableHandler.SetAreaEffectCooldown(identifier, cooldown);
    }

    /// <summary>
    /// Received from the server when a furniture item's placement within the player's house has failed.
    /// </summary>
    /// <param name="uniqueIdentifier">The furniture ticket's unique identifier.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerFurnitureItemPlacementFailed(string uniqueIdentifier)
    {
        // The ticket identifier ties this failure back to the placement the player attempted.
        _gameWorld?.ProcessPlayerFurnitureItemPlacementFailed(uniqueIdentifier);
    }

    /// <summary>
    /// Received from the server when the player furnishing a house has requested the removal of a furniture item.
    /// </summary>
    /// <param name="uniqueIdentifier">The furniture ticket's unique identifier.</param>
    /// <param name="success">Whether the removal item was successful or not.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerFurnitureItemRemovalConfirmed(string uniqueIdentifier, bool success)
    {
        // A single RPC reports both outcomes of a removal, with success telling them apart.
        _gameWorld?.ProcessPlayerFurnitureItemRemovalConfirmed(uniqueIdentifier, success);
    }

    /// <summary>
    /// Received from the server whenever another player has attempted to invite the player to their house.
    /// </summary>
    /// <param name="inviterPlayerName">The other player's inviter name.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerHouseInvite(string inviterPlayerName)
    {
        _userInterface?.DisplayPlayerHouseInvite(inviterPlayerName);
    }

    /// <summary>
    /// Received from the server when the player has responded to a house invite.
    /// </summary>
    /// <param name="characterName">The invitee's player character's name.</param>
    /// <param name="response">The invitee's response to the invite.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerHouseInviteAcknowledged(string characterName, HouseInviteResponse response)
    {
        _userInterface?.DisplayPlayerHouseInviteResponse(characterName, response);
    }

    /// <summary>
    /// Received from the server when the player capacity check has failed.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerInventoryCapacityCheckFailed()
    {
        _userInterface?.DisplayInventoryCapacityCheckFailed();
    }

    /// <summary>
    /// Received from the server when the player's received item exceeds the reserved capacity of the inventory.
    /// </summary>
    /// <param name="category">The category which has exceeded its reserved capacity.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerInventoryCapacityExceeded(InventoryCategory category)
    {
        _userInterface?.DisplayInventoryCapacityExceeded(category);
    }

    /// <summary>
    /// Sent by the server if the pick up was successful.
    /// </summary>
    /// <param name="uniqueDropIdentifier">The unique ticket identifier - which corresponds to the same ticket ID from the original RPC call.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 4)]
    private void ReceiveItemPickupSucceeded(ulong uniqueDropIdentifier)
    {
        // The identifier matches the ticket the client sent with its pickup request.
        _itemDrops?.ProcessPickupConfirmation(uniqueDropIdentifier);
    }

    /// <summary>
    /// Received from the server when the player receives a damage.
    /// </summary>
    /// <param name="damage">The player's received damage.</param>
    /// <param name="damagePositionX">The damage's X position.</param>
    /// <param name="damagePositionY">The damage's Y position.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerDamaged(int damage, float damagePositionX, float damagePositionY)
    {
        // The position arrives as two floats and is rebuilt into a Vector2 here.
        _player?.ProcessDamage(damage, new Vector2(damagePositionX, damagePositionY));
    }

    /// <summary>
    /// Received from the server when the local player dies.
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerDied()
    {
        _player?.ProcessDeath();
    }

    /// <summary>
    /// Received from the server each time the player's life changes.
    /// </summary>
    /// <param name="life">The player's life.</param>
    /// <param name="projectedLifeReplenishment">The projected life change: positive values are replenishments; negative values are damages.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerLifeChanged(int life, int projectedLifeReplenishment)
    {
        // The current life and the projected value are raised as two separate events, in this
        // order. Listeners that draw both bars see the current value first.
        Events.InvokePlayerLifeChanged(life, projectedLifeReplenishment);
        // The projected value is the current life plus the signed projection. For example, 80 life
        // with +20 pending gives 100, and 80 with -30 gives 50. A listener may therefore receive a
        // value above the max or below zero.
        Events.InvokePlayerProjectedLifeValueChanged(life + projectedLifeReplenishment);
    }

    /// <summary>
    /// Received from the server each time the player's mana changes.
    /// </summary>
    /// <param name="mana">The player's mana.</param>
    /// <param name="projectedManaReplenishment">The projected mana change: positive values are replenishments; negative values are usages.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerManaChanged(int mana, int projectedManaReplenishment)
    {
        // Unlike the life handler, this one stores mana directly on the player's stat handler. It
        // needs a player instance, so the update is ignored entirely when no player exists, and
        // the projected-mana event is not raised either.
        if (_player is null)
            return;

        _player.StatHandler.Mana = mana;
        // The projection is the stored mana plus the signed replenishment. For example, 50 mana
        // with -15 pending gives 35.
        Events.InvokePlayerProjectedManaValueChanged(mana + projectedManaReplenishment);
    }

    /// <summary>
    /// Received from the server when the max life changes.
    /// </summary>
    /// <param name="maxLife">The player's max life.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerMaxLifeChanged(int maxLife) => Events.InvokePlayerMaxLifeChanged(maxLife);

    /// <summary>
    /// Received from the server when the max mana changes.
    /// </summary>
    /// <param name="maxMana">The player's max mana.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerMaxManaChanged(int maxMana) => Events.InvokePlayerMaxManaChanged(maxMana);

    /// <summary>
    /// Received from the server when the player's life replenishment has been set.
    /// </summary>
    /// <param name="amount">The player's life replenishment amount.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerLifeReplenishmentSet(int amount)
    {
        _userInterface?.DisplayProjectedLifeReplenishment(amount);
    }

    /// <summary>
    /// Received from the server when the player's mana replenishment has been set.
    /// </summary>
    /// <param name="amount">The player's mana replenishment amount.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerManaReplenishmentSet(int amount)
    {
        _userInterface?.DisplayProjectedManaReplenishment(amount);
    }
    
    /// <summary>
    /// Received from the server upon sending a chat message (or forwarding one for a chat message from another player).
    /// </summary>
    /// <param name="channel">The channel the message was received from.</param>
    /// <param name="authorName">The character name of the author of the chat message (if not "Server").</param>
    /// <param name="message">The chat message itself.</param>
    /// <param name="authorPlayerId">The player ID of the author of the chat message (if 0, it is a client message).</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 1)]
    private void ReceiveChatMessageResponse(ChatChannel channel, string authorName, string message, long authorPlayerId)
    {
        // Chat is the only message on channel 1, so chat ordering does not wait on gameplay
        // traffic.
        Nodes.GameServer?.ProcessChatMessageReceived(channel, authorName, message, authorPlayerId);
    }

    /// <summary>
    /// Received from the server when the player's chests has been refreshed (opened).
    /// </summary>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 2)]
    private void ReceivePlayerChestsRefreshed()
    {
        // This refreshes every chest in the current map container and carries no chest data.
        _gameWorld?.MapContainer.RefreshChests();
    }

    /// <summary>
    /// Updates the local consumables inventory with the serialized data received from the server.
    /// </summary>
    /// <param name="serializedConsumablesInventory">The consumables inventory data serialized using MemoryPack.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerConsumablesInventoryChanged(byte[] serializedConsumablesInventory)
    {
        // The full-inventory handlers replace a whole category, and an unreadable payload empties
        // it locally. The matching slot handlers apply only the listed modified slots.
        _player?.InventoryHandler.SetConsumables(MemoryPackSerializer.Deserialize<List<ConsumableItem>>(serializedConsumablesInventory) ?? []);
    }

    /// <summary>
    /// Updates a specific slots in the consumables inventory with the serialized data received from the server.
    /// </summary>
    /// <param name="serializedModifiedSlots">The list of modified slots serialized using MemoryPack.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerConsumablesInventorySlotsChanged(byte[] serializedModifiedSlots)
    {
        // An empty list leaves every slot untouched rather than clearing the inventory.
        _player?.InventoryHandler.SetConsumablesSlots(MemoryPackSerializer.Deserialize<List<ConsumablesInventoryModifiedSlot>>(serializedModifiedSlots) ?? []);
    }

    /// <summary>
    /// Received from the server when the storage changes.
    /// </summary>
    /// <param name="serializedStorageItems">The storage data serialized using MemoryPack.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerStorageChanged(byte[] serializedStorageItems)
    {
        // Storage goes through the event system rather than a handler on the player, so it updates
        // even when no player node is set.
        Events.InvokePlayerStorageChanged(MemoryPackSerializer.Deserialize<List<Item>>(serializedStorageItems) ?? []);
    }

    /// <summary>
    /// Received from the server when storage slots are changed.
    /// </summary>
    /// <param name="serializedModifiedSlots">The list of modified slots serialized using MemoryPack.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerStorageSlotsChanged(byte[] serializedModifiedSlots)
    {
        // Only the listed slots change, and an empty list changes nothing.
        Events.InvokePlayerStorageSlotsChanged(MemoryPackSerializer.Deserialize<List<StorageModifiedSlot>>(serializedModifiedSlots) ?? []);
    }

    /// <summary>
    /// Updates the local equipment inventory with the serialized data received from the server.
    /// </summary>
    /// <param name="serializedEquipmentInventory">The equipment inventory data serialized using MemoryPack.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerEquipmentInventoryChanged(byte[] serializedEquipmentInventory)
    {
        // A null payload replaces the equipment inventory with an empty list.
        _player?.InventoryHandler.SetEquipment(MemoryPackSerializer.Deserialize<List<EquipmentItem>>(serializedEquipmentInventory) ?? []);
    }

    /// <summary>
    /// Updates a specific slots in the equipment inventory with the serialized data received from the server.
    /// </summary>
    /// <param name="serializedModifiedSlots">The list of modified slots serialized using MemoryPack.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerEquipmentInventorySlotsChanged(byte[] serializedModifiedSlots)
    {
        // Only the listed equipment slots are applied.
        _player?.InventoryHandler.SetEquipmentSlots(MemoryPackSerializer.Deserialize<List<EquipmentInventoryModifiedSlot>>(serializedModifiedSlots) ?? []);
    }

    /// <summary>
    /// Updates the local cosmetics inventory with the serialized data received from the server.
    /// </summary>
    /// <param name="serializedCosmeticsInventory">The cosmetics inventory data serialized using MemoryPack.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerCosmeticsInventoryChanged(byte[] serializedCosmeticsInventory)
    {
        // A null payload replaces the cosmetics inventory with an empty list.
        _player?.InventoryHandler.SetCosmetics(MemoryPackSerializer.Deserialize<List<CosmeticItem>>(serializedCosmeticsInventory) ?? []);
    }

    /// <summary>
    /// Updates a specific slots in the cosmetics inventory with the serialized data received from the server.
    /// </summary>
    /// <param name="serializedModifiedSlots">The list of modified slots serialized using MemoryPack.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerCosmeticsInventorySlotsChanged(byte[] serializedModifiedSlots)
    {
        // Only the listed cosmetic slots are applied.
        _player?.InventoryHandler.SetCosmeticsSlots(MemoryPackSerializer.Deserialize<List<CosmeticsInventoryModifiedSlot>>(serializedModifiedSlots) ?? []);
    }

    /// <summary>
    /// Updates the local miscellaneous inventory with the serialized data received from the server.
    /// </summary>
    /// <param name="serializedMiscellaneousInventory">The miscellaneous inventory data serialized using MemoryPack.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerMiscellaneousInventoryChanged(byte[] serializedMiscellaneousInventory)
    {
        // A null payload replaces the miscellaneous inventory with an empty list.
        _player?.InventoryHandler.SetMiscellaneous(MemoryPackSerializer.Deserialize<List<MiscellaneousItem>>(serializedMiscellaneousInventory) ?? []);
    }

    /// <summary>
    /// Updates a specific slots in the miscellaneous inventory with the serialized data received from the server.
    /// </summary>
    /// <param name="serializedModifiedSlots">The list of modified slots serialized using MemoryPack.</param>
    [Rpc(MultiplayerApi.RpcMode.AnyPeer, TransferMode = MultiplayerPeer.TransferModeEnum.Reliable, TransferChannel = 3)]
    private void ReceivePlayerMiscellaneousInventorySlotsChanged(byte[] serializedModifiedSlots)
    {
        // Only the listed miscellaneous slots are applied.
        _player?.InventoryHandler.SetMiscellaneousSlots(MemoryPackSerializer.Deserialize<List<MiscellaneousInventoryModifiedSlot>>(serializedModifiedSlots) ?? []);
    }
}

/*
 * Drives the client side of the game connection: it opens an ENet client, answers the
 * SceneMultiplayer authentication handshake with the stored token, and keeps an estimate of server
 * time. Two repeating timers, created on the first connect, poll latency and server time through
 * the RpcHandler. Replies come back into ProcessLatencyCheckResponse and
 * ProcessServerTimeResponse, and between replies the time is advanced locally from a stopwatch.
 * Game events raised elsewhere are relayed to the RpcHandler, while incoming map, chat and spell
 * data are routed to the world, interface and other players; until ConnectGameWorldReferences has
 * run, the null-conditional calls make those handlers skip their targets.
 */
using Godot;
using MemoryPack;
using System.Collections.Generic;
using System.Diagnostics;



public partial class GameServer : Node
{
    /// <summary>
    /// Fixed node names let OnPeerConnected find the timers created by an earlier connection
    /// instead of adding duplicates.
    /// </summary>
    private const string LatencyCheckTimerName = "latency_check_timer";
    private const string ServerTimeCheckTimerName = "server_time_check_timer";
    private const int MaxTimeDrift = 25000; // max allowed drift in microseconds ( 25ms - 40hz fixed update time )
    /// <summary>
    /// The setup intervals (0.2 s and 1 s) apply until a first result exists; the timeout handlers
    /// then switch once to the stable intervals (5 s and 15 s).
    /// </summary>
    private const float ServerLatencyCheckFrequencySetup = 0.2f; // faster to determine ping
    private const float ServerLatencyCheckFrequencyStable = 5.0f;
    private const float ServerTimeCheckFrequencySetup = 1f;
    private const float ServerTimeCheckFrequencyStable = 15f;

    /// <summary>
    /// Receives half-round-trip samples from ProcessLatencyCheckResponse; its current value is
    /// added to every server time response.
    /// </summary>
    private readonly LatencyCalculator _latencyCalculator = new();
    private readonly ENetMultiplayerPeer _multiplayerPeer = new();
    /// <summary>
    /// One clock serves both latency requests and the local advance of server time; ConnectToServer
    /// starts it and a non-exit disconnect zeroes it with Reset.
    /// </summary>
    private readonly Stopwatch _stopwatch = new();

    private GameWorld _gameWorld;
    /// <summary>
    /// Each flag makes its timer's interval switch happen once per connection;
    /// StopTimeSynchronization clears both.
    /// </summary>
    private bool _isLatencyCheckStable;
    private bool _isServerTimeCheckStable;
    private OtherPlayers _otherPlayers;
    private Player _player;
    private PlayerSpells _playerSpells;
    private long _previousElapsedMicroseconds; // used to calculate the local server time without querying the server
    /// <summary>
    /// Null until the first server time response is accepted and set back to null when
    /// synchronization stops, so GetServerTime returns null in both states.
    /// </summary>
    private long? _serverTime;
    private UserInterface _userInterface;

    /// <summary>
    /// Static, so other code can read it without a reference to this node; it is true from
    /// OnPeerConnected until HandleDisconnect.
    /// </summary>
    public static bool ServerConnectionEstablished { get; private set; }

    /// <summary>
    /// TimeSpan ticks are 100 ns, so dividing by 10 gives microseconds, the unit used for server
    /// time and MaxTimeDrift; for example 2.5 s is 25,000,000 ticks, giving 2,500,000.
    /// </summary>
    private long ElapsedMicroseconds => _stopwatch.Elapsed.Ticks / 10;



    /// <summary>
    /// Every subscription here is paired with a removal in _ExitTree. The auth callback makes
    /// SceneMultiplayer pass the server's auth payload to ProcessAuthenticationResponse.
    /// </summary>
    public override void _Ready()
    {
        Events.FurnitureItemPlacementInitiated += OnFurnitureItemPlacementInitiated;
        Events.FurnitureItemRemovalInitiated += OnFurnitureItemRemovalInitiated;
        Events.GameExited += OnGameExited;
        Events.MerchantPurchaseRequested += OnPlayerMerchantPurchaseRequested;
        Events.PlayerCosmeticEquipped += OnPlayerCosmeticEquipped;
        Events.PlayerCosmeticUnequipped += OnPlayerCosmeticUnequipped;
        Events.PlayerEnemySpiritSummoned += OnPlayerEnemySpiritSummoned;
        Events.PlayerEquipmentEnhancementApplied += OnPlayerEquipmentEnhancementApplied;
        Events.PlayerEquipmentEquipped += OnPlayerEquipmentEquipped;
        Events.PlayerEquipmentUnequipped += OnPlayerEquipmentUnequipped;
        Events.PlayerInventoryItemsSwapped += OnPlayerInventoryItemsSwapped;
        Events.PlayerInventorySortRequested += OnPlayerInventorySortRequested;
        Events.PlayerItemDestroyed += OnPlayerItemDestroyed;
        Events.PlayerSpellLevelIncremented += OnPlayerSpellLevelIncremented;
        Events.PlayerStorageItemAdded += OnPlayerStorageItemAdded;
        Events.PlayerUniqueItemDestroyed += OnPlayerUniqueItemDestroyed;
        Events.QuestCompletionRequested += OnQuestCompletionRequested;

        if (Multiplayer is SceneMultiplayer sceneMultiplayer)
        {
            sceneMultiplayer.PeerAuthenticating += OnPeerAuthenticating;
            sceneMultiplayer.PeerAuthenticationFailed += OnPeerAuthenticationFailed;
            sceneMultiplayer.SetAuthCallback(Callable.From<long, byte[]>(ProcessAuthenticationResponse));
        }
    }



    /// <summary>
    /// Without a token nothing is sent, and the handshake cannot be completed from this side.
    /// </summary>
    private void OnPeerAuthenticating(long peerId)
    {
        if (Multiplayer is not SceneMultiplayer sceneMultiplayer || string.IsNullOrEmpty(Global.AuthorizationToken)) return;

        // send the JWT to the server for authentication
        sceneMultiplayer.SendAuth((int)peerId, MemoryPackSerializer.Serialize(ref Global.AuthorizationToken));
    }

    private static void OnPeerAuthenticationFailed(long peerId) => Events.InvokeCharacterSelectionFailed();

    /// <summary>
    /// The server's payload is read as a MemoryPack AccountRole and stored globally before
    /// CompleteAuth, so the role is already set when the connection finishes.
    /// </summary>
    private void ProcessAuthenticationResponse(long peerId, byte[] serializedAccountRole)
    {
        if (Multiplayer is not SceneMultiplayer sceneMultiplayer) return;

        Global.Role = MemoryPackSerializer.Deserialize<AccountRole>(serializedAccountRole);

        sceneMultiplayer.CompleteAuth((int)peerId);
    }

    /// <summary>
    /// Returns null until a server time response has been accepted; otherwise it first advances the
    /// stored time by the stopwatch time passed since the last refresh or sync.
    /// </summary>
    public long? GetServerTime()
    {
        if (!_serverTime.HasValue) return null;

        RefreshServerTime();

        return _serverTime;
    }

    /// <summary>
    /// Adds only the delta since _previousElapsedMicroseconds and moves that marker forward, so
    /// repeated calls never count the same interval twice; for example, marker 2,000,000 and now
    /// 2,016,000 adds 16,000 µs.
    /// </summary>
    private void RefreshServerTime()
    {
        long elapsedMicroseconds = ElapsedMicroseconds;
        _serverTime += elapsedMicroseconds - _previousElapsedMicroseconds;
        _previousElapsedMicroseconds = elapsedMicroseconds;
    }

    /// <summary>
    /// The stopwatch and the token are set before the early return, so a call while already
    /// connected still replaces the global token; Start has no effect on a stopwatch that is
    /// already running.
    /// </summary>
    public void ConnectToServer(string ipAddress, string token)
    {
        _stopwatch.Start();
        Global.AuthorizationToken = token;

        GD.Print("Connecting to server...");

        if (ServerConnectionEstablished) return;

        // Development builds connect to localhost and ignore the given address; the discard drops
        // the error code that CreateClient returns.
        _ = _multiplayerPeer.CreateClient(General.IsDevelopment ? "localhost" : ipAddress, General.GameServerPort);
        // The host exists only after CreateClient, so compression can be configured only at this
        // point.
        _multiplayerPeer.GetHost().Compress(General.CompressionMode);
        Multiplayer.SetMultiplayerPeer(_multiplayerPeer);



        // Added on every connect that passes the early return and removed in HandleDisconnect,
        // which keeps one subscription per connection.
        Multiplayer.PeerConnected += OnPeerConnected;
        _multiplayerPeer.PeerDisconnected += OnPeerDisconnected;
    }



    /// <summary>
    /// Events is reached through its type name, so handlers left registered would keep calling into
    /// this node after it leaves the tree.
    /// </summary>
    public override void _ExitTree()
    {
        Events.FurnitureItemPlacementInitiated -= OnFurnitureItemPlacementInitiated;
        Events.FurnitureItemRemovalInitiated -= OnFurnitureItemRemovalInitiated;
        Events.GameExited -= OnGameExited;
        Events.MerchantPurchaseRequested -= OnPlayerMerchantPurchaseRequested;
        Events.PlayerCosmeticEquipped -= OnPlayerCosmeticEquipped;
        Events.PlayerCosmeticUnequipped -= OnPlayerCosmeticUnequipped;
        Events.PlayerEnemySpiritSummoned -= OnPlayerEnemySpiritSummoned;
        Events.PlayerEquipmentEnhancementApplied -= OnPlayerEquipmentEnhancementApplied;
        Events.PlayerEquipmentEquipped -= OnPlayerEquipmentEquipped;
        Events.PlayerEquipmentUnequipped -= OnPlayerEquipmentUnequipped;
        Events.PlayerInventoryItemsSwapped -= OnPlayerInventoryItemsSwapped;
        Events.PlayerInventorySortRequested -= OnPlayerInventorySortRequested;
        Events.PlayerItemDestroyed -= OnPlayerItemDestroyed;
        Events.PlayerSpellLevelIncremented -= OnPlayerSpellLevelIncremented;
        Events.PlayerStorageItemAdded -= OnPlayerStorageItemAdded;
        Events.PlayerUniqueItemDestroyed -= OnPlayerUniqueItemDestroyed;
        Events.QuestCompletionRequested -= OnQuestCompletionRequested;

        if (Multiplayer is SceneMultiplayer sceneMultiplayer)
        {
            sceneMultiplayer.PeerAuthenticating -= OnPeerAuthenticating;
            sceneMultiplayer.PeerAuthenticationFailed -= OnPeerAuthenticationFailed;
        }
    }

    /// <summary>
    /// Existing timers are restarted with the setup interval (Start with a time also sets the wait
    /// time), and missing ones are created; Timeout is wired only at creation, so handlers are
    /// never attached twice.
    /// </summary>
    private void OnPeerConnected(long peerId)
    {
        ServerConnectionEstablished = true;

        Timer? latencyCheckTimer = GetNodeOrNull<Timer>(LatencyCheckTimerName);
        latencyCheckTimer?.Start(ServerLatencyCheckFrequencySetup);

        if (latencyCheckTimer is null)
        {
            // Autostart makes the timer begin counting as soon as AddChild puts it in the tree.
            latencyCheckTimer = new Timer { Autostart = true, Name = LatencyCheckTimerName, OneShot = false, WaitTime = ServerLatencyCheckFrequencySetup };
            AddChild(latencyCheckTimer);
            latencyCheckTimer.Timeout += OnLatencyCheckTimerTimeout;
        }

        Timer? serverTimeCheckTimer = GetNodeOrNull<Timer>(ServerTimeCheckTimerName);
        serverTimeCheckTimer?.Start(ServerTimeCheckFrequencySetup);

        if (serverTimeCheckTimer is null)
        {
            serverTimeCheckTimer = new Timer { Autostart = true, Name = ServerTimeCheckTimerName, OneShot = false, WaitTime = ServerTimeCheckFrequencySetup };
            AddChild(serverTimeCheckTimer);
            serverTimeCheckTimer.Timeout += OnServerTimeCheckTimerTimeout;
        }

        Nodes.SceneController?.StartTransitionToGameWorld();
    }

    /// <summary>
    /// Clears everything the timers built up, so the next OnPeerConnected starts again at the fast
    /// setup intervals with no latency and no server time.
    /// </summary>
    private void StopTimeSynchronization()
    {
        GetNodeOrNull<Timer>(LatencyCheckTimerName)?.Stop();
        _latencyCalculator.ResetLatency();
        _isLatencyCheckStable = false;

        GetNodeOrNull<Timer>(ServerTimeCheckTimerName)?.Stop();
        _isServerTimeCheckStable = false;
        _serverTime = null;
    }

    /// <summary>
    /// Once the calculator reports that it is initialized the interval moves to 5 s, and the
    /// request is still sent on this tick.
    /// </summary>
    private void OnLatencyCheckTimerTimeout()
    {
        // wait for some successful checks to make sure the connection is stable before changing the wait time
        if (!_isLatencyCheckStable && _latencyCalculator.IsInitialized)
        {
            GetNodeOrNull<Timer>(LatencyCheckTimerName)?.SetWaitTime(ServerLatencyCheckFrequencyStable);
            _isLatencyCheckStable = true;
        }

        SendLatencyCheck();
    }

    /// <summary>
    /// Once any server time has been accepted the interval moves to 15 s, and a request still goes
    /// out on this tick.
    /// </summary>
    private void OnServerTimeCheckTimerTimeout()
    {
        // wait for some successful checks to make sure the connection is stable before changing the wait time
        if (!_isServerTimeCheckStable && _serverTime is not null)
        {
            GetNodeOrNull<Timer>(ServerTimeCheckTimerName)?.SetWaitTime(ServerTimeCheckFrequencyStable);
            _isServerTimeCheckStable = true;
        }

        FetchServerTime();
    }

    // latest server time is acquired by polling GetServerTime() in _PhysicsProcess
    private static void FetchServerTime() => Nodes.RpcHandler?.SendServerTimeRequest();

    /// <summary>
    /// Sends the current stopwatch time; the response handler treats the value it gets back as this
    /// send time, so no pending request is tracked here.
    /// </summary>
    private void SendLatencyCheck() => Nodes.RpcHandler?.SendLatencyCheckRequest(ElapsedMicroseconds);

    /// <summary>
    /// Adds the one-way latency to allow for transit. A result within MaxTimeDrift of the stored
    /// value is ignored, so the clock does not jump on small errors; for example, a stored
    /// 10,000,000 and an adjusted 10,030,000 differ by 30,000 µs, which is over 25,000, so the
    /// stored time is replaced. Replacing also moves _previousElapsedMicroseconds to now, so
    /// RefreshServerTime counts from this point.
    /// </summary>
    public void ProcessServerTimeResponse(long serverTime)
    {
        long adjustedServerTime = serverTime + _latencyCalculator.GetLatency();

        if (_serverTime.HasValue)
        {
            long drift = adjustedServerTime > _serverTime.Value ? adjustedServerTime - _serverTime.Value : _serverTime.Value - adjustedServerTime;
            if (drift <= MaxTimeDrift) return;
        }

        _serverTime = adjustedServerTime;
        _previousElapsedMicroseconds = ElapsedMicroseconds;
    }



    // happens when the local peer receives a disconnection notification from the server
    // (on both full exit or not) - client (this) -> server notification sent from HandleDisconnect
    // below that will close the connection
    private void OnPeerDisconnected(long peerId) => HandleDisconnect(false);

    /// <summary>
    /// The guard makes the method run once per connection, whichever path reaches it first, such as
    /// OnGameExited or a peer disconnect.
    /// </summary>
    private void HandleDisconnect(bool fullExit)
    {
        if (!ServerConnectionEstablished) return;

        // unset the peer for the MAIN multiplayer (disconnect notification from server is sent to the connection associated with this)
        Multiplayer.SetMultiplayerPeer(null);

        // update connection state tracker
        ServerConnectionEstablished = false;

        // close the connection
        Multiplayer.SetMultiplayerPeer(null);
        Multiplayer.PeerConnected -= OnPeerConnected;
        _multiplayerPeer.PeerDisconnected -= OnPeerDisconnected;

        // Time synchronization and the sending of player state stop on both exit paths.
        StopTimeSynchronization();
        _player?.StopSendingPlayerState();

        if (fullExit) GetTree().Quit();
        else
        {
            // Reset stops the stopwatch and sets it to zero, so the next ConnectToServer starts
            // timing from zero.
            _stopwatch.Reset();

            Global.AccountId = null;
            Global.AuthorizationToken = null;

            // The player node stays in place, but its physics processing is turned off before the
            // change to the main menu.
            _player?.SetPhysicsProcess(false);
            Nodes.SceneController?.StartTransitionToMainMenu();
        }
    }

    public void ConnectGameWorldReferences()
    {
        // Runs once the game world's nodes are in the tree, so the RpcHandler finds them rather than
        // null; other players' furniture place and remove previews depend on them.

        Nodes.RpcHandler?.ConnectGameWorldReferences();

        // GetNode reports an error for a missing path instead of returning null, so this call must
        // come after these nodes exist.
        _userInterface = GetNode<UserInterface>(NodePaths.UserInterface);
        _gameWorld = GetNode<GameWorld>(NodePaths.GameWorld);
        _otherPlayers = _gameWorld.GetNode<OtherPlayers>("OtherPlayers");
        _player = _gameWorld.GetNode<Player>("Player");
        _playerSpells = _gameWorld.GetNode<PlayerSpells>("PlayerSpells");
    }

    /// <summary>
    /// The round trip divided by two gives one-way latency; sent at 5,000,000 µs and answered at
    /// 5,080,000 µs, it yields 40,000 µs.
    /// </summary>
    public void ProcessLatencyCheckResponse(long clientTime)
        => _latencyCalculator.UpdateLatency((ElapsedMicroseconds - clientTime) / 2);

    /// <summary>
    /// Merchant items are replaced before the world and the UI handle the new map, and other
    /// players are spawned after the map change. Life multipliers are reset only when the new map
    /// is outside a dungeon.
    /// </summary>
    public void ProcessNewMapData(List<PlayerDisplayData> otherPlayersDisplayData, MapIdentifier mapIdentifier, Vector2 mapPosition, Vector2 spawnPosition, string ownerName, bool isMapOwner, List<AreaEffectProperties> areaEffects, HashSet<string> openChests, Dictionary<NpcIdentifier, Dictionary<MerchantInventoryCategory, List<MerchantInventoryItem>>> merchantItems, DungeonIdentifier dungeonIdentifier)
    {
        MerchantHandler.MerchantItems = merchantItems; // merchant handler is non-instantiable and merchant items are needed in UI for dungeon merchants (for the bonuses)
        _gameWorld?.ProcessMapChange(mapIdentifier, mapPosition, spawnPosition, isMapOwner, areaEffects, openChests, dungeonIdentifier);
        _userInterface?.ProcessMapChange(mapIdentifier, dungeonIdentifier, ownerName);

        foreach (PlayerDisplayData displayData in otherPlayersDisplayData)
            _otherPlayers?.SpawnNewPlayer(displayData);

        if (dungeonIdentifier == DungeonIdentifier.None) EnemyLookup.ResetLifeMultipliers(); // reset dungeon multipliers, the client has left the dungeon
    }

    /// <summary>
    /// The chat panel gets every message. An overhead bubble appears on the local player's sprite
    /// or on a known other player's sprite, and a message whose author is not found is skipped by
    /// the null checks.
    /// </summary>
    public void ProcessChatMessageReceived(ChatChannel channel, string authorName, string message, long authorPlayerId)
    {
        _userInterface?.ProcessChatMessage(channel, authorPlayerId, authorName, message);

        if (channel != ChatChannel.Map && channel != ChatChannel.Party) return; // other chat channels don't have above player text

        if (_player?.PlayerId == authorPlayerId) _player.Sprite?.DisplayChatMessage(channel, message);
        else _otherPlayers?.GetPlayer(authorPlayerId)?.Sprite?.DisplayChatMessage(channel, message);
    }

    /// <summary>
    /// A cast from a player not found in OtherPlayers is dropped.
    /// </summary>
    public void ProcessOtherPlayerSpellCast(int otherPlayerId, SpellIdentifier spellIdentifier, int spellLevel, Vector2 spellGlobalPosition, Vector2 spellDirection)
    {
        // version for other players as well since this will only be received by players nearby the current map
        OtherPlayer? otherPlayer = _otherPlayers?.GetPlayer(otherPlayerId);
        if (otherPlayer is not null) _playerSpells?.ProcessOtherPlayerSpellCast(otherPlayer, spellIdentifier, spellLevel, spellGlobalPosition, spellDirection);
    }



    private static void OnPlayerItemDestroyed(int itemSlotIndex, InventoryCategory inventoryCategory, ItemIdentifier itemIdentifier, int quantity)
        => Nodes.RpcHandler?.SendPlayerItemDestroyed(itemSlotIndex, inventoryCategory, itemIdentifier, quantity);

    /// <summary>
    /// Validation runs locally before anything is sent, and a failure raises the failed event and
    /// stops there.
    /// </summary>
    private void OnPlayerMerchantPurchaseRequested(NpcIdentifier merchantIdentifier, MerchantInventoryCategory category, ItemIdentifier itemIdentifier, int bundleQuantity, CosmeticColor cosmeticColor)
    {
        if (_player is null) return;

        (PurchaseFailureReason? failureReason, int? merchantInventoryItemIndex) = MerchantHandler.ValidatePurchase(_player, merchantIdentifier, category, itemIdentifier, bundleQuantity, cosmeticColor);

        if (failureReason is not null)
        {
            Events.InvokePlayerMerchantPurchaseFailed(failureReason.Value);

            if (failureReason.Value == PurchaseFailureReason.InsufficientPremiumCurrency)
                _ = OS.ShellOpen("https://buy.stripe.com/YOUR_PAYMENT_LINK_ID");

            return;
        }

        // A null index without a failure reason is treated as an invalid item, so the request is
        // never sent without an index.
        if (merchantInventoryItemIndex is null)
        {
            Events.InvokePlayerMerchantPurchaseFailed(PurchaseFailureReason.InvalidItem);
            return;
        }

        // Sends the merchant inventory index found by validation together with the item, quantity
        // and color.
        Nodes.RpcHandler?.SendPlayerMerchantPurchaseRequest(merchantIdentifier, category, itemIdentifier, merchantInventoryItemIndex.Value, bundleQuantity, cosmeticColor);
    }

    /// <summary>
    /// The server receives only the item's unique identifier, along with the position and flip
    /// state.
    /// </summary>
    private static void OnFurnitureItemPlacementInitiated(CosmeticItem furnitureItem, Vector2 position, bool flipped)
        => Nodes.RpcHandler?.SendFurnitureItemPlacementInitiated(furnitureItem.UniqueIdentifier, position, flipped);

    private static void OnFurnitureItemRemovalInitiated(string uniqueIdentifier)
        => Nodes.RpcHandler?.SendFurnitureItemRemovalInitiated(uniqueIdentifier);

    /// <summary>
    /// Closes the active peer, then HandleDisconnect clears local state and either quits or returns
    /// to the menu, depending on fullExit.
    /// </summary>
    private void OnGameExited(bool fullExit)
    {
        Multiplayer.MultiplayerPeer.Close();
        HandleDisconnect(fullExit);
    }

    private static void OnPlayerSpellLevelIncremented(SpellIdentifier spellIdentifier)
        => Nodes.RpcHandler?.SendPlayerSpellLevelIncremented(spellIdentifier);

    private static void OnPlayerStorageItemAdded(int storageSlotIndex, InventoryCategory inventoryCategory, int itemSlotIndex, int quantity)
        => Nodes.RpcHandler?.SendPlayerStorageItemAdded(storageSlotIndex, inventoryCategory, itemSlotIndex, quantity);

    private static void OnPlayerUniqueItemDestroyed(InventoryCategory inventoryCategory, string uniqueIdentifier, int inventorySlotIndex)
        => Nodes.RpcHandler?.SendPlayerUniqueItemDestroyed(inventoryCategory, uniqueIdentifier, inventorySlotIndex);

    private void OnQuestCompletionRequested(QuestIdentifier questIdentifier, NpcIdentifier npcIdentifier)
    {
        QuestTemplate? questTemplate = QuestData.GetQuestTemplate(questIdentifier);
        // Unknown quest identifiers are ignored.
        if (questTemplate is null) return;

        // check the quest rewards to see if any of them are quest reward item choices
        // in that case open the quest reward selection UI so that the player can choose
        // the rewards relevant to them before requesting the completion of the quest
        List<QuestRewardItemChoice> itemChoices = [];

        foreach (QuestReward reward in questTemplate.CompletionRewards)
        {
            if (reward is QuestRewardItemChoice itemChoice)
                itemChoices.Add(itemChoice);
        }

        // Without item choices there is nothing to select, so the completion request carries an
        // empty list.
        if (itemChoices.Count > 0) _userInterface?.DisplayQuestRewardsSelection(questIdentifier, npcIdentifier, itemChoices);
        else Nodes.RpcHandler?.SendPlayerQuestCompletionRequest(questIdentifier, npcIdentifier, new List<int>());
    }

    /// <summary>
    /// slotIndex is passed through as nullable, unlike in the unequip handlers, which map null to
    /// -1.
    /// </summary>
    private static void OnPlayerEquipmentEnhancementApplied(ItemIdentifier enhancementItemIdentifier, int? slotIndex, string uniqueIdentifier, DragSource itemSource)
        => Nodes.RpcHandler?.SendPlayerEquipmentEnhancementApplied(enhancementItemIdentifier, slotIndex, uniqueIdentifier, itemSource);

    /// <summary>
    /// Equip requests send the item's unique identifier and the inventory slot it came from.
    /// </summary>
    private static void OnPlayerEquipmentEquipped(EquipmentSlotType slotType, EquipmentItem item, int inventorySlotIndex)
        => Nodes.RpcHandler?.SendPlayerEquipmentEquipped(slotType, item.UniqueIdentifier, inventorySlotIndex);

    private static void OnPlayerEquipmentUnequipped(EquipmentSlotType slotType, int? inventorySlotIndex)
        => Nodes.RpcHandler?.SendPlayerEquipmentUnequipped(slotType, inventorySlotIndex ?? -1); // -1 indicates that the item should go to the first empty slot

    private static void OnPlayerInventoryItemsSwapped(InventoryCategory inventoryCategory, int targetSlotIndex, int droppedSlotIndex)
        => Nodes.RpcHandler?.SendPlayerInventoryItemsSwapped(inventoryCategory, targetSlotIndex, droppedSlotIndex);

    private static void OnPlayerInventorySortRequested()
        => Nodes.RpcHandler?.SendPlayerInventorySortRequested();

    /// <summary>
    /// Cosmetic equips follow the same form as equipment, identifying the item by its unique
    /// identifier.
    /// </summary>
    private static void OnPlayerCosmeticEquipped(CosmeticSlotType slotType, CosmeticItem item, int inventorySlotIndex)
        => Nodes.RpcHandler?.SendPlayerCosmeticEquipped(slotType, item.UniqueIdentifier, inventorySlotIndex);

    private static void OnPlayerCosmeticUnequipped(CosmeticSlotType slotType, int? inventorySlotIndex)
        => Nodes.RpcHandler?.SendPlayerCosmeticUnequipped(slotType, inventorySlotIndex ?? -1); // -1 indicates that the item should go to the first empty slot

    private static void OnPlayerEnemySpiritSummoned(EnemyIdentifier enemyIdentifier)
        => Nodes.RpcHandler?.SendPlayerEnemySpiritSummoned(enemyIdentifier);
}

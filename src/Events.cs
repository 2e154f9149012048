/*
 * A static publish-subscribe hub for the program's notifications. Each notification is a static
 * event, paired with a static Invoke method that passes its arguments unchanged to whichever
 * handlers are attached at that moment. Producers call an Invoke method, and consumers attach with
 * += and detach with -=. The class keeps no other state, so nothing is queued or replayed: a
 * handler attached after an Invoke call never sees that call. Handlers run synchronously inside
 * the Invoke call, one after another in the order they were attached, on the caller's thread.
 */
using Godot;

/// <summary>
/// Because the class is static, its events belong to no instance and last for the whole run. A
/// handler that is an instance method keeps its target object reachable, and it is still called on
/// later Invoke calls until it is removed with -=.
/// </summary>
public static class Events
{
    /// <summary>
    /// These are field-like events, so code outside this class can only add or remove handlers; it
    /// cannot raise or clear them. That is why each event has an Invoke wrapper below. The backing
    /// delegate is null until the first handler is attached and again after the last one is
    /// removed.
    /// </summary>
    public static event AuthenticationCompletedEventHandler AuthenticationCompleted;

    public static event CameraSmoothingChangedEventHandler CameraSmoothingChanged;

    public static event CharacterCreationFailedEventHandler CharacterCreationFailed;

    public static event CharacterNameVerificationCompletedEventHandler CharacterNameVerificationCompleted;

    public static event CharacterPitchChangedEventHandler CharacterPitchChanged;

    public static event CharacterSelectedEventHandler CharacterSelected;

    public static event CharacterSelectionFailedEventHandler CharacterSelectionFailed;
    public static event ChatCensoredEventHandler ChatCensored;
    public static event ChatInputFocusedEventHandler ChatInputFocused;
    public static event ChatInputUnfocusedEventHandler ChatInputUnfocused;
    public static event ClientVersionVerificationCompletedEventHandler ClientVersionVerificationCompleted;

    public static event CosmeticItemSelectedEventHandler CosmeticItemSelected;

    public static event CraftingRecipeSelectedEventHandler CraftingRecipeSelected;
    public static event CutsceneTriggeredEventHandler CutsceneTriggered;
    public static event DestroyItemInitiatedEventHandler DestroyItemInitiated;

    public static event DisplayMarginChangedEventHandler DisplayMarginChanged;

    public static event EnemyBossDiedEventHandler EnemyBossDied;

    public static event EnemyBossLifeChangedEventHandler EnemyBossLifeChanged;

    public static event EnemyBossLifeInitializedEventHandler EnemyBossLifeInitialized;

    public static event EnemyKillTrackerEntryUpdatedEventHandler EnemyKillTrackerEntryUpdated;

    public static event EnemyKillTrackerInitializedEventHandler EnemyKillTrackerInitialized;

    public static event EnemyLifeVisibleChangedEventHandler EnemyLifeVisibleChanged;

    public static event EnemyNamesVisibleChangedEventHandler EnemyNamesVisibleChanged;

    public static event EntityDragCompletedEventHandler EntityDragCompleted;

    public static event EntityDragInitiatedEventHandler EntityDragInitiated;

    public static event EquipmentItemSelectedEventHandler EquipmentItemSelected;

    public static event EventTriggerEnteredEventHandler EventTriggerEntered;

    public static event EventTriggerExitedEventHandler EventTriggerExited;

    public static event FocusStateChangedEventHandler FocusStateChanged;

    public static event FurnitureItemPlacementInitiatedEventHandler FurnitureItemPlacementInitiated;
    public static event FurnitureItemRemovalInitiatedEventHandler FurnitureItemRemovalInitiated;

    public static event FurnitureItemSelectedEventHandler FurnitureItemSelected;

    public static event FurniturePreviewCancelledEventHandler FurniturePreviewCancelled;
    public static event GameExitedEventHandler GameExited;
    public static event GameServerVerificationFailedEventHandler GameServerVerificationFailed;
    public static event GroundSurfaceChangedEventHandler GroundSurfaceChanged;

    public static event InventoryItemSelectedEventHandler InventoryItemSelected;
    public static event InvitePlayerInitiatedEventHandler InvitePlayerInitiated;

    public static event ItemBarSlotActivatedEventHandler ItemBarSlotActivated;
    public static event ItemBarSlotClearedEventHandler ItemBarSlotCleared;

    public static event ItemBarSlotUpdatedEventHandler ItemBarSlotUpdated;

    public static event KeyBindingsLoadedEventHandler KeyBindingsLoaded;

    public static event KeyBindingSetEventHandler KeyBindingSet;

    public static event MerchantButtonPressedEventHandler MerchantButtonPressed;
    public static event MerchantPurchaseRequestedEventHandler MerchantPurchaseRequested;
    public static event MerchantPremiumPurchaseRequestedEventHandler MerchantPremiumPurchaseRequested;
    public static event MinimapUpdatedEventHandler MinimapUpdated;
    public static event NewMapLoadedEventHandler NewMapLoaded;
    public static event NpcInteractionEndedEventHandler NpcInteractionEnded;
    public static event NpcInteractionInitiatedEventHandler NpcInteractionInitiated;
    public static event NpcPromptSelectedEventHandler NpcPromptSelected;
    public static event PartyBannerColorChangedEventHandler PartyBannerColorChanged;
    public static event PartyBannerIconChangedEventHandler PartyBannerIconChanged;
    public static event PartyCreatedEventHandler PartyCreated;
    public static event PartyQuestCompletedEventHandler PartyQuestCompleted;
    public static event PartyQuestInitiatedEventHandler PartyQuestInitiated;
    public static event PartyQuestObjectivesChangedEventHandler PartyQuestObjectivesChanged;
    public static event PartyQuestObjectivesCompletedEventHandler PartyQuestObjectivesCompleted;
    public static event PartyQuestRemovedEventHandler PartyQuestRemoved;
    public static event PartyQuestTrackerEntrySelectedEventHandler PartyQuestTrackerEntrySelected;

    public static event PartyQuestTrackingToggledEventHandler PartyQuestTrackingToggled;

    public static event PartyWithdrawnEventHandler PartyWithdrawn;
    public static event PartyMemberChangedEventHandler PartyMemberChanged;
    public static event PlayerActionFailedEventHandler PlayerActionFailed;
    public static event PlayerActionInitiatedEventHandler PlayerActionInitiated;

    public static event PlayerActiveEnemySpiritChangedEventHandler PlayerActiveEnemySpiritChanged;
    public static event PlayerActiveQuestsChangedEventHandler PlayerActiveQuestsChanged;
    public static event PlayerAddStorageItemInitiatedEventHandler PlayerAddStorageItemInitiated;

    public static event PlayerAreaEffectFailedEventHandler PlayerAreaEffectFailed;

    public static event PlayerBarsInvertedEventHandler PlayerBarsInverted;

    public static event PlayerBestiaryEntryUpdatedEventHandler PlayerBestiaryEntryUpdated;

    public static event PlayerBestiaryInitializedEventHandler PlayerBestiaryInitialized;
    public static event PlayerBestiaryUpdatedEventHandler PlayerBestiaryUpdated;

    public static event PlayerBuffAddedEventHandler PlayerBuffAdded;
    public static event PlayerBuffsClearedEventHandler PlayerBuffsCleared;

    public static event PlayerClassChangedEventHandler PlayerClassChanged;

    public static event PlayerConsumablesInventoryChangedEventHandler PlayerConsumablesInventoryChanged;
    public static event PlayerConsumablesInventorySlotsChangedEventHandler PlayerConsumablesInventorySlotsChanged;
    public static event PlayerConsumableItemQuantityChangedEventHandler PlayerConsumableItemQuantityChanged;
    public static event PlayerCosmeticEquippedEventHandler PlayerCosmeticEquipped;

    public static event PlayerCosmeticUnequippedEventHandler PlayerCosmeticUnequipped;

    public static event PlayerCosmeticsChangedEventHandler PlayerCosmeticsChanged;

    public static event PlayerCosmeticsInventoryChangedEventHandler PlayerCosmeticsInventoryChanged;

    public static event PlayerCosmeticsInventorySlotsChangedEventHandler PlayerCosmeticsInventorySlotsChanged;

    public static event PlayerCosmeticSlotClearedEventHandler PlayerCosmeticSlotCleared;

    public static event PlayerCraftingRecipeAddedEventHandler PlayerCraftingRecipeAdded;

    public static event PlayerCraftingRecipesUpdatedEventHandler PlayerCraftingRecipesUpdated;

    public static event PlayerCraftingUniqueRequirementFilledEventHandler PlayerCraftingUniqueRequirementFilled;

    public static event PlayerCurrencyChangedEventHandler PlayerCurrencyChanged;

    public static event PlayerDamagedEventHandler PlayerDamaged;

    public static event PlayerDiedEventHandler PlayerDied;

    public static event PlayerEnemySpiritChangedEventHandler PlayerEnemySpiritChanged;
    public static event PlayerEnemySpiritSummonedEventHandler PlayerEnemySpiritSummoned;
    public static event PlayerEquipmentChangedEventHandler PlayerEquipmentChanged;

    public static event PlayerEquipmentSlotChangedEventHandler PlayerEquipmentSlotChanged;

    public static event PlayerEquipmentEnhancementAppliedEventHandler PlayerEquipmentEnhancementApplied;

    public static event PlayerEquipmentEnhancementInitiatedEventHandler PlayerEquipmentEnhancementInitiated;

    public static event PlayerEquipmentEquippedEventHandler PlayerEquipmentEquipped;

    public static event PlayerEquipmentInventoryChangedEventHandler PlayerEquipmentInventoryChanged;
    public static event PlayerEquipmentInventorySlotsChangedEventHandler PlayerEquipmentInventorySlotsChanged;
    public static event PlayerEquipmentSlotClearedEventHandler PlayerEquipmentSlotCleared;
    public static event PlayerEquipmentUnequippedEventHandler PlayerEquipmentUnequipped;
    public static event PlayerExperienceChangedEventHandler PlayerExperienceChanged;

    public static event PlayerFaceAnimationChangedEventHandler PlayerFaceAnimationChanged;
    public static event PlayerInitializedEventHandler PlayerInitialized;
    public static event PlayerInventoryCapacityExceededEventHandler PlayerInventoryCapacityExceeded;
    public static event PlayerInventoryItemsSwappedEventHandler PlayerInventoryItemsSwapped;

    public static event PlayerInventorySortRequestedEventHandler PlayerInventorySortRequested;

    public static event PlayerItemDestroyedEventHandler PlayerItemDestroyed;

    public static event PlayerItemPickedUpEventHandler PlayerItemPickedUp;

    public static event PlayerLevelChangedEventHandler PlayerLevelChanged;

    public static event PlayerLifeChangedEventHandler PlayerLifeChanged;

    public static event PlayerManaChangedEventHandler PlayerManaChanged;

    public static event PlayerMaxLifeChangedEventHandler PlayerMaxLifeChanged;

    public static event PlayerMaxManaChangedEventHandler PlayerMaxManaChanged;

    public static event PlayerMerchantPurchaseFailedEventHandler PlayerMerchantPurchaseFailed;

    public static event PlayerMiscellaneousInventoryChangedEventHandler PlayerMiscellaneousInventoryChanged;
    public static event PlayerMiscellaneousInventorySlotsChangedEventHandler PlayerMiscellaneousInventorySlotsChanged;
    public static event PlayerMiscellaneousItemQuantityChangedEventHandler PlayerMiscellaneousItemQuantityChanged;
    public static event PlayerNameChangedEventHandler PlayerNameChanged;

    public static event PlayerPremiumCurrencyChangedEventHandler PlayerPremiumCurrencyChanged;
    /// <summary>
    /// This event has the same name as its delegate type. Inside this class the simple name binds
    /// to the event, which is why the matching Invoke method below can use it with ?.Invoke.
    /// </summary>
    public static event PlayerProjectedLifeValueChanged PlayerProjectedLifeValueChanged;
    public static event PlayerProjectedManaValueChanged PlayerProjectedManaValueChanged;
    public static event PlayerQuestsChangedEventHandler PlayerQuestsChanged;
    public static event PlayerRemoveStorageItemInitiatedEventHandler PlayerRemoveStorageItemInitiated;
    public static event PlayerReportCompletedEventHandler PlayerReportCompleted;
    public static event PlayerRespawnedEventHandler PlayerRespawned;

    public static event PlayerSpellCastCompletedEventHandler PlayerSpellCastCompleted;

    public static event PlayerSpellCooldownSetEventHandler PlayerSpellCooldownSet;

    public static event PlayerSpellFailedEventHandler PlayerSpellFailed;
    public static event PlayerSpellLevelIncrementedEventHandler PlayerSpellLevelIncremented;
    public static event PlayerSpellLevelChangedEventHandler PlayerSpellLevelChanged;

    public static event PlayerSpellLevelsChangedEventHandler PlayerSpellLevelsChanged;

    public static event PlayerSpellSelectedEventHandler PlayerSpellSelected;
    public static event PlayerSpellUnselectedEventHandler PlayerSpellUnselected;

    public static event PlayerSpriteDataChangedEventHandler PlayerSpriteDataChanged;

    public static event PlayerStatsChangedEventHandler PlayerStatsChanged;

    public static event PlayerStatusAfflictionAddedEventHandler PlayerStatusAfflictionAdded;
    public static event PlayerStatusAfflictionRemovedEventHandler PlayerStatusAfflictionRemoved;
    public static event PlayerStorageChangedEventHandler PlayerStorageChanged;
    public static event PlayerStorageSlotsChangedEventHandler PlayerStorageSlotsChanged;
    public static event PlayerStorageItemAddedEventHandler PlayerStorageItemAdded;
    public static event PlayerTeleportInitiatedEventHandler PlayerTeleportInitiated;
    public static event PlayerUnallocatedSpellPointsChangedEventHandler PlayerUnallocatedSpellPointsChanged;
    public static event PlayerUniqueItemDestroyedEventHandler PlayerUniqueItemDestroyed;
    public static event PlayerUnlockableSpellsChangedEventHandler PlayerUnlockableSpellsChanged;

    public static event PortalEnteredEventHandler PortalEntered;

    public static event QuestBoardButtonPressedEventHandler QuestBoardButtonPressed;

    public static event QuestCompletionRequestedEventHandler QuestCompletionRequested;

    public static event QuestObjectivesCompletedEventHandler QuestObjectivesCompleted;

    public static event QuestSelectedEventHandler QuestSelected;
    public static event QuestTrackerEntrySelectedEventHandler QuestTrackerEntrySelected;

    public static event QuestTrackerUpdatedEventHandler QuestTrackerUpdated;
    public static event QuestTrackingToggledEventHandler QuestTrackingToggled;
    public static event RegistrationFailedEventHandler RegistrationFailed;
    public static event RegistrationSucceededEventHandler RegistrationSucceeded;
    public static event SceneTransitionCompletedEventHandler SceneTransitionCompleted;

    public static event SpellBarSlotClearedEventHandler SpellBarSlotCleared;

    public static event SpellBarSlotUpdatedEventHandler SpellBarSlotUpdated;

    public static event TeleportEnteredEventHandler TeleportEntered;

    public static event VisualHelperTriggeredEventHandler VisualHelperTriggered;

    /// <summary>
    /// The ?. operator reads the delegate once and invokes that snapshot. With no subscribers the
    /// call does nothing, and a handler removed on another thread between the null check and the
    /// call cannot cause a null dereference. If a handler throws, the handlers after it are skipped
    /// and the exception reaches the caller of this method.
    /// </summary>
    public static void InvokeAuthenticationCompleted(bool success)
    {
        AuthenticationCompleted?.Invoke(success);
    }

    /// <summary>
    /// The float is forwarded without checks. Nothing here clamps or rejects negative or
    /// out-of-range smoothing values, so any limit has to be enforced by the caller or by each
    /// handler.
    /// </summary>
    public static void InvokeCameraSmoothingChanged(float smoothing)
    {
        CameraSmoothingChanged?.Invoke(smoothing);
    }

    public static void InvokeCharacterCreationFailed(string error)
    {
        CharacterCreationFailed?.Invoke(error);
    }

    /// <summary>
    /// characterName defaults to null, so a call that passes only the flag, such as
    /// InvokeCharacterNameVerificationCompleted(false), gives every handler a null name. The
    /// default value is compiled into each call site, so changing it here takes effect only after
    /// the callers are rebuilt.
    /// </summary>
    public static void InvokeCharacterNameVerificationCompleted(bool success, string characterName = null)
    {
        CharacterNameVerificationCompleted?.Invoke(success, characterName);
    }

    public static void InvokeCharacterPitchChanged(double value)
    {
        CharacterPitchChanged?.Invoke(value);
    }

    public static void InvokeCharacterSelected(string characterId)
    {
        CharacterSelected?.Invoke(characterId);
    }

    /// <summary>
    /// This event carries no arguments, so handlers can react only to the fact of the failure.
    /// Adding a reason would mean changing the delegate type, this wrapper and every attached
    /// handler together, because handler signatures must match the delegate exactly.
    /// </summary>
    public static void InvokeCharacterSelectionFailed()
    {
        CharacterSelectionFailed?.Invoke();
    }

    public static void InvokeChatCensored(bool censored)
    {
        ChatCensored?.Invoke(censored);
    }

    public static void InvokeChatInputFocused()
    {
        ChatInputFocused?.Invoke();
    }

    public static void InvokeChatInputUnfocused()
    {
        ChatInputUnfocused?.Invoke();
    }

    public static void InvokeClientVersionVerificationCompleted(Global.ClientVersionCheckResponse response)
    {
        ClientVersionVerificationCompleted?.Invoke(response);
    }

    /// <summary>
    /// The slot type and the item travel as a pair, and nothing here checks that they belong
    /// together. A handler receives whatever combination the caller supplies, including a null item
    /// if one is passed.
    /// </summary>
    public static void InvokeCosmeticItemSelected(CosmeticSlotType slotType, CosmeticItem cosmeticItem)
    {
        CosmeticItemSelected?.Invoke(slotType, cosmeticItem);
    }

    public static void InvokeCraftingRecipeSelected(CraftingRecipeItem craftingRecipe)
    {
        CraftingRecipeSelected?.Invoke(craftingRecipe);
    }

    public static void InvokeCutsceneTriggered(Cutscene cutscene)
    {
        CutsceneTriggered?.Invoke(cutscene);
    }

    /// <summary>
    /// Both the slot index and the item are forwarded unchecked. An index outside the inventory, or
    /// an item that no longer sits in that slot, reaches handlers as is, so any such check belongs
    /// in the handler.
    /// </summary>
    public static void InvokeDestroyItemInitiated(int itemSlotIndex, Item item)
    {
        DestroyItemInitiated?.Invoke(itemSlotIndex, item);
    }

    public static void InvokeDisplayMarginChanged(int margin)
    {
        DisplayMarginChanged?.Invoke(margin);
    }

    /// <summary>
    /// Boss death carries only the ulong identifier. The ulong is the one argument shared by all
    /// three boss events (initialized, life changed, died), so a handler that follows one boss from
    /// start to death has to key on it.
    /// </summary>
    public static void InvokeEnemyBossDied(ulong enemyUniqueIdentifier)
    {
        EnemyBossDied?.Invoke(enemyUniqueIdentifier);
    }

    /// <summary>
    /// maxLife and life are both int and are passed by position, so swapping them at a call site
    /// still compiles. For example, a call with (id, 500, 120) reaches handlers as maxLife 500 and
    /// life 120, while (id, 120, 500) would silently reverse them. Nothing here checks that life
    /// stays between zero and maxLife.
    /// </summary>
    public static void InvokeEnemyBossLifeChanged(ulong enemyUniqueIdentifier, int maxLife, int life)
    {
        EnemyBossLifeChanged?.Invoke(enemyUniqueIdentifier, maxLife, life);
    }

    /// <summary>
    /// This is the only boss event that carries the EnemyIdentifier. A handler that needs the
    /// enemy's kind during later life changes or death must store it here, keyed by the ulong.
    /// </summary>
    public static void InvokeEnemyBossLifeInitialized(EnemyIdentifier enemyIdentifier, ulong enemyUniqueIdentifier, int maxLife, int life)
    {
        EnemyBossLifeInitialized?.Invoke(enemyIdentifier, enemyUniqueIdentifier, maxLife, life);
    }

    public static void InvokeEnemyKillTrackerEntryUpdated(EnemyIdentifier enemyIdentifier, int count)
    {
        EnemyKillTrackerEntryUpdated?.Invoke(enemyIdentifier, count);
    }

    /// <summary>
    /// The dictionary is passed by reference, not copied. Every handler gets the same instance the
    /// caller holds, so a handler that keeps it sees the caller's later edits, and a handler that
    /// edits it changes it for the caller and for the handlers that run after it.
    /// </summary>
    public static void InvokeEnemyKillTrackerInitialized(System.Collections.Generic.Dictionary<EnemyIdentifier, int> tracker)
    {
        EnemyKillTrackerInitialized?.Invoke(tracker);
    }

    public static void InvokeEnemyLifeVisibleChanged(bool visible)
    {
        EnemyLifeVisibleChanged?.Invoke(visible);
    }

    public static void InvokeEnemyNamesVisibleChanged(bool visible)
    {
        EnemyNamesVisibleChanged?.Invoke(visible);
    }

    /// <summary>
    /// The source is nullable here but not in InvokeEntityDragInitiated. A completion can therefore
    /// arrive without a source, and a handler that compares it with the source stored at the start
    /// of the drag has to handle null.
    /// </summary>
    public static void InvokeEntityDragCompleted(DragSource? dragSource)
    {
        EntityDragCompleted?.Invoke(dragSource);
    }

    /// <summary>
    /// color is optional and defaults to null, so handlers receive null whenever the caller leaves
    /// it out and must choose their own fallback color. The texture is forwarded unchecked, null
    /// included.
    /// </summary>
    public static void InvokeEntityDragInitiated(DragSource dragSource, Texture2D texture, Color? color = null)
    {
        EntityDragInitiated?.Invoke(dragSource, texture, color);
    }

    public static void InvokeEquipmentItemSelected(EquipmentSlotType slotType, EquipmentItem equipmentItem)
    {
        EquipmentItemSelected?.Invoke(slotType, equipmentItem);
    }

    /// <summary>
    /// Entered carries the trigger's global position, but Exited does not. A handler that needs the
    /// position on exit must remember it from the matching Entered call, keyed by the trigger
    /// reference or the identifier string, the only values the two events share.
    /// </summary>
    public static void InvokeEventTriggerEntered(EventTrigger trigger, Vector2 globalPosition, string identifier)
    {
        EventTriggerEntered?.Invoke(trigger, globalPosition, identifier);
    }

    public static void InvokeEventTriggerExited(EventTrigger trigger, string identifier)
    {
        EventTriggerExited?.Invoke(trigger, identifier);
    }

    public static void InvokeFocusStateChanged(Player.FocusState focusState)
    {
        FocusStateChanged?.Invoke(focusState);
    }

    /// <summary>
    /// The position is a Godot Vector2 struct, so each handler gets its own copy and cannot alter
    /// the caller's value. Placement is described by an item, a position and a flip flag, whereas
    /// removal below carries only a string identifier.
    /// </summary>
    public static void InvokeFurnitureItemPlacementInitiated(CosmeticItem furnitureItem, Vector2 position, bool flipped)
    {
        FurnitureItemPlacementInitiated?.Invoke(furnitureItem, position, flipped);
    }

    /// <summary>
    /// Removal names its target only by this string. Handlers that track placed furniture need
    /// their own map from the string to the placed object, and an unknown or empty string is
    /// forwarded like any other.
    /// </summary>
    public static void InvokeFurnitureItemRemovalInitiated(string uniqueIdentifier)
    {
        FurnitureItemRemovalInitiated?.Invoke(uniqueIdentifier);
    }

    public static void InvokeFurnitureItemSelected(CosmeticItem furnitureItem)
    {
        FurnitureItemSelected?.Invoke(furnitureItem);
    }

    public static void InvokeFurniturePreviewCancelled()
    {
        FurniturePreviewCancelled?.Invoke();
    }

    /// <summary>
    /// The flag is forwarded unchanged. This class does not distinguish a full exit from a partial
    /// one; each handler decides what fullExit means for its own cleanup.
    /// </summary>
    public static void InvokeGameExited(bool fullExit)
    {
        GameExited?.Invoke(fullExit);
    }

    public static void InvokeGameServerVerificationFailed()
    {
        GameServerVerificationFailed?.Invoke();
    }

    public static void InvokeGroundSurfaceChanged(Surface surface)
    {
        GroundSurfaceChanged?.Invoke(surface);
    }

    public static void InvokeInventoryItemSelected(int itemSlotIndex, Item item)
    {
        InventoryItemSelected?.Invoke(itemSlotIndex, item);
    }

    public static void InvokeInvitePlayerInitiated()
    {
        InvitePlayerInitiated?.Invoke();
    }

    /// <summary>
    /// Activation passes the item but no bar index, while clearing passes only an index. A handler
    /// therefore cannot link an activation to a particular bar slot from these arguments alone.
    /// </summary>
    public static void InvokeItemBarSlotActivated(Item item)
    {
        ItemBarSlotActivated?.Invoke(item);
    }

    public static void InvokeItemBarSlotCleared(int index)
    {
        ItemBarSlotCleared?.Invoke(index);
    }

    /// <summary>
    /// The save flag is only forwarded. This class stores nothing, so whether an update is
    /// persisted depends entirely on how the handlers read the flag. A caller that restores bars at
    /// startup can pass false to make that difference visible to handlers.
    /// </summary>
    public static void InvokeItemBarSlotUpdated(int index, Item item, bool save)
    {
        ItemBarSlotUpdated?.Invoke(index, item, save);
    }

    public static void InvokeKeyBindingsLoaded()
    {
        KeyBindingsLoaded?.Invoke();
    }

    /// <summary>
    /// The action arrives as a Godot StringName and the key as a plain string. Handlers comparing
    /// actions should compare StringName values rather than convert the action to a string each
    /// time.
    /// </summary>
    public static void InvokeKeyBindingSet(StringName action, string key)
    {
        KeyBindingSet?.Invoke(action, key);
    }

    public static void InvokeMerchantButtonPressed(NpcIdentifier merchantIdentifier)
    {
        MerchantButtonPressed?.Invoke(merchantIdentifier);
    }

    /// <summary>
    /// Unlike the premium variant below, this request carries a bundleQuantity. Nothing here
    /// rejects zero or negative quantities, so a handler that prices by quantity sees whatever
    /// value the caller passed.
    /// </summary>
    public static void InvokeMerchantPurchaseRequested(NpcIdentifier merchantIdentifier, MerchantInventoryCategory category, ItemIdentifier itemIdentifier, int bundleQuantity, CosmeticColor cosmeticColor)
    {
        MerchantPurchaseRequested?.Invoke(merchantIdentifier, category, itemIdentifier, bundleQuantity, cosmeticColor);
    }

    public static void InvokeMerchantPremiumPurchaseRequested(NpcIdentifier merchantIdentifier, MerchantInventoryCategory category, ItemIdentifier itemIdentifier, CosmeticColor cosmeticColor)
    {
        MerchantPremiumPurchaseRequested?.Invoke(merchantIdentifier, category, itemIdentifier, cosmeticColor);
    }

    public static void InvokeMinimapUpdated(bool minimapVisible, Vector2 minimapPosition)
    {
        MinimapUpdated?.Invoke(minimapVisible, minimapPosition);
    }

    public static void InvokeNewMapLoaded(Map map)
    {
        NewMapLoaded?.Invoke(map);
    }

    public static void InvokeNpcInteractionEnded(NpcIdentifier npcIdentifier)
    {
        NpcInteractionEnded?.Invoke(npcIdentifier);
    }

    /// <summary>
    /// Available quests arrive as a List, which keeps order and allows duplicates; completable
    /// quests arrive as a HashSet, which has neither. A handler that lists both in one order has to
    /// impose that order itself, and both collections are the caller's own instances.
    /// </summary>
    public static void InvokeNpcInteractionInitiated(NpcTemplate npcTemplate, System.Collections.Generic.List<QuestIdentifier> availableQuests, System.Collections.Generic.HashSet<QuestIdentifier> completableQuests)
    {
        NpcInteractionInitiated?.Invoke(npcTemplate, availableQuests, completableQuests);
    }

    /// <summary>
    /// The prompt index is a bare int with no bounds check. A handler that indexes a prompt list
    /// with it must verify the range, since negative or too-large values pass straight through.
    /// </summary>
    public static void InvokeNpcPromptSelected(int promptIndex)
    {
        NpcPromptSelected?.Invoke(promptIndex);
    }

    public static void InvokePartyBannerColorChanged(PartyBanner.BannerColor partyBannerColor)
    {
        PartyBannerColorChanged?.Invoke(partyBannerColor);
    }

    public static void InvokePartyBannerIconChanged(PartyBanner.BannerIcon partyBannerIcon)
    {
        PartyBannerIconChanged?.Invoke(partyBannerIcon);
    }

    public static void InvokePartyCreated(PartyState partyState)
    {
        PartyCreated?.Invoke(partyState);
    }

    public static void InvokePartyQuestCompleted()
    {
        PartyQuestCompleted?.Invoke();
    }

    /// <summary>
    /// The uint identifier lets a handler tell one party quest run from another. The later party
    /// quest events carry no identifier at all, so handlers that need it must keep the value from
    /// this call.
    /// </summary>
    public static void InvokePartyQuestInitiated(uint uniqueIdentifier, PartyQuest partyQuest)
    {
        PartyQuestInitiated?.Invoke(uniqueIdentifier, partyQuest);
    }

    public static void InvokePartyQuestObjectivesChanged(System.Collections.Generic.List<QuestObjective> objectives)
    {
        PartyQuestObjectivesChanged?.Invoke(objectives);
    }

    public static void InvokePartyQuestObjectivesCompleted()
    {
        PartyQuestObjectivesCompleted?.Invoke();
    }

    public static void InvokePartyQuestRemoved()
    {
        PartyQuestRemoved?.Invoke();
    }

    public static void InvokePartyQuestTrackerEntrySelected()
    {
        PartyQuestTrackerEntrySelected?.Invoke();
    }

    public static void InvokePartyQuestTrackingToggled()
    {
        PartyQuestTrackingToggled?.Invoke();
    }

    public static void InvokePartyWithdrawn()
    {
        PartyWithdrawn?.Invoke();
    }

    /// <summary>
    /// The member identifier is a long and the name a string, both forwarded with the change type.
    /// A handler that keys members by identifier should not rely on the name being unique or
    /// non-null.
    /// </summary>
    public static void InvokePartyMemberChanged(PartyChangeType partyChangeType, long partyMemberId, string characterName)
    {
        PartyMemberChanged?.Invoke(partyChangeType, partyMemberId, characterName);
    }

    public static void InvokePlayerActionFailed(PlayerActionFailureReason reason)
    {
        PlayerActionFailed?.Invoke(reason);
    }

    public static void InvokePlayerActionInitiated(PlayerAction playerAction)
    {
        PlayerActionInitiated?.Invoke(playerAction);
    }

    public static void InvokePlayerActiveEnemySpiritChanged(EnemyIdentifier enemyIdentifier)
    {
        PlayerActiveEnemySpiritChanged?.Invoke(enemyIdentifier);
    }

    /// <summary>
    /// The outer dictionary and every List inside it are shared references, not copies. Changing
    /// one quest's objective list in a handler changes it for the caller and for every other
    /// handler of this call.
    /// </summary>
    public static void InvokePlayerActiveQuestsChanged(System.Collections.Generic.Dictionary<QuestIdentifier, System.Collections.Generic.List<QuestObjective>> activeQuests)
    {
        PlayerActiveQuestsChanged?.Invoke(activeQuests);
    }

    /// <summary>
    /// On add the inventory slot index is a plain int, while existingSlotQuantity may be null.
    /// Handlers should treat null as the absence of a quantity, not as zero, because nothing here
    /// converts one into the other.
    /// </summary>
    public static void InvokePlayerAddStorageItemInitiated(int storageSlotIndex, Item item, int itemSlotIndex, int? existingSlotQuantity)
    {
        PlayerAddStorageItemInitiated?.Invoke(storageSlotIndex, item, itemSlotIndex, existingSlotQuantity);
    }

    public static void InvokePlayerAreaEffectFailed(AreaEffectFailureReason reason)
    {
        PlayerAreaEffectFailed?.Invoke(reason);
    }

    public static void InvokePlayerBarsInverted(bool inverted)
    {
        PlayerBarsInverted?.Invoke(inverted);
    }

    public static void InvokePlayerBestiaryEntryUpdated(EnemyIdentifier enemyIdentifier, int spiritLevel)
    {
        PlayerBestiaryEntryUpdated?.Invoke(enemyIdentifier, spiritLevel);
    }

    /// <summary>
    /// This has the same argument type as PlayerBestiaryUpdated but is a separate event. A handler
    /// attached to only one of them never hears the other, so a subscriber that wants the whole map
    /// at every point must attach to both, plus PlayerBestiaryEntryUpdated for single entries.
    /// </summary>
    public static void InvokePlayerBestiaryInitialized(System.Collections.Generic.Dictionary<EnemyIdentifier, int> bestiary)
    {
        PlayerBestiaryInitialized?.Invoke(bestiary);
    }

    public static void InvokePlayerBestiaryUpdated(System.Collections.Generic.Dictionary<EnemyIdentifier, int> bestiary)
    {
        PlayerBestiaryUpdated?.Invoke(bestiary);
    }

    /// <summary>
    /// Both floats are forwarded unchecked. A zero or negative duration and any multiplier value
    /// reach every handler unchanged, so expiry and scaling rules live entirely in the handlers.
    /// </summary>
    public static void InvokePlayerBuffAdded(StatModifier effect, float multiplier, float duration)
    {
        PlayerBuffAdded?.Invoke(effect, multiplier, duration);
    }

    public static void InvokePlayerBuffsCleared()
    {
        PlayerBuffsCleared?.Invoke();
    }

    public static void InvokePlayerClassChanged(CharacterClass characterClass)
    {
        PlayerClassChanged?.Invoke(characterClass);
    }

    public static void InvokePlayerConsumablesInventoryChanged(System.Collections.Generic.List<ConsumableItem> consumablesInventory)
    {
        PlayerConsumablesInventoryChanged?.Invoke(consumablesInventory);
    }

    public static void InvokePlayerConsumablesInventorySlotsChanged(System.Collections.Generic.List<ConsumablesInventoryModifiedSlot> slots)
    {
        PlayerConsumablesInventorySlotsChanged?.Invoke(slots);
    }

    public static void InvokePlayerConsumableItemQuantityChanged(ItemIdentifier itemIdentifier)
    {
        PlayerConsumableItemQuantityChanged?.Invoke(itemIdentifier);
    }

    /// <summary>
    /// Equipping always names an inventory slot with a plain int. The unequip and cleared events
    /// below take int? instead, so their handlers must accept a null slot index.
    /// </summary>
    public static void InvokePlayerCosmeticEquipped(CosmeticSlotType slotType, CosmeticItem item, int inventorySlotIndex)
    {
        PlayerCosmeticEquipped?.Invoke(slotType, item, inventorySlotIndex);
    }

    public static void InvokePlayerCosmeticUnequipped(CosmeticSlotType slotType, int? inventorySlotIndex)
    {
        PlayerCosmeticUnequipped?.Invoke(slotType, inventorySlotIndex);
    }

    public static void InvokePlayerCosmeticsChanged(System.Collections.Generic.Dictionary<CosmeticSlotType, CosmeticItem> cosmetics)
    {
        PlayerCosmeticsChanged?.Invoke(cosmetics);
    }

    public static void InvokePlayerCosmeticsInventoryChanged(System.Collections.Generic.List<CosmeticItem> cosmeticsInventory)
    {
        PlayerCosmeticsInventoryChanged?.Invoke(cosmeticsInventory);
    }

    public static void InvokePlayerCosmeticsInventorySlotsChanged(System.Collections.Generic.List<CosmeticsInventoryModifiedSlot> slots)
    {
        PlayerCosmeticsInventorySlotsChanged?.Invoke(slots);
    }

    /// <summary>
    /// This has the same signature as PlayerCosmeticUnequipped but is a separate event. Raising one
    /// never raises the other, so a handler that must react to both ways a cosmetic slot becomes
    /// empty has to subscribe to both.
    /// </summary>
    public static void InvokePlayerCosmeticSlotCleared(CosmeticSlotType slotType, int? inventorySlotIndex)
    {
        PlayerCosmeticSlotCleared?.Invoke(slotType, inventorySlotIndex);
    }

    public static void InvokePlayerCraftingRecipeAdded(ItemIdentifier itemIdentifier)
    {
        PlayerCraftingRecipeAdded?.Invoke(itemIdentifier);
    }

    public static void InvokePlayerCraftingRecipesUpdated(System.Collections.Generic.Dictionary<ItemIdentifier, int> craftingRecipes)
    {
        PlayerCraftingRecipesUpdated?.Invoke(craftingRecipes);
    }

    public static void InvokePlayerCraftingUniqueRequirementFilled(ItemIdentifier itemIdentifier, string uniqueIdentifier)
    {
        PlayerCraftingUniqueRequirementFilled?.Invoke(itemIdentifier, uniqueIdentifier);
    }

    /// <summary>
    /// Both arguments are int and are passed by position, so a call that swaps them still compiles.
    /// For example, InvokePlayerCurrencyChanged(1250, -50) reaches handlers with currency 1250 and
    /// amount -50. Premium currency uses the same argument shape through a separate event below,
    /// and handlers of one never hear the other.
    /// </summary>
    public static void InvokePlayerCurrencyChanged(int currency, int amount)
    {
        PlayerCurrencyChanged?.Invoke(currency, amount);
    }

    public static void InvokePlayerPremiumCurrencyChanged(int premiumCurrency, int amount)
    {
        PlayerPremiumCurrencyChanged?.Invoke(premiumCurrency, amount);
    }

    /// <summary>
    /// The damage value is forwarded without a sign or range check. The position is a copied
    /// Vector2, so a handler that keeps it holds the position as it was at the call, not a live
    /// one.
    /// </summary>
    public static void InvokePlayerDamaged(int damage, Vector2 playerGlobalPosition)
    {
        PlayerDamaged?.Invoke(damage, playerGlobalPosition);
    }

    public static void InvokePlayerDied()
    {
        PlayerDied?.Invoke();
    }

    public static void InvokePlayerEnemySpiritChanged(EnemyIdentifier enemyIdentifier)
    {
        PlayerEnemySpiritChanged?.Invoke(enemyIdentifier);
    }

    public static void InvokePlayerEnemySpiritSummoned(EnemyIdentifier enemyIdentifier)
    {
        PlayerEnemySpiritSummoned?.Invoke(enemyIdentifier);
    }

    public static void InvokePlayerEquipmentChanged(System.Collections.Generic.Dictionary<EquipmentSlotType, EquipmentItem> equipment)
    {
        PlayerEquipmentChanged?.Invoke(equipment);
    }

    public static void InvokePlayerEquipmentSlotChanged(EquipmentSlotType slotType, EquipmentItem equipmentItem)
    {
        PlayerEquipmentSlotChanged?.Invoke(slotType, equipmentItem);
    }

    /// <summary>
    /// The slot index is int?, so an enhancement applied outside an inventory slot reaches handlers
    /// as null. The item source, unlike the one in EntityDragCompleted, is not nullable here.
    /// </summary>
    public static void InvokePlayerEquipmentEnhancementApplied(ItemIdentifier itemIdentifier, int? slotIndex, string uniqueIdentifier, DragSource itemSource)
    {
        PlayerEquipmentEnhancementApplied?.Invoke(itemIdentifier, slotIndex, uniqueIdentifier, itemSource);
    }

    public static void InvokePlayerEquipmentEnhancementInitiated(ItemIdentifier enhancementItemIdentifier, int? inventorySlotIndex)
    {
        PlayerEquipmentEnhancementInitiated?.Invoke(enhancementItemIdentifier, inventorySlotIndex);
    }

    public static void InvokePlayerEquipmentEquipped(EquipmentSlotType slotType, EquipmentItem item, int inventorySlotIndex)
    {
        PlayerEquipmentEquipped?.Invoke(slotType, item, inventorySlotIndex);
    }

    public static void InvokePlayerEquipmentInventoryChanged(System.Collections.Generic.List<EquipmentItem> equipmentInventory)
    {
        PlayerEquipmentInventoryChanged?.Invoke(equipmentInventory);
    }

    public static void InvokePlayerEquipmentInventorySlotsChanged(System.Collections.Generic.List<EquipmentInventoryModifiedSlot> slots)
    {
        PlayerEquipmentInventorySlotsChanged?.Invoke(slots);
    }

    public static void InvokePlayerEquipmentSlotCleared(EquipmentSlotType slotType, int? inventorySlotIndex)
    {
        PlayerEquipmentSlotCleared?.Invoke(slotType, inventorySlotIndex);
    }

    /// <summary>
    /// This mirrors PlayerCosmeticUnequipped for equipment: the slot index may be null.
    /// PlayerEquipmentSlotCleared has the same signature but stays separate, so handlers needing
    /// both cases must attach to both.
    /// </summary>
    public static void InvokePlayerEquipmentUnequipped(EquipmentSlotType slotType, int? inventorySlotIndex)
    {
        PlayerEquipmentUnequipped?.Invoke(slotType, inventorySlotIndex);
    }

    /// <summary>
    /// All four values are int and positional, and nothing checks that they agree with each other.
    /// For example, a call with (40, 3, 300, 20) reaches handlers as 40 added, level 3, maximum 300
    /// and current 20. If the two middle arguments were swapped, handlers would read level 300
    /// without any error.
    /// </summary>
    public static void InvokePlayerExperienceChanged(int addedExperience, int updatedLevel, int updatedMaxExperience, int updatedExperience)
    {
        PlayerExperienceChanged?.Invoke(addedExperience, updatedLevel, updatedMaxExperience, updatedExperience);
    }

    public static void InvokePlayerFaceAnimationChanged(PlayerFaceAnimation faceAnimation)
    {
        PlayerFaceAnimationChanged?.Invoke(faceAnimation);
    }

    /// <summary>
    /// The global:: qualifier makes Player resolve to the type in the global namespace, not to any
    /// nested or same-named type in scope. The Player instance is handed to every handler by
    /// reference.
    /// </summary>
    public static void InvokePlayerInitialized(global::Player player)
    {
        PlayerInitialized?.Invoke(player);
    }

    public static void InvokePlayerInventoryCapacityExceeded(InventoryCategory category)
    {
        PlayerInventoryCapacityExceeded?.Invoke(category);
    }

    /// <summary>
    /// The target and dropped indices are both int and positional. Reversing them at a call site
    /// compiles and makes handlers swap in the opposite direction, with the same category applied
    /// to both slots.
    /// </summary>
    public static void InvokePlayerInventoryItemsSwapped(InventoryCategory inventoryCategory, int targetSlotIndex, int droppedSlotIndex)
    {
        PlayerInventoryItemsSwapped?.Invoke(inventoryCategory, targetSlotIndex, droppedSlotIndex);
    }

    public static void InvokePlayerInventorySortRequested()
    {
        PlayerInventorySortRequested?.Invoke();
    }

    /// <summary>
    /// The slot, category, item and quantity are forwarded together unchecked. A quantity of zero
    /// or one larger than the slot holds reaches handlers unchanged, and any stack arithmetic is
    /// done in the handlers.
    /// </summary>
    public static void InvokePlayerItemDestroyed(int itemSlotIndex, InventoryCategory inventoryCategory, ItemIdentifier itemIdentifier, int quantity)
    {
        PlayerItemDestroyed?.Invoke(itemSlotIndex, inventoryCategory, itemIdentifier, quantity);
    }

    public static void InvokePlayerItemPickedUp(ItemIdentifier itemIdentifier)
    {
        PlayerItemPickedUp?.Invoke(itemIdentifier);
    }

    public static void InvokePlayerLevelChanged(int level, bool isLevelUp)
    {
        PlayerLevelChanged?.Invoke(level, isLevelUp);
    }

    /// <summary>
    /// The life value and the projected replenishment are separate ints, forwarded in that order.
    /// Handlers must not treat the projection as already included in life unless the caller
    /// computes it that way.
    /// </summary>
    public static void InvokePlayerLifeChanged(int life, int projectedLifeReplenishment)
    {
        PlayerLifeChanged?.Invoke(life, projectedLifeReplenishment);
    }

    public static void InvokePlayerManaChanged(int mana)
    {
        PlayerManaChanged?.Invoke(mana);
    }

    public static void InvokePlayerMaxLifeChanged(int maxLife)
    {
        PlayerMaxLifeChanged?.Invoke(maxLife);
    }

    public static void InvokePlayerMaxManaChanged(int maxMana)
    {
        PlayerMaxManaChanged?.Invoke(maxMana);
    }

    public static void InvokePlayerMerchantPurchaseFailed(PurchaseFailureReason failureReason)
    {
        PlayerMerchantPurchaseFailed?.Invoke(failureReason);
    }

    public static void InvokePlayerMiscellaneousInventoryChanged(System.Collections.Generic.List<MiscellaneousItem> miscellaneousInventory)
    {
        PlayerMiscellaneousInventoryChanged?.Invoke(miscellaneousInventory);
    }

    public static void InvokePlayerMiscellaneousInventorySlotsChanged(System.Collections.Generic.List<MiscellaneousInventoryModifiedSlot> slots)
    {
        PlayerMiscellaneousInventorySlotsChanged?.Invoke(slots);
    }

    public static void InvokePlayerMiscellaneousItemQuantityChanged(ItemIdentifier itemIdentifier)
    {
        PlayerMiscellaneousItemQuantityChanged?.Invoke(itemIdentifier);
    }

    public static void InvokePlayerNameChanged(string playerName)
    {
        PlayerNameChanged?.Invoke(playerName);
    }

    /// <summary>
    /// The projected value is forwarded as a single int with no link to PlayerLifeChanged. Handlers
    /// that combine current and projected life must subscribe to both events and keep the last
    /// value of each.
    /// </summary>
    public static void InvokePlayerProjectedLifeValueChanged(int projectedLifeValue)
    {
        PlayerProjectedLifeValueChanged?.Invoke(projectedLifeValue);
    }

    public static void InvokePlayerProjectedManaValueChanged(int projectedManaValue)
    {
        PlayerProjectedManaValueChanged?.Invoke(projectedManaValue);
    }

    /// <summary>
    /// The first and third collections are HashSets and the middle one is a dictionary of lists,
    /// all passed as the caller's own instances. A quest could be present in more than one of them,
    /// and nothing here prevents that.
    /// </summary>
    public static void InvokePlayerQuestsChanged(System.Collections.Generic.HashSet<QuestIdentifier> availableQuests, System.Collections.Generic.Dictionary<QuestIdentifier, System.Collections.Generic.List<QuestObjective>> activeQuests, System.Collections.Generic.HashSet<QuestIdentifier> completedQuests)
    {
        PlayerQuestsChanged?.Invoke(availableQuests, activeQuests, completedQuests);
    }

    /// <summary>
    /// Unlike the add event, the inventory slot index here is int?, so a removal can arrive with no
    /// target slot. Handlers written for the add event cannot assume an index when reused for
    /// removal.
    /// </summary>
    public static void InvokePlayerRemoveStorageItemInitiated(int storageSlotIndex, Item item, int? itemSlotIndex, int? existingSlotQuantity)
    {
        PlayerRemoveStorageItemInitiated?.Invoke(storageSlotIndex, item, itemSlotIndex, existingSlotQuantity);
    }

    public static void InvokePlayerReportCompleted(bool success)
    {
        PlayerReportCompleted?.Invoke(success);
    }

    public static void InvokePlayerRespawned()
    {
        PlayerRespawned?.Invoke();
    }

    public static void InvokePlayerSpellCastCompleted()
    {
        PlayerSpellCastCompleted?.Invoke();
    }

    /// <summary>
    /// The cooldown is a double in the caller's units and is forwarded as is. A zero or negative
    /// duration is passed through, so any rule for ignoring it belongs to the handlers.
    /// </summary>
    public static void InvokePlayerSpellCooldownSet(SpellIdentifier spellIdentifier, double cooldownDuration)
    {
        PlayerSpellCooldownSet?.Invoke(spellIdentifier, cooldownDuration);
    }

    public static void InvokePlayerSpellFailed(SpellFailureReason reason)
    {
        PlayerSpellFailed?.Invoke(reason);
    }

    /// <summary>
    /// Spell levels are reported three ways: an increment naming only the spell, a change with the
    /// new level, and a full dictionary. A handler that keeps its own copy of the levels must apply
    /// increments itself, because only the other two events carry a level.
    /// </summary>
    public static void InvokePlayerSpellLevelIncremented(SpellIdentifier spellIdentifier)
    {
        PlayerSpellLevelIncremented?.Invoke(spellIdentifier);
    }

    public static void InvokePlayerSpellLevelChanged(SpellIdentifier spellIdentifier, int spellLevel)
    {
        PlayerSpellLevelChanged?.Invoke(spellIdentifier, spellLevel);
    }

    public static void InvokePlayerSpellLevelsChanged(System.Collections.Generic.Dictionary<SpellIdentifier, int> spellLevels)
    {
        PlayerSpellLevelsChanged?.Invoke(spellLevels);
    }

    public static void InvokePlayerSpellSelected(SpellIdentifier spellIdentifier)
    {
        PlayerSpellSelected?.Invoke(spellIdentifier);
    }

    public static void InvokePlayerSpellUnselected(SpellIdentifier spellIdentifier)
    {
        PlayerSpellUnselected?.Invoke(spellIdentifier);
    }

    /// <summary>
    /// Each appearance value has its own parameter type, so putting them in the wrong order fails
    /// to compile as long as those types differ. All six are forwarded together, so handlers always
    /// receive a complete set rather than a single changed field.
    /// </summary>
    public static void InvokePlayerSpriteDataChanged(SkinTone skinTone, FaceStyle faceStyle, MouthStyle mouthStyle, EyeColor eyeColor, HairStyle hairStyle, HairColor hairColor)
    {
        PlayerSpriteDataChanged?.Invoke(skinTone, faceStyle, mouthStyle, eyeColor, hairStyle, hairColor);
    }

    public static void InvokePlayerStatsChanged(PlayerStats playerStats)
    {
        PlayerStatsChanged?.Invoke(playerStats);
    }

    /// <summary>
    /// The duration is float?. A null value carries no duration at all, so handlers must check
    /// HasValue before reading it rather than treat null as zero.
    /// </summary>
    public static void InvokePlayerStatusAfflictionAdded(StatusAffliction statusAffliction, float? duration)
    {
        PlayerStatusAfflictionAdded?.Invoke(statusAffliction, duration);
    }

    public static void InvokePlayerStatusAfflictionRemoved(StatusAffliction statusAffliction)
    {
        PlayerStatusAfflictionRemoved?.Invoke(statusAffliction);
    }

    public static void InvokePlayerStorageChanged(System.Collections.Generic.List<Item> storageItems)
    {
        PlayerStorageChanged?.Invoke(storageItems);
    }

    /// <summary>
    /// The full storage list and the per-slot change list travel on separate events. A handler
    /// attached only to the slot event must already hold the full list from PlayerStorageChanged to
    /// apply the slot changes.
    /// </summary>
    public static void InvokePlayerStorageSlotsChanged(System.Collections.Generic.List<StorageModifiedSlot> storageSlots)
    {
        PlayerStorageSlotsChanged?.Invoke(storageSlots);
    }

    /// <summary>
    /// Three of the four arguments are int and positional. For example, a call with (2, category,
    /// 7, 5) reaches handlers as storage slot 2, item slot 7 and quantity 5, and swapping the two
    /// slot indices would still compile.
    /// </summary>
    public static void InvokePlayerStorageItemAdded(int storageSlotIndex, InventoryCategory inventoryCategory, int itemSlotIndex, int quantity)
    {
        PlayerStorageItemAdded?.Invoke(storageSlotIndex, inventoryCategory, itemSlotIndex, quantity);
    }

    public static void InvokePlayerTeleportInitiated()
    {
        PlayerTeleportInitiated?.Invoke();
    }

    public static void InvokePlayerUnallocatedSpellPointsChanged(int unallocatedSpellPoints)
    {
        PlayerUnallocatedSpellPointsChanged?.Invoke(unallocatedSpellPoints);
    }

    /// <summary>
    /// The item is named by its unique string together with its category and slot index. A handler
    /// can match on either the string or the slot, and nothing here checks that the two agree.
    /// </summary>
    public static void InvokePlayerUniqueItemDestroyed(InventoryCategory inventoryCategory, string uniqueItemIdentifier, int inventorySlotIndex)
    {
        PlayerUniqueItemDestroyed?.Invoke(inventoryCategory, uniqueItemIdentifier, inventorySlotIndex);
    }

    public static void InvokePlayerUnlockableSpellsChanged(System.Collections.Generic.HashSet<SpellIdentifier> unlockableSpells)
    {
        PlayerUnlockableSpellsChanged?.Invoke(unlockableSpells);
    }

    public static void InvokePortalEntered(PortalIdentifier portalIdentifier)
    {
        PortalEntered?.Invoke(portalIdentifier);
    }

    public static void InvokeQuestBoardButtonPressed(NpcIdentifier npcIdentifier)
    {
        QuestBoardButtonPressed?.Invoke(npcIdentifier);
    }

    public static void InvokeQuestCompletionRequested(QuestIdentifier questIdentifier, NpcIdentifier npcIdentifier)
    {
        QuestCompletionRequested?.Invoke(questIdentifier, npcIdentifier);
    }

    /// <summary>
    /// Completable quests arrive here as a List, whereas InvokeNpcInteractionInitiated passes them
    /// as a HashSet. Handlers for this event may therefore see duplicates and should not rely on
    /// set semantics.
    /// </summary>
    public static void InvokeQuestObjectivesCompleted(System.Collections.Generic.List<QuestIdentifier> completableQuests)
    {
        QuestObjectivesCompleted?.Invoke(completableQuests);
    }

    /// <summary>
    /// The quest index is a bare int paired with a QuestState. The index is meaningful only against
    /// whatever list the caller built, and nothing here checks its range.
    /// </summary>
    public static void InvokeQuestSelected(int questIndex, QuestState questState)
    {
        QuestSelected?.Invoke(questIndex, questState);
    }

    public static void InvokeQuestTrackerEntrySelected(QuestIdentifier questIdentifier)
    {
        QuestTrackerEntrySelected?.Invoke(questIdentifier);
    }

    /// <summary>
    /// partyQuestTracked is bool?, giving three states: true, false and null. Handlers must treat
    /// null as its own case, not as false.
    /// </summary>
    public static void InvokeQuestTrackerUpdated(bool questTrackerVisible, Vector2 questTrackerPosition, System.Collections.Generic.HashSet<QuestIdentifier> questIdentifiers, bool? partyQuestTracked)
    {
        QuestTrackerUpdated?.Invoke(questTrackerVisible, questTrackerPosition, questIdentifiers, partyQuestTracked);
    }

    public static void InvokeQuestTrackingToggled(QuestIdentifier questIdentifier)
    {
        QuestTrackingToggled?.Invoke(questIdentifier);
    }

    public static void InvokeRegistrationFailed()
    {
        RegistrationFailed?.Invoke();
    }

    /// <summary>
    /// The email string is handed unchanged to every attached handler, so each handler receives
    /// that value.
    /// </summary>
    public static void InvokeRegistrationSucceeded(string email)
    {
        RegistrationSucceeded?.Invoke(email);
    }

    public static void InvokeSceneTransitionCompleted()
    {
        SceneTransitionCompleted?.Invoke();
    }

    public static void InvokeSpellBarSlotCleared(int index)
    {
        SpellBarSlotCleared?.Invoke(index);
    }

    /// <summary>
    /// This mirrors InvokeItemBarSlotUpdated with a SpellIdentifier in place of an Item. The save
    /// flag is likewise only forwarded, and the index is not range-checked.
    /// </summary>
    public static void InvokeSpellBarSlotUpdated(int index, SpellIdentifier spellIdentifier, bool save)
    {
        SpellBarSlotUpdated?.Invoke(index, spellIdentifier, save);
    }

    /// <summary>
    /// The target position is a nullable Vector2. Null means no target was given, so handlers must
    /// check HasValue before moving anything.
    /// </summary>
    public static void InvokeTeleportEntered(Vector2? targetPosition)
    {
        TeleportEntered?.Invoke(targetPosition);
    }

    /// <summary>
    /// Like every wrapper here, this returns nothing, so the caller cannot tell whether any handler
    /// ran or what it did.
    /// </summary>
    public static void InvokeVisualHelperTriggered(VisualHelper visualHelper)
    {
        VisualHelperTriggered?.Invoke(visualHelper);
    }
}

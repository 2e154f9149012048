/*
 * Declares delegate types that fix the parameter lists for notifications about merchants, maps,
 * NPCs, parties, the player's inventories, stats, spells and quests, and key bindings. None of the
 * types carry behaviour. An event declared with one of them can only be raised, and handled, with
 * a matching argument list, so changing a signature here changes every raiser and handler that
 * uses it. Lists, dictionaries and sets are passed as references, so the code that raises an event
 * and every handler share the same instance.
 */
using System.Collections.Generic;
using Godot;

/* Event delegates.
 */
public delegate void MerchantButtonPressedEventHandler(NpcIdentifier merchantIdentifier);
public delegate void MinimapUpdatedEventHandler(bool minimapVisible, Vector2 minimapPosition);
public delegate void NewMapLoadedEventHandler(Map map);
public delegate void NpcInteractionEndedEventHandler(NpcIdentifier npcIdentifier);
/// <summary>
/// The available quests arrive as an ordered List and the completable ones as a HashSet, which
/// suits membership checks. Both are references to the caller's collections, so a handler that
/// mutates them changes the caller's data.
/// </summary>
public delegate void NpcInteractionInitiatedEventHandler(NpcTemplate npcTemplate, List<QuestIdentifier> availableQuests, HashSet<QuestIdentifier> completableQuests);
public delegate void NpcPromptSelectedEventHandler(int promptIndex);
/// <summary>
/// The colour and icon types are nested inside PartyBanner, so these signatures depend on that
/// class.
/// </summary>
public delegate void PartyBannerColorChangedEventHandler(PartyBanner.BannerColor partyBannerColor);
public delegate void PartyBannerIconChangedEventHandler(PartyBanner.BannerIcon partyBannerIcon);
public delegate void PartyCreatedEventHandler(PartyState partyState);
/// <summary>
/// The member id is a long, and the PartyChangeType argument tells the handler which of the five
/// kinds of change occurred.
/// </summary>
public delegate void PartyMemberChangedEventHandler(PartyChangeType partyChangeType, long partyMemberId, string characterName);
public delegate void PartyQuestCompletedEventHandler();
public delegate void PartyQuestInitiatedEventHandler(uint uniqueIdentifier, PartyQuest partyQuest);
public delegate void PartyQuestObjectivesChangedEventHandler(List<QuestObjective> objectives);
public delegate void PartyQuestTrackerEntrySelectedEventHandler();
public delegate void PartyQuestTrackingToggledEventHandler();
public delegate void PartyQuestObjectivesCompletedEventHandler();
public delegate void PartyQuestRemovedEventHandler();
public delegate void PartyWithdrawnEventHandler();
public delegate void PlayerActionFailedEventHandler(PlayerActionFailureReason reason);
public delegate void PlayerActionInitiatedEventHandler(PlayerAction playerAction);
public delegate void PlayerActiveEnemySpiritChangedEventHandler(EnemyIdentifier enemyIdentifier);
/// <summary>
/// The dictionary maps each active quest to its objective list. Handlers receive the raiser's own
/// instance, not a snapshot.
/// </summary>
public delegate void PlayerActiveQuestsChangedEventHandler(Dictionary<QuestIdentifier, List<QuestObjective>> activeQuests);
/// <summary>
/// Both existingSlotQuantity here and itemSlotIndex in the remove variant are nullable, so handlers
/// must cope with a call that carries no value.
/// </summary>
public delegate void PlayerAddStorageItemInitiatedEventHandler(int storageSlotIndex, Item item, int itemSlotIndex, int? existingSlotQuantity);
public delegate void PlayerAreaEffectFailedEventHandler(AreaEffectFailureReason reason);
public delegate void PlayerBarsInvertedEventHandler(bool inverted);
public delegate void PlayerBestiaryEntryUpdatedEventHandler(EnemyIdentifier enemyIdentifier, int spiritLevel);
public delegate void PlayerBestiaryInitializedEventHandler(Dictionary<EnemyIdentifier, int> bestiary);
public delegate void PlayerBuffAddedEventHandler(StatModifier effect, float multiplier, float duration);
public delegate void PlayerBuffsClearedEventHandler();
public delegate void PlayerClassChangedEventHandler(CharacterClass characterClass);
public delegate void PlayerConsumableItemQuantityChangedEventHandler(ItemIdentifier itemIdentifier);
public delegate void PlayerConsumablesInventoryChangedEventHandler(List<ConsumableItem> consumablesInventory);
public delegate void PlayerConsumablesInventorySlotsChangedEventHandler(List<ConsumablesInventoryModifiedSlot> slots);
public delegate void PlayerCosmeticEquippedEventHandler(CosmeticSlotType slotType, CosmeticItem item, int inventorySlotIndex);
/// <summary>
/// The nullable slot index means a cleared or unequipped cosmetic, or equipment piece in the
/// matching equipment delegates, may be reported without an inventory position.
/// </summary>
public delegate void PlayerCosmeticSlotClearedEventHandler(CosmeticSlotType slotType, int? inventorySlotIndex);
public delegate void PlayerCosmeticUnequippedEventHandler(CosmeticSlotType slotType, int? inventorySlotIndex);
public delegate void PlayerCosmeticsChangedEventHandler(Dictionary<CosmeticSlotType, CosmeticItem> cosmetics);
public delegate void PlayerCosmeticsInventoryChangedEventHandler(List<CosmeticItem> cosmeticsInventory);
public delegate void PlayerCosmeticsInventorySlotsChangedEventHandler(List<CosmeticsInventoryModifiedSlot> slots);
public delegate void PlayerCraftingRecipeAddedEventHandler(ItemIdentifier itemIdentifier);
public delegate void PlayerCraftingRecipesUpdatedEventHandler(Dictionary<ItemIdentifier, int> craftingRecipes);
public delegate void PlayerCraftingUniqueRequirementFilledEventHandler(ItemIdentifier itemIdentifier, string uniqueIdentifier);
/// <summary>
/// Both parameters are int, so swapped arguments still compile. Raisers must keep the order
/// currency, then amount, and the same applies to the premium currency delegate.
/// </summary>
public delegate void PlayerCurrencyChangedEventHandler(int currency, int amount);
public delegate void PlayerDamagedEventHandler(int damage, Vector2 playerGlobalPosition);
public delegate void PlayerDiedEventHandler();
public delegate void PlayerEnemySpiritChangedEventHandler(EnemyIdentifier enemyIdentifier);
public delegate void PlayerEnemySpiritSummonedEventHandler(EnemyIdentifier enemyIdentifier);
public delegate void PlayerEquipmentChangedEventHandler(Dictionary<EquipmentSlotType, EquipmentItem> equipment);
/// <summary>
/// The slot index is nullable while the unique identifier and DragSource always have to be
/// supplied.
/// </summary>
public delegate void PlayerEquipmentEnhancementAppliedEventHandler(ItemIdentifier itemIdentifier, int? slotIndex, string uniqueIdentifier, DragSource itemSource);
public delegate void PlayerEquipmentEnhancementInitiatedEventHandler(ItemIdentifier enhancementItemIdentifier, int? inventorySlotIndex);
public delegate void PlayerEquipmentEquippedEventHandler(EquipmentSlotType slotType, EquipmentItem item, int inventorySlotIndex);
public delegate void PlayerEquipmentInventoryChangedEventHandler(List<EquipmentItem> equipmentInventory);
public delegate void PlayerEquipmentInventorySlotsChangedEventHandler(List<EquipmentInventoryModifiedSlot> slots);
public delegate void PlayerEquipmentSlotChangedEventHandler(EquipmentSlotType slotType, EquipmentItem equipmentItem);
public delegate void PlayerEquipmentSlotClearedEventHandler(EquipmentSlotType slotType, int? inventorySlotIndex);
public delegate void PlayerEquipmentUnequippedEventHandler(EquipmentSlotType slotType, int? inventorySlotIndex);
/// <summary>
/// Four int parameters in a fixed order: added experience, level, max experience, experience. The
/// compiler cannot catch a transposition.
/// </summary>
public delegate void PlayerExperienceChangedEventHandler(int addedExperience, int updatedLevel, int updatedMaxExperience, int updatedExperience);
public delegate void PlayerFaceAnimationChangedEventHandler(PlayerFaceAnimation faceAnimation);
public delegate void PlayerInitializedEventHandler(Player player);
public delegate void PlayerInventoryCapacityExceededEventHandler(InventoryCategory category);
public delegate void PlayerInventoryItemsSwappedEventHandler(InventoryCategory inventoryCategory, int targetSlotIndex, int droppedSlotIndex);
public delegate void PlayerInventorySortRequestedEventHandler();
public delegate void PlayerItemDestroyedEventHandler(int itemSlotIndex, InventoryCategory inventoryCategory, ItemIdentifier itemIdentifier, int quantity);
public delegate void PlayerItemPickedUpEventHandler(ItemIdentifier itemIdentifier);
public delegate void PlayerLevelChangedEventHandler(int level, bool isLevelUp);
/// <summary>
/// The life value and the projected replenishment travel together, so one event updates both.
/// </summary>
public delegate void PlayerLifeChangedEventHandler(int life, int projectedLifeReplenishment);
public delegate void PlayerManaChangedEventHandler(int mana);
public delegate void PlayerMaxLifeChangedEventHandler(int maxLife);
public delegate void PlayerMaxManaChangedEventHandler(int maxMana);
public delegate void PlayerMerchantPurchaseFailedEventHandler(PurchaseFailureReason failureReason);
public delegate void PlayerMiscellaneousInventoryChangedEventHandler(List<MiscellaneousItem> miscellaneousInventory);
public delegate void PlayerMiscellaneousInventorySlotsChangedEventHandler(List<MiscellaneousInventoryModifiedSlot> slots);
public delegate void PlayerMiscellaneousItemQuantityChangedEventHandler(ItemIdentifier itemIdentifier);
public delegate void PlayerNameChangedEventHandler(string playerName);
public delegate void PlayerPremiumCurrencyChangedEventHandler(int premiumCurrency, int amount);
public delegate void PlayerQuestsChangedEventHandler(HashSet<QuestIdentifier> availableQuests, Dictionary<QuestIdentifier, List<QuestObjective>> activeQuests, HashSet<QuestIdentifier> completedQuests);
/// <summary>
/// This name and the next lack the EventHandler suffix, and code elsewhere must use them exactly as
/// written.
/// </summary>
public delegate void PlayerProjectedLifeValueChanged(int projectedLifeValue);
public delegate void PlayerProjectedManaValueChanged(int projectedManaValue);
public delegate void PlayerReportCompletedEventHandler(bool success);
public delegate void PlayerRemoveStorageItemInitiatedEventHandler(int storageSlotIndex, Item item, int? itemSlotIndex, int? existingSlotQuantity);
public delegate void PlayerRespawnedEventHandler();
public delegate void PlayerSpellFailedEventHandler(SpellFailureReason reason);
public delegate void PlayerSpellCastCompletedEventHandler();
/// <summary>
/// The cooldown is a double, and this signature does not state its unit.
/// </summary>
public delegate void PlayerSpellCooldownSetEventHandler(SpellIdentifier spellIdentifier, double cooldownDuration);
public delegate void PlayerSpellLevelChangedEventHandler(SpellIdentifier spellIdentifier, int spellLevel);
public delegate void PlayerSpellLevelIncrementedEventHandler(SpellIdentifier spellIdentifier);
public delegate void PlayerSpellLevelsChangedEventHandler(Dictionary<SpellIdentifier, int> spellLevels);
public delegate void PlayerSpellSelectedEventHandler(SpellIdentifier spellIdentifier);
public delegate void PlayerSpellUnselectedEventHandler(SpellIdentifier spellIdentifier);
/// <summary>
/// Six appearance values passed positionally in the order skin tone, face, mouth, eye colour, hair
/// style, hair colour.
/// </summary>
public delegate void PlayerSpriteDataChangedEventHandler(SkinTone skinTone, FaceStyle faceStyle, MouthStyle mouthStyle, EyeColor eyeColor, HairStyle hairStyle, HairColor hairColor);
public delegate void PlayerStatsChangedEventHandler(PlayerStats playerStats);
/// <summary>
/// The duration is nullable, so handlers must accept an affliction added with no duration.
/// </summary>
public delegate void PlayerStatusAfflictionAddedEventHandler(StatusAffliction statusAffliction, float? duration);
public delegate void PlayerStatusAfflictionRemovedEventHandler(StatusAffliction statusAffliction);
public delegate void PlayerStorageItemAddedEventHandler(int storageSlotIndex, InventoryCategory inventoryCategory, int itemSlotIndex, int quantity);
public delegate void PlayerStorageChangedEventHandler(List<Item> storageItems);
public delegate void PlayerStorageSlotsChangedEventHandler(List<StorageModifiedSlot> slots);
public delegate void PlayerTeleportInitiatedEventHandler();
public delegate void PlayerUnallocatedSpellPointsChangedEventHandler(int unallocatedSpellPoints);
public delegate void PlayerUniqueItemDestroyedEventHandler(InventoryCategory inventoryCategory, string uniqueIdentifier, int inventorySlotIndex);
public delegate void PlayerUnlockableSpellsChangedEventHandler(HashSet<SpellIdentifier> unlockableSpells);
public delegate void PortalEnteredEventHandler(PortalIdentifier portalIdentifier);

/// <summary>
/// Every purchase request carries a CosmeticColor, whatever the category, since the parameter is
/// neither nullable nor optional.
/// </summary>
public delegate void MerchantPurchaseRequestedEventHandler(NpcIdentifier merchantIdentifier, MerchantInventoryCategory category, ItemIdentifier itemIdentifier, int bundleQuantity, CosmeticColor cosmeticColor);
/// <summary>
/// The action is a Godot StringName while the key is a plain string.
/// </summary>
public delegate void KeyBindingSetEventHandler(StringName action, string key);
/// <summary>
/// Carries no arguments, so handlers can learn the loaded bindings only from elsewhere.
/// </summary>
public delegate void KeyBindingsLoadedEventHandler();

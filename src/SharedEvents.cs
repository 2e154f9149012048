/*
 * Declares delegate types that fix the parameter lists of events across drag and drop, the item
 * bar, inventory, login, chat, enemies, furniture and settings. They carry no behaviour of their
 * own, and a handler must match a signature exactly. Several signatures pass nullable values or
 * bare identifiers that listeners have to interpret or track themselves.
 */
using System.Collections.Generic;
using Godot;

/// <summary>
/// Color is nullable, so a drag can start with no tint.
/// </summary>
public delegate void EntityDragInitiatedEventHandler(DragSource dragSource, Texture2D texture, Color? color);
/// <summary>
/// The source is nullable, so handlers must also accept a completion that carries no DragSource.
/// </summary>
public delegate void EntityDragCompletedEventHandler(DragSource? dragSource);
public delegate void ItemBarSlotActivatedEventHandler(Item item);
/// <summary>
/// Carries the slot index together with the item and a save flag, while the cleared event passes
/// only the index.
/// </summary>
public delegate void ItemBarSlotUpdatedEventHandler(int index, Item item, bool save);
public delegate void ItemBarSlotClearedEventHandler(int index);
public delegate void InventoryItemSelectedEventHandler(int itemSlotIndex, Item item);
public delegate void EquipmentItemSelectedEventHandler(EquipmentSlotType slotType, EquipmentItem item);
public delegate void CosmeticItemSelectedEventHandler(CosmeticSlotType slotType, CosmeticItem item);
public delegate void DisplayMarginChangedEventHandler(int margin);
public delegate void AuthenticationCompletedEventHandler(bool success);
public delegate void ClientVersionVerificationCompletedEventHandler(Global.ClientVersionCheckResponse response);
public delegate void CharacterNameVerificationCompletedEventHandler(bool success, string characterName);
public delegate void CharacterSelectedEventHandler(string characterId);
public delegate void CharacterCreationFailedEventHandler(string error);
public delegate void CharacterSelectionFailedEventHandler();
public delegate void GroundSurfaceChangedEventHandler(Surface surface);
public delegate void GameExitedEventHandler(bool fullExit);
public delegate void GameServerVerificationFailedEventHandler();
public delegate void FocusStateChangedEventHandler(Player.FocusState focusState);
public delegate void ChatInputFocusedEventHandler();
public delegate void ChatInputUnfocusedEventHandler();
public delegate void EventTriggerEnteredEventHandler(EventTrigger eventTrigger, Vector2 globalPosition, string identifier);
public delegate void EventTriggerExitedEventHandler(EventTrigger eventTrigger, string identifier);
public delegate void CutsceneTriggeredEventHandler(Cutscene cutscene);
public delegate void BasicAttackCompletedEventHandler();
public delegate void CraftingRecipeSelectedEventHandler(CraftingRecipeItem craftingRecipe);
public delegate void EnemyLifeVisibleChangedEventHandler(bool visible);
public delegate void EnemyNamesVisibleChangedEventHandler(bool visible);
/// <summary>
/// Initialization passes the whole per-enemy count dictionary; after that, each update sends a
/// single identifier with its new count.
/// </summary>
public delegate void EnemyKillTrackerInitializedEventHandler(Dictionary<EnemyIdentifier, int> tracker);
public delegate void EnemyKillTrackerEntryUpdatedEventHandler(EnemyIdentifier enemyIdentifier, int count);
public delegate void ChatCensoredEventHandler(bool censored);
/// <summary>
/// Only this boss event carries the EnemyIdentifier. The changed and died events identify the boss
/// only by its ulong unique identifier, so a listener that needs the enemy kind must keep it from
/// this call.
/// </summary>
public delegate void EnemyBossLifeInitializedEventHandler(EnemyIdentifier enemyIdentifier, ulong enemyUniqueIdentifier, int maxLife, int life);
public delegate void EnemyBossLifeChangedEventHandler(ulong enemyUniqueIdentifier, int maxLife, int life);
public delegate void EnemyBossDiedEventHandler(ulong enemyUniqueIdentifier);
public delegate void InvitePlayerInitiatedEventHandler();
public delegate void FurnitureItemSelectedEventHandler(CosmeticItem furnitureItem);
public delegate void FurnitureItemPlacementInitiatedEventHandler(CosmeticItem furnitureItem, Vector2 position, bool flipped);
public delegate void FurnitureItemRemovalInitiatedEventHandler(string uniqueIdentifier);
public delegate void FurniturePreviewCancelledEventHandler();
public delegate void CycleCompleteEventHandler(bool enabled);
public delegate void CameraSmoothingChangedEventHandler(float smoothing);
public delegate void CharacterPitchChangedEventHandler(double value);
/// <summary>
/// Passes the slot index along with the item, like InventoryItemSelectedEventHandler.
/// </summary>
public delegate void DestroyItemInitiatedEventHandler(int itemSlotIndex, Item item);

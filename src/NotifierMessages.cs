using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Godot;

  /// <summary>
  /// Displays messages to the player for various events that have occurred.
  /// </summary>
  [SuppressMessage("ReSharper", "InconsistentNaming")]
  public partial class NotifierMessages : RichTextLabel
  {
    /// <summary>
    /// Message to display when trying to create an existing area effect
    /// </summary>
    private const string ExistingAreaEffectMessage = "Effect already active";

    /// <summary>
    /// Message to display when attempting to select invalid furniture for placement
    /// </summary>
    private const string FurnitureNotAvailableMessage = "Furniture not available";

    /// <summary>
    /// Message to display when attempting to remove invalid furniture from a house
    /// </summary>
    private const string FurnitureRemovalInvalidMessage = "Cannot remove this furniture";

    /// <summary>
    /// Message to display when the player does not have enough inventory space fo an item.
    /// </summary>
    private const string InsufficientInventorySpaceMessage = "Inventory is full";

    /// <summary>
    /// Message to display when the player does not have enough currency to complete a transaction.
    /// </summary>
    private const string InsufficientCurrencyMessage = "Not enough Spirit Essence";

    /// <summary>
    /// Message to display when the player does not have enough premium currency to complete a transaction.
    /// </summary>
    private const string InsufficientPremiumCurrencyMessage = "Not enough Crystalline Spirit Essence";

    /// <summary>
    /// Message to display when the player attempts to place furniture on a surface or in an invalid area.
    /// </summary>
    private const string InvalidFurnitureSelectionMessage = "Cannot place furniture here";

    /// <summary>
    /// Message to display when the player attempts to purchase an item that does not exist.
    /// </summary>
    private const string InvalidItemMessage = "Invalid item";

    /// <summary>
    /// Message to display when the player attempts to teleport somewhere that is not allowed.
    /// </summary>
    private const string InvalidTeleportMessage = "Invalid teleport";

    /// <summary>
    /// Message to display when the player does not have enough of a material to perform an action.
    /// </summary>
    private const string InsufficientMaterialsMessage = "Not enough material";

    /// <summary>
    /// Message to display when the player attempts to destroy an item that cannot be destroyed.
    /// </summary>
    private const string ItemNotDestructibleMessage = "This item cannot be destroyed";

    /// <summary>
    /// Message to display when the player attempts to equip an item whose requirements are not met.
    /// </summary>
    private const string EquipmentRequirementsNotMetMessage = "Requirements not met";

    /// <summary>
    /// Message to display when the player attempts to use a spell that is currently on cooldown.
    /// </summary>
    private const string SpellOnCooldownMessage = "Spell is on cooldown";

    /// <summary>
    /// Message to display when the player attempts to use a spell that does not have enough Mana.
    /// </summary>
    private const string NotEnoughManaMessage = "Not enough mana";

    /// <summary>
    /// Message to display when the player attempts to interact in GameModes that require a party.
    /// </summary>
    private const string NotInPartyErrorMessage = "You must be in a party";

    /// <summary>
    /// Message to display when the player selects an invalid recipe for crafting.
    /// </summary>
    private const string NoRecipeSelectedMessage = "No recipe selected";

    /// <summary>
    /// Message to display when the player attempts to use a skill that has no points assigned to it.
    /// </summary>
    private const string NoSpellPointsMessage = "No points assigned to spell";

    /// <summary>
    /// Message to display when the player attempts to use a skill that requires an equipped weapon.
    /// </summary>
    private const string NoWeaponEquippedMessage = "No weapon equipped";

    /// <summary>
    /// Message to display when a party quest cannot be completed because someone doesn't have space.
    /// </summary>
    private const string PartyQuestCompletionFailureMessage =
      "Someone in your party does not have enough inventory space";

    /// <summary>
    /// Message to display when a report has been completed.
    /// </summary>
    private const string ReportSubmittedMessage = "Report submitted";

    /// <summary>
    /// Message to display when a spell fails to be applied to the player.
    /// </summary>
    private const string SpellFailedMessage = "Spell failed";

    /// <summary>
    /// Message to display when an unexpected error has occurred.
    /// </summary>
    private const string UnexpectedErrorMessage = "Unexpected error";

    /// <summary>
    /// Message to display when the player does not have all the required quantities in their selection.
    /// </summary>
    private const string UniqueItemMissingMessage = "Not all equipment materials selected";

    /// <summary>
    /// Message to display when the players are already in a dungeon and try to start a new one.
    /// </summary>
    private const string DungeonAlreadyInProgressMessage = "The dungeon is already in progress";

    /// <summary>
    /// The amount of time in seconds that a message lasts.
    /// </summary>
    private const int MessageDuration = 5;

    /// <summary>
    /// How many messages can be displayed at a given time.
    /// </summary>
    private const int MaxMessageCount = 8;

    /// <summary>
    /// The remaining amount of seconds until a message has expired.
    /// </summary>
    private List<double> _messageDurations = [];

    /// <summary>
    /// Whether the currency has been initialized
    /// </summary>
    private bool _currencyInitialized;

    /// <summary>
    /// Whether the experience has been initialized
    /// </summary>
    private bool _experienceInitialized;

    /// <summary>
    /// Whether the premium currency has been initialized
    /// </summary>
    private bool _premiumCurrencyInitialized;

    /// <summary>
    /// Invoked when the node has been initialized.
    /// </summary>
    public override void _Ready()
    {
      // Every subscription here has a matching removal in _ExitTree. Adding one without the other
      // leaves a handler that still fires for this node after it has left the tree.
      Events.PartyMemberChanged += OnPartyMemberChanged;
      Events.PlayerActionFailed += OnPlayerActionFailed;
      Events.PlayerAreaEffectFailed += OnPlayerAreaEffectFailed;
      Events.PlayerBestiaryEntryUpdated += OnPlayerBestiaryEntryUpdated;
      Events.PlayerCurrencyChanged += OnPlayerCurrencyChanged;
      Events.PlayerExperienceChanged += OnPlayerExperienceChanged;
      Events.PlayerLevelChanged += OnPlayerLevelChanged;
      Events.PlayerInventoryCapacityExceeded += OnPlayerInventoryCapacityExceeded;
      Events.PlayerItemPickedUp += OnPlayerItemPickedUp;
      Events.PlayerMerchantPurchaseFailed += OnPlayerMerchantPurchaseFailed;
      Events.PlayerPremiumCurrencyChanged += OnPlayerPremiumCurrencyChanged;
      Events.PlayerReportCompleted += OnPlayerReportCompleted;
      Events.PlayerSpellFailed += OnPlayerSpellFailed;

      // Nothing is shown yet, so the per-frame countdown stays off. PushMessage enables it when
      // the first message arrives.
      SetPhysicsProcess(false);
    }

    /// <summary>
    /// Invoked when the node is about to exit the tree.
    /// </summary>
    public override void _ExitTree()
    {
      // This must mirror the subscriptions made in _Ready, one for one.
      Events.PartyMemberChanged -= OnPartyMemberChanged;
      Events.PlayerActionFailed -= OnPlayerActionFailed;
      Events.PlayerAreaEffectFailed -= OnPlayerAreaEffectFailed;
      Events.PlayerBestiaryEntryUpdated -= OnPlayerBestiaryEntryUpdated;
      Events.PlayerCurrencyChanged -= OnPlayerCurrencyChanged;
      Events.PlayerExperienceChanged -= OnPlayerExperienceChanged;
      Events.PlayerInventoryCapacityExceeded -= OnPlayerInventoryCapacityExceeded;
      Events.PlayerItemPickedUp -= OnPlayerItemPickedUp;
      Events.PlayerLevelChanged -= OnPlayerLevelChanged;
      Events.PlayerMerchantPurchaseFailed -= OnPlayerMerchantPurchaseFailed;
      Events.PlayerPremiumCurrencyChanged -= OnPlayerPremiumCurrencyChanged;
      Events.PlayerReportCompleted -= OnPlayerReportCompleted;
      Events.PlayerSpellFailed -= OnPlayerSpellFailed;
    }

    /// <summary>
    /// Invoked every physics frame when the node is active.
    /// </summary>
    /// <param name="delta">The amount of time in seconds that has elapsed since the last frame.</param>
    public override void _PhysicsProcess(double delta)
    {
      // Each remaining lifetime is counted down by the frame time. Every entry starts at
      // MessageDuration and all entries shrink by the same amount, so the list stays sorted with
      // the newest (largest) value first and the oldest (smallest) values last.
      _messageDurations = _messageDurations.Select(duration => duration - delta).ToList();

      // Because the list is sorted, every expired entry sits at the tail. The count alone is
      // therefore enough to know how many entries to drop.
      var expiredMessageCount = _messageDurations.Count(messageDuration => messageDuration <= 0);

      // Paragraph order and list order are opposite. The label shows the oldest message at
      // paragraph 0, while the list holds the oldest duration last. Removing paragraph 0 together
      // with the last list entry keeps the two aligned. For example, durations [4.2, 1.1, -0.01]
      // give a count of 1: the top paragraph and the -0.01 entry go, leaving [4.2, 1.1].
      for (var index = 0; index < expiredMessageCount; index++)
      {
        RemoveParagraph(0);
        _messageDurations.RemoveAt(_messageDurations.Count - 1);
      }

      // Ticking stops when nothing is left to expire. PushMessage turns it back on.
      if (_messageDurations.Count == 0) SetPhysicsProcess(false);
    }

    /// <summary>
    /// Display a message that an action cannot be performed.
    /// </summary>
    /// <param name="reason">The reason why the error occurred.</param>
    public void DisplayActionFailed(PlayerActionFailureReason reason)
    {
      // Reasons not listed here produce no message at all, since there is no default case.
      switch (reason)
      {
        case PlayerActionFailureReason.CraftingInsufficientCurrency:
          PushMessage(InsufficientCurrencyMessage);
          break;
        case PlayerActionFailureReason.CraftingInsufficientMaterials:
          PushMessage(InsufficientMaterialsMessage);
          break;
        case PlayerActionFailureReason.CraftingNoRecipeSelected:
          PushMessage(NoRecipeSelectedMessage);
          break;
        case PlayerActionFailureReason.CraftingUniqueItemMissing:
          PushMessage(UniqueItemMissingMessage);
          break;
        case PlayerActionFailureReason.DungeonAlreadyInProgress:
          PushMessage(DungeonAlreadyInProgressMessage);
          break;
        case PlayerActionFailureReason.FurnitureNotAvailable:
          PushMessage(FurnitureNotAvailableMessage);
          break;
        case PlayerActionFailureReason.FurnitureRemovalInvalid:
          PushMessage(FurnitureRemovalInvalidMessage);
          break;
        case PlayerActionFailureReason.InvalidFurnitureSelection:
          PushMessage(InvalidFurnitureSelectionMessage);
          break;
        case PlayerActionFailureReason.InvalidTeleport:
          PushMessage(InvalidTeleportMessage);
          break;
        case PlayerActionFailureReason.ItemNotDestructible:
          PushMessage(ItemNotDestructibleMessage);
          break;
        case PlayerActionFailureReason.ItemNotEquippable:
          PushMessage(EquipmentRequirementsNotMetMessage);
          break;
        case PlayerActionFailureReason.NotInParty:
          PushMessage(NotInPartyErrorMessage);
          break;
        case PlayerActionFailureReason.UnexpectedError:
          PushMessage(UnexpectedErrorMessage);
          break;
      }
    }

    /// <summary>
    /// Display a message that a player's inventory capacity has been exceeded.
    /// </summary>
    /// <param name="category">The category that is full.</param>
    public void DisplayInventoryCapacityWarning(InventoryCategory? category)
    {
      // A null category falls back to the generic "Inventory is full". Otherwise the category
      // label is used, so Equipment gives "Equipment inventory is full".
      PushMessage(category == null ? InsufficientInventorySpaceMessage :
        $"{GetInventoryCategoryLabel(category.Value)} inventory is full");
    }

    /// <summary>
    /// Display a message that a player has responded to a player house invitation.
    /// </summary>
    /// <param name="characterName">The character that responded to the invitation.</param>
    /// <param name="response">The response that was given.</param>
    public void DisplayPlayerHouseInviteResponse(string characterName, HouseInviteResponse response)
    {
      // Any response without a case shows nothing. NoLongerValid omits the character name.
      switch (response)
      {
        case HouseInviteResponse.Accepted:
          PushMessage($"{characterName} accepted your house invitation");
          break;
        case HouseInviteResponse.Declined:
          PushMessage($"{characterName} declined your house invitation");
          break;
        case HouseInviteResponse.AlreadyExists:
          PushMessage($"House invitation to {characterName} already exists");
          break;
        case HouseInviteResponse.InvalidInvite:
          PushMessage($"House invitation to {characterName} is invalid");
          break;
        case HouseInviteResponse.Received:
          PushMessage($"{characterName} received your house invitation");
          break;
        case HouseInviteResponse.NoLongerValid:
          PushMessage("Invitation is no longer valid");
          break;
      }
    }

    /// <summary>
    /// Display a message that a party quest could not be completed because someone in the party lacks inventory space.
    /// </summary>
    public void DisplayPartyQuestCompletionFailed()
    {
      // This reuses the fixed party-space message. It names no party member.
      PushMessage(PartyQuestCompletionFailureMessage);
    }

    /// <summary>
    /// Display a message that a player has requested the party quests, but they are not in a party.
    /// </summary>
    public void DisplayPartyQuestDisplayFailed()
    {
      // This shares its text with the NotInParty action failure.
      PushMessage(NotInPartyErrorMessage);
    }

    /// <summary>
    /// Display a message that an item has been added to the player's inventory.
    /// </summary>
    /// <param name="itemIdentifier">The unique identifier of the item that was added.</param>
    /// <param name="quantity">The quantity of the item that was added.</param>
    public void DisplayMerchantItemPurchased(ItemIdentifier itemIdentifier, int quantity)
    {
      // The quantity is printed as given, so a quantity of 3 shows "+3" followed by the item
      // label.
      PushMessage($"+{quantity} {ItemDisplayHandler.GetItemLabel(itemIdentifier)}");
    }

    /// <summary>
    /// Display a message that a merchant purchase has failed.
    /// </summary>
    /// <param name="failureReason">The reason why the purchase failed.</param>
    public void DisplayMerchantItemPurchaseFailed(PurchaseFailureReason failureReason)
    {
      // Failure reasons without a case are ignored silently.
      switch (failureReason)
      {
        case PurchaseFailureReason.InsufficientCurrency:
          PushMessage(InsufficientCurrencyMessage);
          break;
        case PurchaseFailureReason.InsufficientPremiumCurrency:
          PushMessage(InsufficientPremiumCurrencyMessage);
          break;
        case PurchaseFailureReason.InsufficientInventoryCapacity:
          PushMessage(InsufficientInventorySpaceMessage);
          break;
        case PurchaseFailureReason.InvalidItem:
          PushMessage(InvalidItemMessage);
          break;
      }
    }

    /// <summary>
    /// Display a message that a player has responded to a party invitation.
    /// </summary>
    /// <param name="characterName">The character that responded to the invitation.</param>
    /// <param name="response">The response that was given.</param>
    public void DisplayPartyInviteResponse(string characterName, PartyInviteResponse response)
    {
      // There is no case for an accepted party invitation, so acceptance shows nothing here.
      // Joining is reported through OnPartyMemberChanged instead.
      switch (response)
      {
        case PartyInviteResponse.Declined:
          PushMessage($"{characterName} declined your party invitation");
          break;
        case PartyInviteResponse.AlreadyExists:
          PushMessage($"Party invitation to {characterName} already exists");
          break;
        case PartyInviteResponse.AlreadyInParty:
          PushMessage($"{characterName} is already in a party");
          break;
        case PartyInviteResponse.InvalidInvite:
          PushMessage($"Party invitation to {characterName} is not valid");
          break;
        case PartyInviteResponse.Received:
          PushMessage($"{characterName} received your party invitation");
          break;
        case PartyInviteResponse.NoLongerValid:
          PushMessage("Invitation is no longer valid");
          break;
      }
    }

    /// <summary>
    /// Display a message that an area effect has failed to be applied to the player.
    /// </summary>
    /// <param name="reason">The reason why the area effect failed to be applied.</param>
    private void DisplayAreaEffectFailed(AreaEffectFailureReason reason)
    {
      // Only an existing effect produces a message. Every other reason is silent.
      switch (reason)
      {
        case AreaEffectFailureReason.ExistingAreaEffect:
          PushMessage(ExistingAreaEffectMessage);
          break;
      }
    }

    /// <summary>
    /// Invoked when a player party member has changed.
    /// </summary>
    /// <param name="partyChangeType">The type of change that occurred to the party member.</param>
    /// <param name="partyMemberId">The unique identifier of the party member.</param>
    /// <param name="characterName">The character name of the party member.</param>
    private void OnPartyMemberChanged(PartyChangeType partyChangeType, long partyMemberId, string characterName)
    {
      // The member id is not used. Change types without a case show nothing.
      switch (partyChangeType)
      {
        case PartyChangeType.PlayerConnected:
          PushMessage($"Party member {characterName} connected");
          break;
        case PartyChangeType.PlayerDisconnected:
          PushMessage($"Party member {characterName} disconnected");
          break;
        case PartyChangeType.PlayerJoined:
          PushMessage($"{characterName} joined the party");
          break;
        case PartyChangeType.PlayerLeft:
          PushMessage($"{characterName} left the party");
          break;
      }
    }

    /// <summary>
    /// Invoked when a player action failure occurs.
    /// </summary>
    /// <param name="reason">The reason for the failure.</param>
    private void OnPlayerActionFailed(PlayerActionFailureReason reason)
    {
      // This only forwards to the public display method, so code that calls it directly and the
      // event produce identical notices.
      DisplayActionFailed(reason);
    }

    /// <summary>
    /// Invoked when an area effect has failed to be applied to the player.
    /// </summary>
    /// <param name="failureReason">The reason why the area effect failed to be applied.</param>
    private void OnPlayerAreaEffectFailed(AreaEffectFailureReason failureReason)
    {
      // This forwards to the private display method. The event is the only route to area effect
      // messages.
      DisplayAreaEffectFailed(failureReason);
    }

    /// <summary>
    /// Invoked when the player has added a new entry or updated an existing entry to their bestiary.
    /// </summary>
    /// <param name="enemyIdentifier">The unique identifier of the enemy that was added or updated.</param>
    /// <param name="spiritLevel">The spirit level of the enemy.</param>
    private void OnPlayerBestiaryEntryUpdated(EnemyIdentifier enemyIdentifier, int spiritLevel)
    {
      // A notice appears only when the reported spirit level is 0. Updates at any other level are
      // silent.
      if (spiritLevel == 0) PushMessage($"{EnemyDisplayHandler.GetEnemyName(enemyIdentifier)} added to bestiary");
    }

    /// <summary>
    /// Invoked when the player's currency has changed.
    /// </summary>
    /// <param name="currency">The player's currency.</param>
    /// <param name="amount">The amount by which the player's currency has changed.</param>
    private void OnPlayerCurrencyChanged(int currency, int amount)
    {
      // The first currency event received after the node is ready only sets the flag and shows
      // nothing. Only later changes produce a notice.
      if (!_currencyInitialized)
      {
        _currencyInitialized = true;
        return;
      }

      // A zero change produces no notice.
      if (amount == 0) return;

      // The sign is written separately and the amount is shown as an absolute value. For example,
      // an amount of -30 shows "- 30 Spirit Essence" and 15 shows "+ 15 Spirit Essence".
      var sign = amount > 0 ? "+" : "-";

      PushMessage($"{sign} {Mathf.Abs(amount)} Spirit Essence");
    }

    /// <summary>
    /// Invoked when the player's experience has changed.
    /// </summary>
    /// <param name="addedExperience">The amount of experience that was added.</param>
    /// <param name="updatedLevel">The player's updated level.</param>
    /// <param name="updatedMaxExperience">The player's updated maximal experience threshold.</param>
    /// <param name="updatedExperience">The player's updated experience.</param>
    private void OnPlayerExperienceChanged(int addedExperience, int updatedLevel, int updatedMaxExperience,
      int updatedExperience)
    {
      // As with currency, the first experience event only marks the flag. Later events always show
      // the added amount, even when it is zero.
      if (!_experienceInitialized)
      {
        _experienceInitialized = true;
        return;
      }

      PushMessage($"+ {addedExperience} experience");
    }

    /// <summary>
    /// Invoked when the player's level has changed.
    /// </summary>
    /// <param name="level">The player's level.</param>
    /// <param name="isLevelUp">Indicates whether the player's level has increased.</param>
    private void OnPlayerLevelChanged(int level, bool isLevelUp)
    {
      // Level changes that are not increases show nothing.
      if (isLevelUp) PushMessage($"You have reached level {level}");
    }

    /// <summary>
    /// Invoked when the player's merchant purchase failed.
    /// </summary>
    /// <param name="failureReason">The reason why the purchase failed.</param>
    private void OnPlayerMerchantPurchaseFailed(PurchaseFailureReason failureReason)
    {
      // This forwards the event to the public method, keeping the event path and direct calls
      // consistent.
      DisplayMerchantItemPurchaseFailed(failureReason);
    }

    /// <summary>
    /// Invoked when the player's premium currency has changed.
    /// </summary>
    /// <param name="premiumCurrency">The player's premium currency.</param>
    /// <param name="amount">The amount by which the player's premium currency has changed.</param>
    private void OnPlayerPremiumCurrencyChanged(int premiumCurrency, int amount)
    {
      // The first premium currency event is swallowed in the same way as regular currency.
      if (!_premiumCurrencyInitialized)
      {
        _premiumCurrencyInitialized = true;
        return;
      }

      // A zero change produces no notice. Otherwise the sign and absolute value are formatted as
      // for regular currency.
      if (amount == 0) return;

      var sign = amount > 0 ? "+" : "-";

      PushMessage($"{sign} {Mathf.Abs(amount)} Crystalline Spirit Essence");
    }

    /// <summary>
    /// Invoked when a player report has been completed.
    /// </summary>
    /// <param name="success">Whether the report was successful.</param>
    private void OnPlayerReportCompleted(bool success)
    {
      // The same text is shown whatever the value of success.
      PushMessage(ReportSubmittedMessage);
    }

    /// <summary>
    /// Invoked when the player's spell has failed to be applied.
    /// </summary>
    /// <param name="reason">The reason why the spell failed.</param>
    private void OnPlayerSpellFailed(SpellFailureReason reason)
    {
      // Unlike the other switches, this one has a default. Any unlisted reason still shows the
      // generic "Spell failed".
      switch (reason)
      {
        case SpellFailureReason.InCooldown:
          PushMessage(SpellOnCooldownMessage);
          break;
        case SpellFailureReason.InsufficientMana:
          PushMessage(NotEnoughManaMessage);
          break;
        case SpellFailureReason.InsufficientPoints:
          PushMessage(NoSpellPointsMessage);
          break;
        case SpellFailureReason.NoWeapon:
          PushMessage(NoWeaponEquippedMessage);
          break;
        // This catches every reason not matched above, including values added to the enum later.
        default:
          PushMessage(SpellFailedMessage);
          break;
      }
    }

    /// <summary>
    /// Invoked when a player's inventory capacity has been exceeded.
    /// </summary>
    /// <param name="category">The category that is full.</param>
    private void OnPlayerInventoryCapacityExceeded(InventoryCategory category)
    {
      // The category is passed as a nullable. From this path it is never null, so the
      // category-specific text is always used.
      DisplayInventoryCapacityWarning(category);
    }

    /// <summary>
    /// Invoked when an item has been picked up by a player.
    /// </summary>
    /// <param name="itemIdentifier">The unique identifier of the item that was picked up.</param>
    private void OnPlayerItemPickedUp(ItemIdentifier itemIdentifier)
    {
      var label = ItemDisplayHandler.GetItemLabel(itemIdentifier);

      // A pickup is always reported as a single unit, whatever the stack size.
      PushMessage($"+1 {label}");
    }

    /// <summary>
    /// Push a new notification message.
    /// </summary>
    /// <param name="message">The message to display.</param>
    private void PushMessage(string message)
    {
      // The overflow is measured before the new message is added, so it is zero until the list
      // already holds more than MaxMessageCount entries. For example, with 9 entries it is 9 - 8 =
      // 1: one old paragraph is removed, 8 durations are kept, and the new one makes 9 again.
      var overflow = Math.Max(_messageDurations.Count - MaxMessageCount, 0);

      // The oldest messages sit at the top of the label, so trimming always removes paragraph 0.
      // This must happen before AddText so that the new message is never the one removed.
      for (var index = 0; index < overflow; index++) RemoveParagraph(0);

      AddText(message);
      Newline();

      // This drops the same number of entries from the tail (the oldest) as paragraphs were
      // removed from the top, keeping each duration paired with its paragraph.
      _messageDurations = _messageDurations.GetRange(0, _messageDurations.Count - overflow);
      // The new message goes to the front of the list, while its text goes to the bottom of the
      // label. _PhysicsProcess relies on this opposite ordering.
      _messageDurations = _messageDurations.Prepend(MessageDuration).ToList();

      // This restarts the countdown in case it was switched off because the list had emptied.
      SetPhysicsProcess(true);
    }

    /// <summary>
    /// Determine the label to display for the given inventory category.
    /// </summary>
    /// <param name="category">The category to get the label for.</param>
    /// <returns>The label to display for the given inventory category.</returns>
    private static string GetInventoryCategoryLabel(InventoryCategory category)
    {
      switch (category)
      {
        case InventoryCategory.Consumables:
          return "Consumables";
        case InventoryCategory.Equipment:
          return "Equipment";
        case InventoryCategory.Cosmetics:
          return "Cosmetics";
        case InventoryCategory.Miscellaneous:
          // Miscellaneous items are labelled "Crafting" rather than by their enum name.
          return "Crafting";
        default:
          // Unlisted categories still yield a label, so the warning text is never left without
          // one.
          return "Unknown";
      }
    }
  }

/*
 * Runs the crafting screen. It turns recipe identifiers from player events into entries sorted
 * into three category containers. It tracks the selected recipe and the unique ingredients chosen
 * for it. After any change to selection, quantity, ingredients or the miscellaneous inventory, it
 * rechecks whether the recipe can be crafted and shows the result on the resulting item slot. A
 * craft sends one request through the RPC handler and keeps the craft button disabled until the
 * user interface raises CraftingCompleted. SelectedCraftingRecipe, _uniqueIngredients and
 * _obtainedRecipes are shared by all handlers.
 */
using Godot;
using System.Collections.Generic;
using System.Linq;

public partial class CraftingPanel : Control
{
    /// <summary>
    /// Loaded once with cache reuse and instantiated once for each newly obtained recipe in
    /// AddCraftingRecipeEntry.
    /// </summary>
    private static readonly PackedScene _craftingRecipeEntryScene = ResourceLoader.Load<PackedScene>("res://user_interface/crafting_panel/crafting_recipe_entry/crafting_recipe_entry.tscn", null, ResourceLoader.CacheMode.Reuse);
    /// <summary>
    /// Holds at most one entry per ingredient index, because SetUniqueIngredient overwrites by
    /// index. Its count is compared with the number of unique requirements of the selected recipe.
    /// It is emptied on every new selection and after every completed craft.
    /// </summary>
    private readonly List<UniqueCraftingIngredient> _uniqueIngredients = new();
    /// <summary>
    /// Stops a recipe from getting a second entry when single and bulk recipe events report the
    /// same identifier.
    /// </summary>
    private HashSet<ItemIdentifier> _obtainedRecipes = new();

    /// <summary>
    /// Static, so all panels share one player; only the first _Ready that finds it null looks it
    /// up.
    /// </summary>
    private static SoundEffectPlayer _soundEffectPlayer;

    [Export] private AudibleButton _craftButton;
    [Export] private VBoxContainer _consumablesRecipeContainer;
    [Export] private VBoxContainer _equipmentRecipeContainer;
    [Export] private VBoxContainer _otherRecipeContainer;
    [Export] private TextureButton _decrementQuantityButton;
    [Export] private TextureButton _incrementQuantityButton;
    private Player _player;
    [Export] private ResultingItemSlot _resultingItemSlot;
    [Export] private UserInterface _userInterface;

    /// <summary>
    /// Stays null until a recipe entry is selected. While it is null, the quantity and craft
    /// handlers return early and validation reports no recipe selected.
    /// </summary>
    public CraftingRecipeItem SelectedCraftingRecipe;

    public override void _Ready()
    {
        _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);

        Events.CraftingRecipeSelected += OnCraftingRecipeSelected;
        Events.PlayerCraftingRecipeAdded += OnPlayerCraftingRecipeAdded;
        Events.PlayerCraftingRecipesUpdated += OnPlayerCraftingRecipesUpdated;
        Events.PlayerMiscellaneousInventoryChanged += OnPlayerMiscellaneousInventoryChanged;
        Events.PlayerMiscellaneousInventorySlotsChanged += OnPlayerMiscellaneousInventorySlotsChanged;

        _player = GetNode<Player>(NodePaths.Player);

        if (_userInterface != null)
        {
            _userInterface.CraftingCompleted += OnCraftingCompleted;
        }
    }

    public override void _ExitTree()
    {
        // Unsubscribes from the static Events always, and from _userInterface only when it was assigned.

        Events.CraftingRecipeSelected -= OnCraftingRecipeSelected;
        Events.PlayerCraftingRecipeAdded -= OnPlayerCraftingRecipeAdded;
        Events.PlayerCraftingRecipesUpdated -= OnPlayerCraftingRecipesUpdated;
        Events.PlayerMiscellaneousInventoryChanged -= OnPlayerMiscellaneousInventoryChanged;
        Events.PlayerMiscellaneousInventorySlotsChanged -= OnPlayerMiscellaneousInventorySlotsChanged;

        if (_userInterface != null) _userInterface.CraftingCompleted -= OnCraftingCompleted;
    }

    /// <summary>
    /// Resets the quantity to 1 before validating, so currency and material checks start from a
    /// single craft.
    /// </summary>
    public void Open()
    {
        _resultingItemSlot?.SetQuantity(1);
        _resultingItemSlot?.DisplayValid(CheckCraftingRequirements() == null);

        Show();
    }

    /// <summary>
    /// Picking again for the same ingredient index replaces the earlier pick in place. For example,
    /// two calls with index 0 leave one entry, so the unique count check still sees one ingredient.
    /// </summary>
    public void SetUniqueIngredient(int index, ItemIdentifier itemIdentifier, string uniqueIdentifier, int inventorySlotIndex)
    {
        UniqueCraftingIngredient uniqueIngredient = _uniqueIngredients.FirstOrDefault(ui => ui.IngredientIndex == index);

        if (uniqueIngredient != null)
        {
            uniqueIngredient.ItemIdentifier = itemIdentifier;
            uniqueIngredient.UniqueIdentifier = uniqueIdentifier;
            uniqueIngredient.InventorySlotIndex = inventorySlotIndex;
        }
        else
        {
            _uniqueIngredients.Add(new UniqueCraftingIngredient(itemIdentifier, uniqueIdentifier, index, inventorySlotIndex));
        }

        _resultingItemSlot?.DisplayValid(CheckCraftingRequirements() == null);
    }

    /// <summary>
    /// The unique ingredients were used by the craft, so they are cleared. A recipe with unique
    /// requirements then shows as invalid until new ones are picked.
    /// </summary>
    private void OnCraftingCompleted()
    {
        _uniqueIngredients.Clear();

        _craftButton?.SetDisabled(false);
        _resultingItemSlot?.DisplayValid(CheckCraftingRequirements() == null);
    }

    /// <summary>
    /// Shows only the container that received the new entry. A null result means a duplicate or a
    /// non-recipe identifier, and matches no case, so visibility is left alone.
    /// </summary>
    private void OnPlayerCraftingRecipeAdded(ItemIdentifier craftingRecipeIdentifier)
    {
        switch (AddCraftingRecipeEntry(craftingRecipeIdentifier))
        {
            case RecipeCategory.Consumables: _consumablesRecipeContainer?.Show(); break;
            case RecipeCategory.Equipment: _equipmentRecipeContainer?.Show(); break;
            case RecipeCategory.Other: _otherRecipeContainer?.Show(); break;
        }
    }

    /// <summary>
    /// A full update rebuilds visibility from the whole set; a container is shown when it holds
    /// entries, whether this batch added them or an earlier one did.
    /// </summary>
    private void OnPlayerCraftingRecipesUpdated(Dictionary<ItemIdentifier, int> craftingRecipes)
    {
        bool consumableRecipesVisible = _consumablesRecipeContainer?.GetChildren().OfType<CraftingRecipeEntry>().Any() ?? false;
        bool equipmentRecipesVisible = _equipmentRecipeContainer?.GetChildren().OfType<CraftingRecipeEntry>().Any() ?? false;
        bool otherRecipesVisible = _otherRecipeContainer?.GetChildren().OfType<CraftingRecipeEntry>().Any() ?? false;

        foreach (ItemIdentifier craftingRecipeIdentifier in craftingRecipes.Keys)
        {
            switch (AddCraftingRecipeEntry(craftingRecipeIdentifier))
            {
                case RecipeCategory.Consumables: consumableRecipesVisible = true; break;
                case RecipeCategory.Equipment: equipmentRecipesVisible = true; break;
                case RecipeCategory.Other: otherRecipesVisible = true; break;
            }
        }

        _consumablesRecipeContainer?.SetVisible(consumableRecipesVisible);
        _equipmentRecipeContainer?.SetVisible(equipmentRecipesVisible);
        _otherRecipeContainer?.SetVisible(otherRecipesVisible);

        // Auto-selection happens only when nothing is selected yet. It tries consumables, then
        // equipment, then other, and takes the child at index 1 of the first visible container.
        if (SelectedCraftingRecipe != null) return;

        if (consumableRecipesVisible) _consumablesRecipeContainer?.GetChildOrNull<CraftingRecipeEntry>(1)?.Select();
        else if (equipmentRecipesVisible) _equipmentRecipeContainer?.GetChildOrNull<CraftingRecipeEntry>(1)?.Select();
        else if (otherRecipesVisible) _otherRecipeContainer?.GetChildOrNull<CraftingRecipeEntry>(1)?.Select();
    }

    /// <summary>
    /// The identifier is recorded before the type check. An identifier that does not produce a
    /// CraftingRecipeItem is therefore remembered too, and later calls return null for it at once.
    /// </summary>
    private RecipeCategory? AddCraftingRecipeEntry(ItemIdentifier craftingRecipeIdentifier)
    {
        if (!_obtainedRecipes.Add(craftingRecipeIdentifier)) return null;
        if (ItemData.GenerateItem(craftingRecipeIdentifier) is not CraftingRecipeItem craftingRecipe) return null;

        CraftingRecipeEntry craftingRecipeEntry = _craftingRecipeEntryScene.Instantiate<CraftingRecipeEntry>();
        Item resultingItem = ItemData.GenerateItem(craftingRecipe.ResultingItemIdentifier);

        RecipeCategory category;

        // The category follows the type of the resulting item, not the recipe. Consumables and
        // equipment get their own containers, and every other item type goes to Other.
        switch (resultingItem)
        {
            case ConsumableItem: _consumablesRecipeContainer?.AddChild(craftingRecipeEntry); category = RecipeCategory.Consumables; break;
            case EquipmentItem: _equipmentRecipeContainer?.AddChild(craftingRecipeEntry); category = RecipeCategory.Equipment; break;
            default: _otherRecipeContainer?.AddChild(craftingRecipeEntry); category = RecipeCategory.Other; break;
        }

        craftingRecipeEntry.SetCraftingRecipe(craftingRecipe);

        return category;
    }

    private void OnCraftingRecipeSelected(CraftingRecipeItem craftingRecipe)
    {
        _uniqueIngredients.Clear();
        SelectedCraftingRecipe = craftingRecipe;

        // A recipe needs unique handling if any requirement is unique or its result has equipment
        // attributes. The quantity buttons are then hidden and disabled, so the quantity stays at
        // its current value.
        bool requiresUnique = craftingRecipe.Requirements.Any(r => r.IsUnique) || ItemData.GetEquipmentAttributes(craftingRecipe.ResultingItemIdentifier) != null;

        _resultingItemSlot?.SetItemData(craftingRecipe.ResultingItemIdentifier, craftingRecipe.ResultingItemQuantity, requiresUnique);

        _decrementQuantityButton?.SetSelfModulate(requiresUnique ? Global.Transparent : Colors.White);
        _decrementQuantityButton?.SetDisabled(requiresUnique);
        _incrementQuantityButton?.SetSelfModulate(requiresUnique ? Global.Transparent : Colors.White);
        _incrementQuantityButton?.SetDisabled(requiresUnique);

        _resultingItemSlot?.DisplayValid(CheckCraftingRequirements() == null);
    }

    private void OnIncrementQuantityButtonPressed()
    {
        if (SelectedCraftingRecipe == null) return;

        _resultingItemSlot?.IncrementQuantity();
        _resultingItemSlot?.DisplayValid(CheckCraftingRequirements() == null);
    }

    private void OnDecrementQuantityButtonPressed()
    {
        if (SelectedCraftingRecipe == null) return;

        _resultingItemSlot?.DecrementQuantity();
        _resultingItemSlot?.DisplayValid(CheckCraftingRequirements() == null);
    }

    private void OnCraftButtonPressed()
    {
        // Missing player, recipe or slot is reported as insufficient materials rather than through
        // CheckCraftingRequirements.
        if (_player == null || SelectedCraftingRecipe == null || _resultingItemSlot == null)
        {
            _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Failure);
            Events.InvokePlayerActionFailed(PlayerActionFailureReason.CraftingInsufficientMaterials);

            return;
        }

        PlayerActionFailureReason? failureReason = CheckCraftingRequirements();

        if (failureReason != null)
        {
            _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Failure);
            Events.InvokePlayerActionFailed(failureReason.Value);

            return;
        }

        // Disabling the button before sending blocks a second request for the same craft until
        // OnCraftingCompleted enables it again.
        _craftButton?.SetDisabled(true);
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Success);

        Nodes.RpcHandler?.SendPlayerItemCraftingInitiated(SelectedCraftingRecipe.Identifier, _resultingItemSlot.Quantity, _uniqueIngredients);
    }

    /// <summary>
    /// Checks run in a fixed order and the first failure is returned; null means the craft can go
    /// ahead. Currency and material needs scale with the slot quantity. For example, with
    /// RequiredCurrency 30 and quantity 4 the player needs 120, so 100 currency gives
    /// CraftingInsufficientCurrency.
    /// </summary>
    private PlayerActionFailureReason? CheckCraftingRequirements()
    {
        if (_player == null || _resultingItemSlot == null) return PlayerActionFailureReason.UnexpectedError;
        if (SelectedCraftingRecipe == null) return PlayerActionFailureReason.CraftingNoRecipeSelected;
        if (_player.InventoryHandler.Currency < SelectedCraftingRecipe.RequiredCurrency * _resultingItemSlot.Quantity) return PlayerActionFailureReason.CraftingInsufficientCurrency;

        int selectedUniqueRecipeRequirements = SelectedCraftingRecipe.Requirements.Count(r => r.IsUnique);

        // Only the number of picked unique ingredients is compared here; which items were picked
        // is not checked.
        if (_uniqueIngredients.Count != selectedUniqueRecipeRequirements) return PlayerActionFailureReason.CraftingUniqueItemMissing;

        foreach (CraftingRecipeRequirement craftingRecipeRequirement in SelectedCraftingRecipe.Requirements)
        {
            // Unique requirements were covered by the count check, so only stackable requirements
            // are compared with inventory. For example, RequiredQuantity 2 at quantity 3 needs 6
            // of that item in the Miscellaneous category.
            if (craftingRecipeRequirement.IsUnique) continue;

            int playerInventoryRequiredItemQuantity = _player.InventoryHandler.GetItemQuantity(craftingRecipeRequirement.ItemIdentifier, InventoryCategory.Miscellaneous);

            if (playerInventoryRequiredItemQuantity < craftingRecipeRequirement.RequiredQuantity * _resultingItemSlot.Quantity) return PlayerActionFailureReason.CraftingInsufficientMaterials;
        }

        return null;
    }

    /// <summary>
    /// Both inventory events only trigger revalidation; their payloads are not read.
    /// </summary>
    private void OnPlayerMiscellaneousInventoryChanged(List<MiscellaneousItem> miscellaneousInventory)
    {
        _resultingItemSlot?.DisplayValid(CheckCraftingRequirements() == null);
    }

    private void OnPlayerMiscellaneousInventorySlotsChanged(List<MiscellaneousInventoryModifiedSlot> slots)
    {
        _resultingItemSlot?.DisplayValid(CheckCraftingRequirements() == null);
    }

    private void OnExitTabPressed() => Hide();

    /// <summary>
    /// Returned by AddCraftingRecipeEntry so callers know which container to show.
    /// </summary>
    private enum RecipeCategory
    {
        Consumables,
        Equipment,
        Other
    }
}

using Godot;
using System.Collections.Generic;
using System.Linq;

public partial class MerchantPanelItem : VBoxContainer
{
    private const string AlreadyObtainedText = "Already Obtained";

    private static readonly PackedScene _colorPreviewScene = GD.Load<PackedScene>("res://user_interface/color_preview/color_preview.tscn");

    [Export] private AudibleButton _buyButton;
    [Export] private GridContainer _colorPreviewContainer;
    private ItemIdentifier _itemIdentifier;
    [Export] private Label _itemNameLabel;
    [Export] private Label _itemPriceLabel;
    [Export] private TextureRect _itemSymbol;
    [Export] private TextureRect _currencySymbol;
    [Export] private TextureRect _premiumCurrencySymbol;
    [Export] private TextureRect _existingQuantitySymbol;
    [Export] private Label _existingQuantityLabel;
    private NpcIdentifier? _merchantIdentifier;
    private MerchantInventoryCategory? _category;
    private CosmeticColor _selectedCosmeticColor = CosmeticColor.None;

    public override void _Ready()
    {
        // These subscriptions must be matched one for one in _ExitTree; the events are static and
        // would otherwise keep this freed node referenced.
        Events.PlayerConsumableItemQuantityChanged += OnPlayerConsumableItemQuantityChanged;
        Events.PlayerCosmeticsInventoryChanged += OnPlayerCosmeticsInventoryChanged;
        Events.PlayerCosmeticsInventorySlotsChanged += OnPlayerCosmeticsInventorySlotsChanged;
        Events.PlayerCraftingRecipeAdded += OnPlayerCraftingRecipeAdded;
        Events.PlayerEquipmentInventoryChanged += OnPlayerEquipmentInventoryChanged;
        Events.PlayerEquipmentInventorySlotsChanged += OnPlayerEquipmentInventorySlotsChanged;
        Events.PlayerMiscellaneousItemQuantityChanged += OnPlayerMiscellaneousItemQuantityChanged;
    }

    public override void _ExitTree()
    {
        Events.PlayerConsumableItemQuantityChanged -= OnPlayerConsumableItemQuantityChanged;
        Events.PlayerCosmeticsInventoryChanged -= OnPlayerCosmeticsInventoryChanged;
        Events.PlayerCosmeticsInventorySlotsChanged -= OnPlayerCosmeticsInventorySlotsChanged;
        Events.PlayerCraftingRecipeAdded -= OnPlayerCraftingRecipeAdded;
        Events.PlayerEquipmentInventoryChanged -= OnPlayerEquipmentInventoryChanged;
        Events.PlayerEquipmentInventorySlotsChanged -= OnPlayerEquipmentInventorySlotsChanged;
        Events.PlayerMiscellaneousItemQuantityChanged -= OnPlayerMiscellaneousItemQuantityChanged;

        // The category listener is only attached by ConfigureItem, so an item that was never
        // configured has nothing to detach.
        if (_category != null)
            RemoveCategoryToggleEventListener(_category.Value);
    }

    public override GodotObject _MakeCustomTooltip(string forText) => TooltipHandler.GenerateItemTooltip(GetNode<Player>(NodePaths.Player), _itemIdentifier, _selectedCosmeticColor);

    public void ConfigureItem(
        NpcIdentifier merchantIdentifier,
        MerchantInventoryCategory category,
        MerchantInventoryItem merchantItem,
        bool? alreadyObtained, // This nullable parameter allows a caller to explicitly specify the initial happy path for the buy button disabled state, if desired
        bool showExistingQuantity
    )
    {
        _itemIdentifier = merchantItem.ItemIdentifier;

        // The label always uses CosmeticColor.None, so the name does not change when another
        // colour is selected.
        var itemName = ItemDisplayHandler.GetItemLabel(merchantItem.ItemIdentifier, CosmeticColor.None);
        // A bundle of 1 or less shows the plain name; a bundle of 5 shows as "Name (5)".
        if (merchantItem.BundleSize > 1)
            itemName += $" ({merchantItem.BundleSize})";

        _itemNameLabel?.SetText(itemName);
        _itemNameLabel?.SetTooltipText(itemName); // Ellipses can hide much of the item name, so use the tooltip as a fallback.
        _merchantIdentifier = merchantIdentifier;
        _category = category;
        _itemPriceLabel?.SetText(merchantItem.RequiredCurrency.ToString());
        // Exactly one of the two currency symbols is visible for any item.
        _currencySymbol?.SetVisible(!merchantItem.IsPremium);
        _premiumCurrencySymbol?.SetVisible(merchantItem.IsPremium);
        // ConfigureItem subscribes again on each call, so calling it twice on one item would
        // double the handler while _ExitTree removes only one.
        ConfigureCategoryToggleEventListener(category);

        var player = GetNode<Player>(NodePaths.Player);

        // When hidden, the label is still updated by inventory events but stays invisible.
        if (showExistingQuantity) // Certain categories of merchants don't sell repeat purchases, so this area isn't displayed for those categories
        {
            _existingQuantityLabel?.SetText(player.InventoryHandler.GetItemQuantity(merchantItem.ItemIdentifier, CosmeticColor.None).ToString());
        } 
        else
        {
            _existingQuantitySymbol?.Hide();
            _existingQuantityLabel?.Hide();
        }

        // Configure UI that is necessary only for a cosmetic
        if (merchantItem.CosmeticColors.Length == 0)
        {
            _itemSymbol?.SetTexture(ItemDisplayHandler.GetItemIcon(merchantItem.ItemIdentifier, CosmeticColor.None));
            _colorPreviewContainer?.Hide();
            // With no cosmetic colours, ownership is checked against CosmeticColor.None unless the
            // caller supplies the state.
            SetAlreadyObtained(alreadyObtained ?? HasAlreadyObtainedCosmetic(_itemIdentifier, CosmeticColor.None));
        }
        else
        {
            // The selected color is the first color in the list
            var selectedCosmeticColor = merchantItem.CosmeticColors[0];
            _itemSymbol?.SetTexture(ItemDisplayHandler.GetItemIcon(merchantItem.ItemIdentifier, selectedCosmeticColor));

            foreach (var cosmeticColor in merchantItem.CosmeticColors)
            {
                var colorPreview = _colorPreviewScene.Instantiate<ColorPreview>();
                colorPreview.SetSelfModulate(ItemDisplayHandler.GetCosmeticColorPreview(_itemIdentifier, cosmeticColor));
                colorPreview.Value = (int)cosmeticColor;
                colorPreview.Pressed += () => SelectCosmeticColor(cosmeticColor);
                _colorPreviewContainer?.AddChild(colorPreview);
            }

            _colorPreviewContainer?.Show();
            SelectCosmeticColor(selectedCosmeticColor);
            // This runs after SelectCosmeticColor, which already set the button from ownership, so
            // a caller-supplied alreadyObtained value overrides that result.
            SetAlreadyObtained(alreadyObtained ?? HasAlreadyObtainedCosmetic(_itemIdentifier, selectedCosmeticColor));
        }
    }

    /// <summary>
    /// An empty tooltip string removes the tooltip when the item can be bought.
    /// </summary>
    private void SetAlreadyObtained(bool alreadyObtained)
    {
        _buyButton?.SetDisabled(alreadyObtained);
        _buyButton?.SetTooltipText(alreadyObtained ? AlreadyObtainedText : string.Empty);
    }

    private void SelectCosmeticColor(CosmeticColor cosmeticColor)
    {
        _selectedCosmeticColor = cosmeticColor;
        _itemSymbol?.SetTexture(ItemDisplayHandler.GetItemIcon(_itemIdentifier, cosmeticColor));
        _itemSymbol?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor((_itemIdentifier, cosmeticColor)));

        if (_colorPreviewContainer is null) 
            return;

        var childCount = _colorPreviewContainer.GetChildCount();

        // Every preview is told the selected value so only the matching one shows as pressed; the
        // others clear their pressed look.
        for (var i = 0; i < childCount; i++)
            _colorPreviewContainer.GetChild<ColorPreview>(i).DisplayPressed((int)cosmeticColor);

        // Owning one colour says nothing about another, so the buy button state is recomputed for
        // each colour picked.
        SetAlreadyObtained(HasAlreadyObtainedCosmetic(_itemIdentifier, cosmeticColor));
    }

    private bool HasAlreadyObtainedCosmetic(ItemIdentifier itemIdentifier, CosmeticColor cosmeticColor)
    {
        var player = GetNode<Player>(NodePaths.Player);

        // An equipped cosmetic is not in the inventory, so it is checked first and also counts as
        // owned.
        if (player.CosmeticHandler.HasEquipped(itemIdentifier, cosmeticColor))
            return true;

        return player.InventoryHandler.HasItem(InventoryCategory.Cosmetics, itemIdentifier, cosmeticColor);
    }

    private void OnBuyButtonPressed()
    {
        // Both are set only by ConfigureItem, so a press before configuration sends no request.
        if (_merchantIdentifier is null || _category is null)
            return;

        // Each press requests exactly one unit in the currently selected colour; bundle size is
        // not passed here.
        Events.InvokeMerchantPurchaseRequested((NpcIdentifier)_merchantIdentifier, (MerchantInventoryCategory)_category, _itemIdentifier, 1, _selectedCosmeticColor);
        // The button state is rechecked right after the request is raised; if the purchase is
        // handled later, the button stays enabled until a colour is reselected.
        SetAlreadyObtained(HasAlreadyObtainedCosmetic(_itemIdentifier, _selectedCosmeticColor));
    }

    private void OnPlayerConsumableItemQuantityChanged(ItemIdentifier itemIdentifier)
    {
        // Note that this event is often triggered from _within_ the player's InventoryHandler.AddItem process
        // Additionally, note that this event could be queued when multiple items are being processed simutaneously
        // Because of this, it's possible that the inventory being queried here has not yet "finished" processing and, eventually, this event
        // will be triggered a second time by the same process, after the inventory "update" is complete.
        // It is recommended that this update be left in place because it can still be helpful under the right circumstances to update the display whenever any consumable item count changes
        if (itemIdentifier != _itemIdentifier)
            return;

        var player = GetNode<Player>(NodePaths.Player);
        // Consumable counts are read by inventory category, unlike RefreshExistingQuantity, which
        // reads by colour.
        var quantity = player.InventoryHandler.GetItemQuantity(itemIdentifier, InventoryCategory.Consumables);
        _existingQuantityLabel?.SetText(quantity.ToString());
    }

    private void OnPlayerCosmeticsInventoryChanged(List<CosmeticItem> cosmetics) => RefreshExistingQuantity();

    private void OnPlayerCosmeticsInventorySlotsChanged(List<CosmeticsInventoryModifiedSlot> slots) => RefreshExistingQuantity();

    private void OnPlayerEquipmentInventoryChanged(List<EquipmentItem> equipment) => RefreshExistingQuantity();

    private void OnPlayerEquipmentInventorySlotsChanged(List<EquipmentInventoryModifiedSlot> slots) => RefreshExistingQuantity();

    private void RefreshExistingQuantity()
    {
        var player = GetNode<Player>(NodePaths.Player);
        // This is called for all four cosmetic and equipment events whatever item changed, so the
        // count is refreshed even for unrelated changes.
        var quantity = player.InventoryHandler.GetItemQuantity(_itemIdentifier, CosmeticColor.None); // _selectedCosmeticColor not taken into account because a user might own it in a slightly different color
        _existingQuantityLabel?.SetText(quantity.ToString());
    }

    private void OnPlayerCraftingRecipeAdded(ItemIdentifier itemIdentifier)
    {
        if (_itemIdentifier != itemIdentifier)
            return;

        // Recipes are a one-time unlock, so the button is disabled here and never re-enabled by
        // this class.
        _buyButton?.SetDisabled(true);
        _buyButton?.SetTooltipText(AlreadyObtainedText);
    }

    private void OnPlayerMiscellaneousItemQuantityChanged(ItemIdentifier itemIdentifier)
    {
        // Note that this event is often triggered from _within_ the player's InventoryHandler.AddItem process
        // Additionally, note that this event could be queued when multiple items are being processed simutaneously
        // Because of this, it's possible that the inventory being queried here has not yet "finished" processing and, eventually, this event
        // will be triggered a second time by the same process, after the inventory "update" is complete.
        // It is recommended that this update be left in place because it can still be helpful under the right circumstances to update the display whenever any miscellaneous item count changes
        if (itemIdentifier != _itemIdentifier)
            return;

        var player = GetNode<Player>(NodePaths.Player);
        var quantity = player.InventoryHandler.GetItemQuantity(itemIdentifier, InventoryCategory.Miscellaneous);
        _existingQuantityLabel?.SetText(quantity.ToString());
    }

    /// <summary>
    /// Each item listens only to its own category, so toggling a category shows or hides just that
    /// category's items.
    /// </summary>
    private void OnCategoryToggled(bool toggledOn) => SetVisible(toggledOn);

    /// <summary>
    /// A category without a case here gets no listener, so its items never respond to toggles; new
    /// categories need a case here and in RemoveCategoryToggleEventListener.
    /// </summary>
    private void ConfigureCategoryToggleEventListener(MerchantInventoryCategory category)
    {
        var merchantPanel = GetNode<MerchantPanel>(NodePaths.MerchantPanel);
        
        switch (category)
        {
            case MerchantInventoryCategory.General:
                merchantPanel.GeneralCategoryToggled += OnCategoryToggled;
                break;
            case MerchantInventoryCategory.CraftingRecipes:
                merchantPanel.CraftingRecipesCategoryToggled += OnCategoryToggled;
                break;
            case MerchantInventoryCategory.Headwear:
                merchantPanel.HeadwearCategoryToggled += OnCategoryToggled;
                break;
            case MerchantInventoryCategory.Tops:
                merchantPanel.TopsCategoryToggled += OnCategoryToggled;
                break;
            case MerchantInventoryCategory.Bottoms:
                merchantPanel.BottomsCategoryToggled += OnCategoryToggled;
                break;
            case MerchantInventoryCategory.GlovesShoes:
                merchantPanel.GlovesShoesCategoryToggled += OnCategoryToggled;
                break;
            case MerchantInventoryCategory.Accessories:
                merchantPanel.AccessoriesCategoryToggled += OnCategoryToggled;
                break;
            case MerchantInventoryCategory.Weapons:
                merchantPanel.WeaponsCategoryToggled += OnCategoryToggled;
                break;
            case MerchantInventoryCategory.Furniture:
                merchantPanel.FurnitureCategoryToggled += OnCategoryToggled;
                break;
        }
    }

    /// <summary>
    /// Must mirror ConfigureCategoryToggleEventListener case for case so the exact handler added is
    /// the one removed.
    /// </summary>
    private void RemoveCategoryToggleEventListener(MerchantInventoryCategory category)
    {
        var merchantPanel = GetNode<MerchantPanel>(NodePaths.MerchantPanel);

        switch (category)
        {
            case MerchantInventoryCategory.General:
                merchantPanel.GeneralCategoryToggled -= OnCategoryToggled;
                break;
            case MerchantInventoryCategory.CraftingRecipes:
                merchantPanel.CraftingRecipesCategoryToggled -= OnCategoryToggled;
                break;
            case MerchantInventoryCategory.Headwear:
                merchantPanel.HeadwearCategoryToggled -= OnCategoryToggled;
                break;
            case MerchantInventoryCategory.Tops:
                merchantPanel.TopsCategoryToggled -= OnCategoryToggled;
                break;
            case MerchantInventoryCategory.Bottoms:
                merchantPanel.BottomsCategoryToggled -= OnCategoryToggled;
                break;
            case MerchantInventoryCategory.GlovesShoes:
                merchantPanel.GlovesShoesCategoryToggled -= OnCategoryToggled;
                break;
            case MerchantInventoryCategory.Accessories:
                merchantPanel.AccessoriesCategoryToggled -= OnCategoryToggled;
                break;
            case MerchantInventoryCategory.Weapons:
                merchantPanel.WeaponsCategoryToggled -= OnCategoryToggled;
                break;
            case MerchantInventoryCategory.Furniture:
                merchantPanel.FurnitureCategoryToggled -= OnCategoryToggled;
                break;
        }
    }
}

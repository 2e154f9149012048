/*
 * One merchant panel row for an item sold for premium currency. It shows the item's name, price
 * and owned quantity. If the item has cosmetic colors, it also shows a grid of color swatches, and
 * a buy raises a purchase request with the chosen color. ConfigureItem fills the row and
 * subscribes it to the merchant panel's toggle for its category, so the row shows or hides with
 * that category; _ExitTree uses the stored category to unsubscribe. Inventory change events
 * refresh the owned count, and hovering builds either a furniture tooltip or a wearable preview
 * tooltip.
 */
using System.Collections.Generic;
using Godot;

public partial class MerchantPanelPremiumItem : VBoxContainer
{
	/// <summary>
	/// Scenes are loaded once and shared by every row; Reuse takes them from the resource cache if
	/// they are already loaded.
	/// </summary>
	private static readonly PackedScene _colorPreviewScene = ResourceLoader.Load<PackedScene>("res://user_interface/color_preview/color_preview.tscn", null, ResourceLoader.CacheMode.Reuse);
	private static readonly PackedScene _cosmeticInventoryTooltipScene = ResourceLoader.Load<PackedScene>(
		"res://user_interface/tooltips/cosmetic_inventory_tooltip/cosmetic_inventory_tooltip.tscn",
		null,
		ResourceLoader.CacheMode.Reuse
	);
	private static readonly PackedScene _cosmeticFurnitureTooltipScene = ResourceLoader.Load<PackedScene>(
		"res://user_interface/tooltips/cosmetic_furniture_tooltip/cosmetic_furniture_tooltip.tscn",
		null,
		ResourceLoader.CacheMode.Reuse
	);

	private ItemIdentifier _itemIdentifier;
	/// <summary>
	/// Stays None for items with no colors, so their purchase requests carry None.
	/// </summary>
	private CosmeticColor _selectedCosmeticColor = CosmeticColor.None;

	[Export] private Label? _itemNameLabel;
	[Export] private Label? _itemPriceLabel;
	[Export] private TextureRect? _itemSymbol;
	[Export] private GridContainer? _colorPreviewContainer;
	[Export] private Label? _existingQuantityLabel;
	
	/// <summary>
	/// Both stay null until ConfigureItem sets them; OnBuyButtonPressed and _ExitTree check them
	/// before use.
	/// </summary>
	private NpcIdentifier? _merchantIdentifier;
	private MerchantInventoryCategory? _category;

	public override void _Ready()
	{
		// These subscriptions on the static event hub are removed in _ExitTree; otherwise the hub
		// would keep calling a row that has left the tree.
		Events.PlayerCosmeticsInventoryChanged += OnPlayerCosmeticsInventoryChanged;
		Events.PlayerCosmeticsInventorySlotsChanged += OnPlayerCosmeticsInventorySlotsChanged;
	}

	public override void _ExitTree()
	{
		Events.PlayerCosmeticsInventoryChanged -= OnPlayerCosmeticsInventoryChanged;
		Events.PlayerCosmeticsInventorySlotsChanged -= OnPlayerCosmeticsInventorySlotsChanged;
		// Only a configured row has a category listener to remove.
		if (_category.HasValue)
			RemoveCategoryToggleEventListener(_category.Value);
	}

	/// <summary>
	/// The row must already be in the scene tree, since this method looks up the player and the
	/// merchant panel by node path.
	/// </summary>
	public void ConfigureItem(NpcIdentifier merchantIdentifier, MerchantInventoryCategory category, MerchantPremiumInventoryItem merchantPremiumItem)
	{
		_itemIdentifier = merchantPremiumItem.ItemIdentifier;

		var itemLabel = ItemDisplayHandler.GetItemLabel(merchantPremiumItem.ItemIdentifier);
		_itemNameLabel?.SetText(itemLabel);
		_itemNameLabel?.SetTooltipText(itemLabel);

		_merchantIdentifier = merchantIdentifier;
		_category = category;

		_itemPriceLabel?.SetText(merchantPremiumItem.RequiredPremiumCurrency.ToString());
		ConfigureCategoryToggleEventListener(category);

		var player = GetNode<Player>(NodePaths.Player);
		_existingQuantityLabel?.SetText(player.InventoryHandler.GetItemQuantity(merchantPremiumItem.ItemIdentifier).ToString());

		// Items without colors use the plain icon and hide the swatch grid.
		if (merchantPremiumItem.CosmeticColors.Length == 0)
		{
			_itemSymbol?.SetTexture(ItemDisplayHandler.GetItemIcon(merchantPremiumItem.ItemIdentifier));
			_colorPreviewContainer?.Hide();
		}
		else
		{
			// The first listed color is the default. It sets the initial icon and is selected only
			// after all swatches exist, so every swatch can show whether it is pressed.
			var defaultCosmeticColor = merchantPremiumItem.CosmeticColors[0];
			_itemSymbol?.SetTexture(ItemDisplayHandler.GetItemIcon(merchantPremiumItem.ItemIdentifier, defaultCosmeticColor));
			
			foreach (var cosmeticColor in merchantPremiumItem.CosmeticColors)
			{
				var colorPreview = _colorPreviewScene.Instantiate<ColorPreview>();
				colorPreview.SelfModulate = ItemDisplayHandler.GetCosmeticColorPreview(_itemIdentifier, cosmeticColor);
				colorPreview.Value = (int)cosmeticColor;
				// Each loop iteration has its own cosmeticColor, so each swatch's handler selects
				// that swatch's own color.
				colorPreview.Pressed += () => SelectCosmeticColor(cosmeticColor);
				_colorPreviewContainer?.AddChild(colorPreview);
			}
			
			_colorPreviewContainer?.Show();
			SelectCosmeticColor(defaultCosmeticColor);
		}
	}

	private void SelectCosmeticColor(CosmeticColor cosmeticColor)
	{
		_selectedCosmeticColor = cosmeticColor;
		// The icon is fetched for the chosen color and is also tinted with the display color for
		// that item and color pair.
		_itemSymbol?.SetTexture(ItemDisplayHandler.GetItemIcon(_itemIdentifier, cosmeticColor));
		_itemSymbol?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor((_itemIdentifier, cosmeticColor)));

		if (_colorPreviewContainer is null)
			return;

		// Every child is cast to ColorPreview, and each one receives the chosen color in the same
		// integer form stored in its Value.
		var numberOfColorPreviews = _colorPreviewContainer.GetChildCount();
		for (var i = 0; i < numberOfColorPreviews; i++)
		{
			var colorPreview = _colorPreviewContainer.GetChild<ColorPreview>(i);
			colorPreview.DisplayPressed((int)cosmeticColor);
		}
	}

	private void OnBuyButtonPressed()
	{
		// Does nothing until ConfigureItem has set the merchant and the category.
		if (!_merchantIdentifier.HasValue || !_category.HasValue)
			return;
		
		Events.InvokeMerchantPremiumPurchaseRequested(_merchantIdentifier.Value, _category.Value, _itemIdentifier, _selectedCosmeticColor);
	}

	private void OnPlayerCosmeticsInventoryChanged(List<CosmeticItem> cosmetics)
	{
		RefreshExistingQuantity();
	}

	private void OnPlayerCosmeticsInventorySlotsChanged(List<CosmeticsInventoryModifiedSlot> slots)
	{
		RefreshExistingQuantity();
	}

	/// <summary>
	/// Re-reads the owned count from the player's Cosmetics inventory whenever either inventory
	/// event fires.
	/// </summary>
	private void RefreshExistingQuantity()
	{
		var player = GetNode<Player>(NodePaths.Player);
		var existingQuantity = player.InventoryHandler.GetItemQuantity(_itemIdentifier, InventoryCategory.Cosmetics);
		
		_existingQuantityLabel?.SetText(existingQuantity.ToString());
	}

	/// <summary>
	/// The row's visibility follows its category toggle: switching the category on shows the row,
	/// and switching it off hides it.
	/// </summary>
	private void OnCategoryToggled(bool toggledOn) => SetVisible(toggledOn);

	/// <summary>
	/// Attaches OnCategoryToggled to the single merchant panel event that matches the category. A
	/// category with no case gets no listener, and its row then ignores toggles.
	/// </summary>
	private void ConfigureCategoryToggleEventListener(MerchantInventoryCategory category)
	{
		var merchantPanel = GetNode<MerchantPanel>(NodePaths.MerchantPanel);
		switch (category)
		{
			case MerchantInventoryCategory.General:
				merchantPanel.GeneralCategoryToggled += OnCategoryToggled;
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
	/// Mirrors ConfigureCategoryToggleEventListener case for case, so both methods must change
	/// together to detach the same event that was attached.
	/// </summary>
	private void RemoveCategoryToggleEventListener(MerchantInventoryCategory category)
	{
		var merchantPanel = GetNode<MerchantPanel>(NodePaths.MerchantPanel);
		switch (category)
		{
			case MerchantInventoryCategory.General:
				merchantPanel.GeneralCategoryToggled -= OnCategoryToggled;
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

	/// <summary>
	/// Godot calls this for the hover tooltip. Returning null for items missing from the cosmetic
	/// lookup leaves Godot's default tooltip.
	/// </summary>
	public override GodotObject? _MakeCustomTooltip(string forText)
	{
		if (!ItemData.CosmeticTypeLookup.TryGetValue(_itemIdentifier, out var cosmeticType))
			return null;

		// Furniture gets a tooltip keyed only by the item; other cosmetics get a preview built
		// from the player's sprite data and the selected color.
		if (CosmeticData.IsFurnitureType(cosmeticType))
		{
			var cosmeticFurnitureTooltip = _cosmeticFurnitureTooltipScene.Instantiate<CosmeticFurnitureTooltip>();
			cosmeticFurnitureTooltip.ItemIdentifier = _itemIdentifier;
			return cosmeticFurnitureTooltip;
		}

		var cosmeticInventoryTooltip = _cosmeticInventoryTooltipScene.Instantiate<CosmeticInventoryTooltip>();
		var player = GetNode<Player>(NodePaths.Player);
		// Sprite or Display may be null, and in that case null sprite data is passed on.
		cosmeticInventoryTooltip.SetPreviewData(player.Sprite?.Display?.SpriteData, _itemIdentifier, _selectedCosmeticColor, cosmeticType);
		return cosmeticInventoryTooltip;
	}
}

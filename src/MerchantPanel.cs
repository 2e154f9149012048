/*
 * Builds and shows a merchant's stock as a grid of item scenes, one per inventory entry, and turns
 * the category button presses into per-category events for subscribers. InitializeInventory fills
 * the grid and registers every category that has stock in _categoryToggles with all buttons
 * released, and Close clears the selected merchant and frees the grid's children. Category button
 * handlers all funnel into OnCategoryButtonToggled, which reads and updates _categoryToggles to
 * decide which events fire and with what value. _Ready must run before InitializeInventory, which
 * does nothing while _player is unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;

public partial class MerchantPanel : TextureRect
{
    /// <summary>
    /// One delegate type per category; each event below carries the value a subscriber should apply
    /// to that category's items.
    /// </summary>
    public delegate void GeneralCategoryToggledEventHandler(bool toggledOn);
    public delegate void CraftingRecipesCategoryToggledEventHandler(bool toggledOn);
    public delegate void HeadwearCategoryToggledEventHandler(bool toggledOn);
    public delegate void TopsCategoryToggledEventHandler(bool toggledOn);
    public delegate void BottomsCategoryToggledEventHandler(bool toggledOn);
    public delegate void GlovesShoesCategoryToggledEventHandler(bool toggledOn);
    public delegate void AccessoriesCategoryToggledEventHandler(bool toggledOn);
    public delegate void WeaponsCategoryToggledEventHandler(bool toggledOn);
    public delegate void FurnitureCategoryToggledEventHandler(bool toggledOn);
    
    /// <summary>
    /// Raised only from OnCategoryButtonToggled, sometimes for a category whose button is hidden.
    /// </summary>
    public event GeneralCategoryToggledEventHandler GeneralCategoryToggled;
    public event CraftingRecipesCategoryToggledEventHandler CraftingRecipesCategoryToggled;
    public event HeadwearCategoryToggledEventHandler HeadwearCategoryToggled;
    public event TopsCategoryToggledEventHandler TopsCategoryToggled;
    public event BottomsCategoryToggledEventHandler BottomsCategoryToggled;
    public event GlovesShoesCategoryToggledEventHandler GlovesShoesCategoryToggled;
    public event AccessoriesCategoryToggledEventHandler AccessoriesCategoryToggled;
    public event WeaponsCategoryToggledEventHandler WeaponsCategoryToggled;
    public event FurnitureCategoryToggledEventHandler FurnitureCategoryToggled;
    
    /// <summary>
    /// Static, so every panel instance shares the player looked up by the first one to run _Ready.
    /// </summary>
    private static SoundEffectPlayer _soundEffectPlayer;
    [Export] private ScrollContainer _scrollContainer;
    [Export] private AudibleTextureButton _generalCategoryButton;
    [Export] private AudibleTextureButton _craftingRecipesCategoryButton;
    [Export] private AudibleTextureButton _headwearCategoryButton;
    [Export] private AudibleTextureButton _topsCategoryButton;
    [Export] private AudibleTextureButton _bottomsCategoryButton;
    [Export] private AudibleTextureButton _glovesShoesCategoryButton;
    [Export] private AudibleTextureButton _accessoriesCategoryButton;
    [Export] private AudibleTextureButton _weaponsCategoryButton;
    [Export] private AudibleTextureButton _furnitureCategoryButton;
    [Export] private GridContainer _inventoryContainer;
    [Export] private PanelContainer _categoryContainer;
    
    /// <summary>
    /// Loaded once per panel and instantiated once for each inventory entry in InitializeInventory.
    /// </summary>
    private readonly PackedScene _merchantPanelItemScene = ResourceLoader.Load<PackedScene>("res://user_interface/merchant_panel/merchant_panel_item/merchant_panel_item.tscn");
    
    private Player _player;
    /// <summary>
    /// Null while no merchant is open; compared in InitializeInventory to skip rebuilding the same
    /// merchant's grid.
    /// </summary>
    private NpcIdentifier? _selectedMerchantIdentifier;
    /// <summary>
    /// Holds one entry for each category the current merchant stocks; categories without stock have
    /// no key, so lookups fall back to false.
    /// </summary>
    private Dictionary<MerchantInventoryCategory, bool> _categoryToggles = [];
    
    public override void _Ready()
    {
        _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
        _player = GetNode<Player>(NodePaths.Player);
    }
    
    public void InitializeInventory(NpcIdentifier merchantIdentifier)
    {
        // Without a player, crafting recipe ownership cannot be checked, so nothing is built or
        // shown.
        if (_player == null) return;
        
        _scrollContainer?.SetVScroll(0);
        
        // Reopening the merchant already selected keeps its existing items and toggle states; only
        // the scroll reset above applies.
        if (merchantIdentifier == _selectedMerchantIdentifier)
        {
            Show();
            return;
        }
        
        _selectedMerchantIdentifier = merchantIdentifier;
        
        // The identifier is stored before this check, so a missing template still leaves it
        // selected.
        var merchantTemplate = NpcData.GetNpcTemplate(_selectedMerchantIdentifier.Value);
        if (merchantTemplate == null) return;
        if (_inventoryContainer == null) return;
        
        // Remove previous items from inventory container
        var childCount = _inventoryContainer.GetChildCount();
        // QueueFree defers deletion to the end of the frame, so the child count and indices stay
        // valid throughout this loop.
        for (var i = 0; i < childCount; i++) _inventoryContainer.GetChild(i).QueueFree();
        
        // Create new UI items
        _categoryToggles.Clear();
        
        // Walks every enum value, so each category button is either hidden or reset and shown on
        // every rebuild.
        foreach (var category in Enum.GetValues<MerchantInventoryCategory>())
        {
            var categoryButton = GetCategoryButton(category);
            // A null merchant inventory or a category missing from it both end up in the hide
            // branch below.
            var merchantInventory = MerchantHandler.GetMerchantInventory(_selectedMerchantIdentifier.Value)?.GetValueOrDefault(category);
            
            // Categories with no stock are hidden and never added to _categoryToggles.
            if (merchantInventory == null || merchantInventory.Count == 0)
            {
                categoryButton?.Hide();
                continue;
            }
            
            // For crafting recipes, we need to know if the player already has the recipe
            if (category == MerchantInventoryCategory.CraftingRecipes)
            {
                // These recipes can be purchased
                var purchasableRecipes = merchantInventory.Where(i => !_player.CraftingRecipeHandler.CraftingRecipes.ContainsKey(i.ItemIdentifier));
                
                // These recipes cannot be purchased
                var unpurchasableRecipes = merchantInventory.Where(i => _player.CraftingRecipeHandler.CraftingRecipes.ContainsKey(i.ItemIdentifier));
                
                // Recipes the player lacks are added first, so they sit ahead of owned recipes in
                // the grid; both Where queries run lazily here, against the player's recipes at
                // this moment.
                foreach (var item in purchasableRecipes)
                {
                    var merchantPanelItem = _merchantPanelItemScene.Instantiate<MerchantPanelItem>();
                    _inventoryContainer.AddChild(merchantPanelItem);
                    
                    // Recipe entries pass false as the last argument; the fourth is false here and
                    // true for owned recipes below.
                    merchantPanelItem.ConfigureItem(merchantIdentifier, category, item, false, false);
                }
                
                foreach (var item in unpurchasableRecipes)
                {
                    var merchantPanelItem = _merchantPanelItemScene.Instantiate<MerchantPanelItem>();
                    _inventoryContainer.AddChild(merchantPanelItem);
                    
                    merchantPanelItem.ConfigureItem(merchantIdentifier, category, item, true, false);
                }
            }
            else
            {
                foreach (var item in merchantInventory)
                {
                    var merchantPanelItem = _merchantPanelItemScene.Instantiate<MerchantPanelItem>();
                    _inventoryContainer.AddChild(merchantPanelItem);
                    
                    // Non-recipe entries pass null for the ownership argument and true for the
                    // last one.
                    merchantPanelItem.ConfigureItem(merchantIdentifier, category, item, null, true);
                }
            }
            
            // Every stocked category starts released, with the button updated without firing its
            // toggled handler.
            _categoryToggles[category] = false;
            categoryButton?.SetPressedNoSignal(false);
            categoryButton?.Show();
        }

        // Setting the size to zero lets the container shrink back to its minimum after buttons
        // were hidden or shown.
        _categoryContainer?.SetSize(Vector2.Zero);
        Show();
    }
    
    public void Close()
    {
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.DialogClose);
        
        // The end-of-interaction event and the grid cleanup only happen when a merchant was open;
        // the sound and Hide run either way.
        if (_selectedMerchantIdentifier.HasValue)
        {
            Events.InvokeNpcInteractionEnded(_selectedMerchantIdentifier.Value);
            
            // Clearing the identifier makes the next InitializeInventory rebuild the grid even for
            // the same merchant.
            _selectedMerchantIdentifier = null;
            
            if (_inventoryContainer != null)
            {
                var childCount = _inventoryContainer.GetChildCount();
                for (var i = 0; i < childCount; i++) _inventoryContainer.GetChild(i).QueueFree();
            }
        }
        
        Hide();
    }
    
    /// <summary>
    /// Each wrapper binds its button to a fixed category and forwards to the shared handler.
    /// </summary>
    private void OnGeneralCategoryButtonToggled(bool toggledOn) => OnCategoryButtonToggled(MerchantInventoryCategory.General, toggledOn);
    private void OnCraftingRecipesCategoryButtonToggled(bool toggledOn) => OnCategoryButtonToggled(MerchantInventoryCategory.CraftingRecipes, toggledOn);
    private void OnHeadwearCategoryButtonToggled(bool toggledOn) => OnCategoryButtonToggled(MerchantInventoryCategory.Headwear, toggledOn);
    private void OnTopsCategoryButtonToggled(bool toggledOn) => OnCategoryButtonToggled(MerchantInventoryCategory.Tops, toggledOn);
    private void OnBottomsCategoryButtonToggled(bool toggledOn) => OnCategoryButtonToggled(MerchantInventoryCategory.Bottoms, toggledOn);
    private void OnGlovesShoesCategoryButtonToggled(bool toggledOn) => OnCategoryButtonToggled(MerchantInventoryCategory.GlovesShoes, toggledOn);
    private void OnAccessoriesCategoryButtonToggled(bool toggledOn) => OnCategoryButtonToggled(MerchantInventoryCategory.Accessories, toggledOn);
    private void OnWeaponsCategoryButtonToggled(bool toggledOn) => OnCategoryButtonToggled(MerchantInventoryCategory.Weapons, toggledOn);
    private void OnFurnitureCategoryButtonToggled(bool toggledOn) => OnCategoryButtonToggled(MerchantInventoryCategory.Furniture, toggledOn);
    
    /// <summary>
    /// Picks among three cases after recording the new state: nothing pressed, exactly one pressed,
    /// or several pressed.
    /// </summary>
    private void OnCategoryButtonToggled(MerchantInventoryCategory selectedCategory, bool toggledOn)
    {
        _scrollContainer?.SetVScroll(0);
        
        // A category the merchant doesn't stock gets a key added here if its handler still fires.
        _categoryToggles[selectedCategory] = toggledOn;
        
        // Releasing the last pressed button lands here; every other category event fires with
        // true, while the released category gets no event from this branch.
        if (_categoryToggles.Values.All(toggled => !toggled))
        {
            if (selectedCategory != MerchantInventoryCategory.General) GeneralCategoryToggled?.Invoke(true);
            if (selectedCategory != MerchantInventoryCategory.CraftingRecipes) CraftingRecipesCategoryToggled?.Invoke(true);
            if (selectedCategory != MerchantInventoryCategory.Headwear) HeadwearCategoryToggled?.Invoke(true);
            if (selectedCategory != MerchantInventoryCategory.Tops) TopsCategoryToggled?.Invoke(true);
            if (selectedCategory != MerchantInventoryCategory.Bottoms) BottomsCategoryToggled?.Invoke(true);
            if (selectedCategory != MerchantInventoryCategory.GlovesShoes) GlovesShoesCategoryToggled?.Invoke(true);
            if (selectedCategory != MerchantInventoryCategory.Accessories) AccessoriesCategoryToggled?.Invoke(true);
            if (selectedCategory != MerchantInventoryCategory.Weapons) WeaponsCategoryToggled?.Invoke(true);
            if (selectedCategory != MerchantInventoryCategory.Furniture) FurnitureCategoryToggled?.Invoke(true);
            
            return;
        }
        
        // Exactly one pressed happens either on the first press from nothing, or on releasing one
        // of two. Example: Tops pressed alone makes Tops true and all eight others false, while
        // releasing Tops with Weapons also pressed makes Weapons true and the rest false.
        if (_categoryToggles.Values.Count(toggled => toggled) == 1)
        {
            // GetValueOrDefault gives false for categories this merchant doesn't stock.
            GeneralCategoryToggled?.Invoke(_categoryToggles.GetValueOrDefault(MerchantInventoryCategory.General));
            CraftingRecipesCategoryToggled?.Invoke(_categoryToggles.GetValueOrDefault(MerchantInventoryCategory.CraftingRecipes));
            HeadwearCategoryToggled?.Invoke(_categoryToggles.GetValueOrDefault(MerchantInventoryCategory.Headwear));
            TopsCategoryToggled?.Invoke(_categoryToggles.GetValueOrDefault(MerchantInventoryCategory.Tops));
            BottomsCategoryToggled?.Invoke(_categoryToggles.GetValueOrDefault(MerchantInventoryCategory.Bottoms));
            GlovesShoesCategoryToggled?.Invoke(_categoryToggles.GetValueOrDefault(MerchantInventoryCategory.GlovesShoes));
            AccessoriesCategoryToggled?.Invoke(_categoryToggles.GetValueOrDefault(MerchantInventoryCategory.Accessories));
            WeaponsCategoryToggled?.Invoke(_categoryToggles.GetValueOrDefault(MerchantInventoryCategory.Weapons));
            FurnitureCategoryToggled?.Invoke(_categoryToggles.GetValueOrDefault(MerchantInventoryCategory.Furniture));
            
            return;
        }

        // With two or more pressed, only the changed category's event fires, carrying the new
        // state, and the others keep what they had.
        switch (selectedCategory)
        {
            case MerchantInventoryCategory.General:
                GeneralCategoryToggled?.Invoke(toggledOn);
                break;
            case MerchantInventoryCategory.CraftingRecipes:
                CraftingRecipesCategoryToggled?.Invoke(toggledOn);
                break;
            case MerchantInventoryCategory.Headwear:
                HeadwearCategoryToggled?.Invoke(toggledOn);
                break;
            case MerchantInventoryCategory.Tops:
                TopsCategoryToggled?.Invoke(toggledOn);
                break;
            case MerchantInventoryCategory.Bottoms:
                BottomsCategoryToggled?.Invoke(toggledOn);
                break;
            case MerchantInventoryCategory.GlovesShoes:
                GlovesShoesCategoryToggled?.Invoke(toggledOn);
                break;
            case MerchantInventoryCategory.Accessories:
                AccessoriesCategoryToggled?.Invoke(toggledOn);
                break;
            case MerchantInventoryCategory.Weapons:
                WeaponsCategoryToggled?.Invoke(toggledOn);
                break;
            case MerchantInventoryCategory.Furniture:
                FurnitureCategoryToggled?.Invoke(toggledOn);
                break;
        }
    }
    
    /// <summary>
    /// Hands a fixed address to the operating system's default handler, independent of the selected
    /// merchant.
    /// </summary>
    private void OnPremiumShopButtonPressed() => OS.ShellOpen("https://buy.stripe.com/PAYMENT_LINK_ID");
    /// <summary>
    /// Goes through Close, so the close sound and the end-of-interaction event fire as for any
    /// other close.
    /// </summary>
    private void OnExitTabPressed() => Close();
    
    /// <summary>
    /// Returns null for values outside the nine listed categories, which is why callers use
    /// null-conditional calls on the button.
    /// </summary>
    private AudibleTextureButton GetCategoryButton(MerchantInventoryCategory category)
    {
        return category switch
        {
            MerchantInventoryCategory.General => _generalCategoryButton,
            MerchantInventoryCategory.CraftingRecipes => _craftingRecipesCategoryButton,
            MerchantInventoryCategory.Headwear => _headwearCategoryButton,
            MerchantInventoryCategory.Tops => _topsCategoryButton,
            MerchantInventoryCategory.Bottoms => _bottomsCategoryButton,
            MerchantInventoryCategory.GlovesShoes => _glovesShoesCategoryButton,
            MerchantInventoryCategory.Accessories => _accessoriesCategoryButton,
            MerchantInventoryCategory.Weapons => _weaponsCategoryButton,
            MerchantInventoryCategory.Furniture => _furnitureCategoryButton,
            _ => null,
        };
    }
}

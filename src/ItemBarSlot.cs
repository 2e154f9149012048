/*
 * Shows one slot of an item bar: its icon, tooltip, stack count, key label and frames for
 * selection and drop availability. SetItem is the single path that changes the slot, and it
 * reports each change through Events.InvokeItemBarSlotUpdated. Items arrive by drag and drop from
 * the inventory or other bar slots, and mouse or Activate calls fire the activation event.
 * Inventory change events are subscribed only once the player is initialized, and from then on
 * they refresh the stored item's quantity.
 */
using System;
using System.Linq;
using Godot;

public partial class ItemBarSlot : Control
{
    private const int ItemSlotDebounceMs = 500;
    
    [Export]
    private TextureRect _availableSlotFrame;

    [Export]
    private int _index;

    private Item _item;

    [Export]
    private TextureRect _itemSymbol;

    [Export]
    private Label _keyLabel;

    private Player _player;

    [Export]
    private Label _quantityLabel;

    [Export]
    private TextureRect _selectedSlotFrame;

    /// <summary>
    /// Stays null until an item is first activated through Activate, so the first activation is
    /// never debounced.
    /// </summary>
    private long? _lastActivatedTime;

    private static readonly string _maxCapacityLabel = $"{InventoryData.SlotCapacity}+";

    /// <summary>
    /// Milliseconds since DateTime's epoch, from UTC ticks divided by ticks per millisecond; used
    /// only for differences.
    /// </summary>
    private static long CurrentTime => DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
    
    public override void _Ready()
    {
        _player = GetNode<Player>(NodePaths.Player);

        Events.EntityDragCompleted += OnEntityDragCompleted;
        Events.EntityDragInitiated += OnEntityDragInitiated;
        Events.PlayerInitialized += OnPlayerInitialized;
    }

    public override void _ExitTree()
    {
        // Removing a handler that was never added is a no-op, so the inventory events can be
        // removed even if PlayerInitialized never fired.
        Events.EntityDragCompleted -= OnEntityDragCompleted;
        Events.EntityDragInitiated -= OnEntityDragInitiated;
        Events.PlayerConsumablesInventoryChanged -= OnPlayerConsumablesInventoryChanged;
        Events.PlayerConsumableItemQuantityChanged -= OnPlayerConsumableItemQuantityChanged;
        Events.PlayerInitialized -= OnPlayerInitialized;
        Events.PlayerMiscellaneousInventoryChanged -= OnPlayerMiscellaneousInventoryChanged;
        Events.PlayerMiscellaneousItemQuantityChanged -= OnPlayerMiscellaneousItemQuantityChanged;
    }
    
    public void SetItem(Item item, bool save)
    {
        // Icon and tooltip are rebuilt only when the identifier changes, so a quantity-only
        // refresh keeps the current texture.
        if (item?.Identifier != _item?.Identifier)
        {
            if (item is null)
            {
                _itemSymbol?.Hide();
                SetTooltipText(string.Empty);
            }
            else
            {
                if (item is CosmeticItem cosmeticItem)
                {
                    _itemSymbol?.SetTexture(ItemDisplayHandler.GetItemIcon(cosmeticItem.Identifier, cosmeticItem.CosmeticColor));
                    _itemSymbol?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor((cosmeticItem.Identifier, cosmeticItem.CosmeticColor)));
                }
                else
                {
                    _itemSymbol?.SetTexture(ItemDisplayHandler.GetItemIcon(item.Identifier, CosmeticColor.None));
                    _itemSymbol?.SetSelfModulate(Colors.White);
                }
                
                _itemSymbol?.Show();
                SetTooltipText(ItemDisplayHandler.GetItemLabel(item.Identifier, CosmeticColor.None));
            }
        }
        
        if (item is IStackable stackable)
        {
            // Counts above capacity are capped in the label, e.g. if SlotCapacity were 99, 120
            // shows "99+" while 99 shows "99".
            _quantityLabel?.SetText(stackable.Quantity > InventoryData.SlotCapacity ? _maxCapacityLabel : stackable.Quantity.ToString());
            _quantityLabel?.Show();
        }
        else
        {
            _quantityLabel?.Hide();
        }
        
        // Stored after the visuals so listeners of the updated event read the new item; save is
        // forwarded unchanged.
        _item = item;
        Events.InvokeItemBarSlotUpdated(_index, _item, save);
    }

    public void SetKeyLabel(string key)
    {
        _keyLabel?.SetText(key);
    }

    public void Activate()
    {
        // Example: an activation at 1000 ms blocks a call at 1300 ms (300 < 500), which returns
        // before showing the frame; a call at 1600 ms passes.
        if (_lastActivatedTime != null && CurrentTime - _lastActivatedTime < ItemSlotDebounceMs) return;
        
        if (_item is not null)
        {
            Events.InvokeItemBarSlotActivated(_item);
            // The timestamp is set only when an item was activated, so pressing an empty slot
            // never starts the debounce window.
            _lastActivatedTime = CurrentTime;
        }

        _selectedSlotFrame?.Show();
    }

    public void Release()
    {
        _selectedSlotFrame?.Hide();
    }
    
    public override Variant _GetDragData(Vector2 atPosition)
    {
        if (_itemSymbol is null || _item is null)
        {
            // A default (nil) Variant tells Godot there is nothing to drag.
            return default;
        }
        
        // Sends the icon's texture and tint so the drag preview matches the slot.
        Events.InvokeEntityDragInitiated(DragSource.ItemBar, _itemSymbol.Texture, _itemSymbol.SelfModulate);
        
        return new ItemDragData(DragSource.ItemBar, _item, _index);
    }

    public override bool _CanDropData(Vector2 atPosition, Variant data)
    {
        if (data.AsGodotObject() is ItemDragData { DragSource: DragSource.Inventory or DragSource.ItemBar })
        {
            return true;
        }

        return false;
    }

    public override void _DropData(Vector2 atPosition, Variant data)
    {
        if (data.AsGodotObject() is not ItemDragData itemDragData)
        {
            return;
        }

        SetItem(itemDragData.Item, true);
        
        // A move from another bar slot clears the source slot; dropping onto the same slot keeps
        // it.
        if (itemDragData is {DragSource: DragSource.ItemBar, Index: not null} && itemDragData.Index != _index)
        {
            Events.InvokeItemBarSlotCleared(itemDragData.Index.Value);
        }
    }
    
    public override void _GuiInput(InputEvent inputEvent)
    {
        // Returns without AcceptEvent, so other input events keep propagating.
        if (inputEvent is not InputEventMouseButton inputEventMouseButton)
        {
            return;
        }
            
        if (_player?.InputsEnabled is not true)
        {
            return;
        }
            
        switch (inputEventMouseButton.ButtonIndex)
        {
            // Unlike Activate, this path applies no debounce and does not show the selected frame.
            case MouseButton.Left when inputEventMouseButton.IsReleased():
                
                if (_item is not null)
                {
                    Events.InvokeItemBarSlotActivated(_item);
                }
                break;

            // No pressed or released check here, so both the press and the release clear the slot.
            case MouseButton.Right:
                SetItem(null, true);
                break;
        }
        
        // Reached for every mouse button once inputs are enabled, so the event does not pass to
        // controls beneath.
        AcceptEvent();
    }

    private void OnEntityDragCompleted(DragSource? dragSource)
    {
        // A null source also returns here, leaving the frame as it is.
        if (dragSource is not (DragSource.Inventory or DragSource.ItemBar))
        {
            return;
        }

        _availableSlotFrame?.Hide();
    }
        
    private void OnEntityDragInitiated(DragSource dragSource, Texture2D texture, Color? color)
    {
        if (dragSource is not DragSource.Inventory and not DragSource.ItemBar)
        {
            return;
        }

        _availableSlotFrame?.Show();
    }
    
    private void OnPlayerConsumablesInventoryChanged(System.Collections.Generic.List<ConsumableItem> consumableItems)
    {
        if (_item is not ConsumableItem consumableItem)
        {
            return;
        }

        // Adds every stack with the slot's identifier, e.g. stacks of 3 and 5 give 8; with no
        // match the sum is 0.
        var quantity = consumableItems.Sum(item => item?.Identifier == consumableItem.Identifier ? item.Quantity : 0);
        var newItem = (ConsumableItem)ItemData.GenerateItem(consumableItem.Identifier, quantity, false);
        // A null result leaves the slot as it was.
        if (newItem is null)
        {
            return;
        }

        SetItem(newItem, true);
    }
    
    private void OnPlayerConsumableItemQuantityChanged(ItemIdentifier itemIdentifier)
    {
        if (_player is null || _item?.Identifier != itemIdentifier)
        {
            return;
        }

        ((ConsumableItem)_item).Quantity = _player.InventoryHandler.GetItemQuantity(itemIdentifier, InventoryCategory.Consumables);
        SetItem(_item, false);
    }
    
    private void OnPlayerMiscellaneousInventoryChanged(System.Collections.Generic.List<MiscellaneousItem> miscellaneousItems)
    {
        if (_item is not MiscellaneousItem miscellaneousItem)
        {
            return;
        }

        var quantity = miscellaneousItems.Sum(item => item?.Identifier == miscellaneousItem.Identifier ? item.Quantity : 0);
        var newItem = (MiscellaneousItem)ItemData.GenerateItem(miscellaneousItem.Identifier, quantity, false);
        if (newItem is null)
        {
            return;
        }

        SetItem(newItem, true);
    }
    
    private void OnPlayerMiscellaneousItemQuantityChanged(ItemIdentifier itemIdentifier)
    {
        if (_player is null || _item?.Identifier != itemIdentifier)
        {
            return;
        }

        ((MiscellaneousItem)_item).Quantity = _player.InventoryHandler.GetItemQuantity(itemIdentifier, InventoryCategory.Miscellaneous);
        SetItem(_item, false);
    }

    private void OnPlayerInitialized(Player player)
    {
        // Added only here, so inventory changes raised before the player is initialized do not
        // reach this slot.
        Events.PlayerConsumablesInventoryChanged += OnPlayerConsumablesInventoryChanged;
        Events.PlayerConsumableItemQuantityChanged += OnPlayerConsumableItemQuantityChanged;
        Events.PlayerMiscellaneousInventoryChanged += OnPlayerMiscellaneousInventoryChanged;
        Events.PlayerMiscellaneousItemQuantityChanged += OnPlayerMiscellaneousItemQuantityChanged;
    }
}

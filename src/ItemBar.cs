/*
 * Keeps a row of eight item bar slots in step with input and game events: it turns presses and
 * releases of the eight slot actions into calls on the matching child slot, shows each slot's
 * bound key, and fills the slots from saved settings once the player is ready. Slot number n is
 * always the child at position n−1, so the grid's child order decides which slot each action
 * drives. Event handlers are hooked in the constructor and unhooked in _ExitTree.
 */
using System.Collections.Generic;


using Godot;

public partial class ItemBar : GridContainer
{
	
	/// <summary>
	/// Length limit handed to Global.EventToLabel when a key label is built from an input event.
	/// </summary>
	const int MaxLabelLength = 4;
	
	/// <summary>
	/// Hooks the handlers on construction, before the node enters the tree, so events raised early
	/// still reach the bar.
	/// </summary>
	public ItemBar()
	{
		Events.ItemBarSlotCleared += OnItemBarSlotCleared;
		Events.KeyBindingsLoaded += OnKeyBindingsLoaded;
		Events.KeyBindingSet += OnKeyBindingSet;
		Events.PlayerInitialized += OnPlayerInitialized;
	}
	
	/// <summary>
	/// Removes every handler added in the constructor, so none of them fire after the bar leaves
	/// the tree.
	/// </summary>
	public override void _ExitTree()
	{
		Events.ItemBarSlotCleared -= OnItemBarSlotCleared;
		Events.KeyBindingsLoaded -= OnKeyBindingsLoaded;
		Events.KeyBindingSet -= OnKeyBindingSet;
		Events.PlayerInitialized -= OnPlayerInitialized;
	}
	
	/// <summary>
	/// Each slot action is checked for a press first and then a release, so one event drives at
	/// most one slot and at most one of Activate or Release.
	/// </summary>
	public override void _UnhandledInput(InputEvent inputEvent)
	{
		// allowEcho false ignores key-repeat, so holding a key activates once; exactMatch false
		// still matches while modifier keys are held.
		if (inputEvent.IsActionPressed(Actions.ItemBarSlot1, allowEcho: false, exactMatch: false))
		{
			ActivateItemBarSlot(0);
			// Marks the event handled so no other node receives it.
			AcceptEvent();
		}
		else if (inputEvent.IsActionReleased(Actions.ItemBarSlot1))
		{
			ReleaseItemBarSlot(0);
			AcceptEvent();
		}
		else if (inputEvent.IsActionPressed(Actions.ItemBarSlot2, allowEcho: false, exactMatch: false))
		{
			ActivateItemBarSlot(1);
			AcceptEvent();
		}
		else if (inputEvent.IsActionReleased(Actions.ItemBarSlot2))
		{
			ReleaseItemBarSlot(1);
			AcceptEvent();
		}
		else if (inputEvent.IsActionPressed(Actions.ItemBarSlot3, allowEcho: false, exactMatch: false))
		{
			ActivateItemBarSlot(2);
			AcceptEvent();
		}
		else if (inputEvent.IsActionReleased(Actions.ItemBarSlot3))
		{
			ReleaseItemBarSlot(2);
			AcceptEvent();
		}
		else if (inputEvent.IsActionPressed(Actions.ItemBarSlot4, allowEcho: false, exactMatch: false))
		{
			ActivateItemBarSlot(3);
			AcceptEvent();
		}
		else if (inputEvent.IsActionReleased(Actions.ItemBarSlot4))
		{
			ReleaseItemBarSlot(3);
			AcceptEvent();
		}
		else if (inputEvent.IsActionPressed(Actions.ItemBarSlot5, allowEcho: false, exactMatch: false))
		{
			ActivateItemBarSlot(4);
			AcceptEvent();
		}
		else if (inputEvent.IsActionReleased(Actions.ItemBarSlot5))
		{
			ReleaseItemBarSlot(4);
			AcceptEvent();
		}
		else if (inputEvent.IsActionPressed(Actions.ItemBarSlot6, allowEcho: false, exactMatch: false))
		{
			ActivateItemBarSlot(5);
			AcceptEvent();
		}
		else if (inputEvent.IsActionReleased(Actions.ItemBarSlot6))
		{
			ReleaseItemBarSlot(5);
			AcceptEvent();
		}
		else if (inputEvent.IsActionPressed(Actions.ItemBarSlot7, allowEcho: false, exactMatch: false))
		{
			ActivateItemBarSlot(6);
			AcceptEvent();
		}
		else if (inputEvent.IsActionReleased(Actions.ItemBarSlot7))
		{
			ReleaseItemBarSlot(6);
			AcceptEvent();
		}
		else if (inputEvent.IsActionPressed(Actions.ItemBarSlot8, allowEcho: false, exactMatch: false))
		{
			ActivateItemBarSlot(7);
			AcceptEvent();
		}
		else if (inputEvent.IsActionReleased(Actions.ItemBarSlot8))
		{
			ReleaseItemBarSlot(7);
			AcceptEvent();
		}
	}
	
	/// <summary>
	/// The child at index is used only when it is an ItemBarSlot; any other node there is left
	/// alone.
	/// </summary>
	private void ActivateItemBarSlot(int index)
	{
		if (GetChild(index) is ItemBarSlot itembarslot) itembarslot?.Activate();
	}
	
	private void ReleaseItemBarSlot(int index)
	{
		if (GetChild(index) is ItemBarSlot itembarslot) itembarslot?.Release();
	}
	
	/// <summary>
	/// Maps a slot action name to its child index, for example ItemBarSlot3 gives 2; any other
	/// action gives -1, which callers treat as not a bar action.
	/// </summary>
	private static int GetActionNodeIndex(string action)
	{
		if ((StringName)action == Actions.ItemBarSlot1) return 0;
		else if ((StringName)action == Actions.ItemBarSlot2) return 1;
		else if ((StringName)action == Actions.ItemBarSlot3) return 2;
		else if ((StringName)action == Actions.ItemBarSlot4) return 3;
		else if ((StringName)action == Actions.ItemBarSlot5) return 4;
		else if ((StringName)action == Actions.ItemBarSlot6) return 5;
		else if ((StringName)action == Actions.ItemBarSlot7) return 6;
		else if ((StringName)action == Actions.ItemBarSlot8) return 7;
		else return -1;
	}
	
	/// <summary>
	/// Shows a new binding on the slot tied to that action; bindings for other actions are ignored.
	/// </summary>
	private void OnKeyBindingSet(string action, string key)
	{
		int index = GetActionNodeIndex(action);
		if (index == -1) return;
		if (GetChild(index) is ItemBarSlot itembarslot) itembarslot?.SetKeyLabel(key);
	}
	
	/// <summary>
	/// Labels each slot from the first input event bound to its action; a slot whose action has no
	/// events keeps its label. The walk stops at the first child that is not an ItemBarSlot, so
	/// later slots are not relabeled.
	/// </summary>
	private void OnKeyBindingsLoaded()
	{
		if (GetChild(0) is ItemBarSlot itembarslot)
		{
			var events = InputMap.ActionGetEvents(Actions.ItemBarSlot1);
			if (events.Count > 0) itembarslot.SetKeyLabel(GetKeyLabel(events[0]));
		}
		else return;
		if (GetChild(1) is ItemBarSlot itembarslot1)
		{
			var events = InputMap.ActionGetEvents(Actions.ItemBarSlot2);
			if (events.Count > 0) itembarslot1.SetKeyLabel(GetKeyLabel(events[0]));
		}
		else return;
		if (GetChild(2) is ItemBarSlot itembarslot2)
		{
			var events = InputMap.ActionGetEvents(Actions.ItemBarSlot3);
			if (events.Count > 0) itembarslot2.SetKeyLabel(GetKeyLabel(events[0]));
		}
		else return;
		if (GetChild(3) is ItemBarSlot itembarslot3)
		{
			var events = InputMap.ActionGetEvents(Actions.ItemBarSlot4);
			if (events.Count > 0) itembarslot3.SetKeyLabel(GetKeyLabel(events[0]));
		}
		else return;
		if (GetChild(4) is ItemBarSlot itembarslot4)
		{
			var events = InputMap.ActionGetEvents(Actions.ItemBarSlot5);
			if (events.Count > 0) itembarslot4.SetKeyLabel(GetKeyLabel(events[0]));
		}
		else return;
		if (GetChild(5) is ItemBarSlot itembarslot5)
		{
			var events = InputMap.ActionGetEvents(Actions.ItemBarSlot6);
			if (events.Count > 0) itembarslot5.SetKeyLabel(GetKeyLabel(events[0]));
		}
		else return;
		if (GetChild(6) is ItemBarSlot itembarslot6)
		{
			var events = InputMap.ActionGetEvents(Actions.ItemBarSlot7);
			if (events.Count > 0) itembarslot6.SetKeyLabel(GetKeyLabel(events[0]));
		}
		else return;
		if (GetChild(7) is ItemBarSlot itembarslot7)
		{
			var events = InputMap.ActionGetEvents(Actions.ItemBarSlot8);
			if (events.Count > 0) itembarslot7.SetKeyLabel(GetKeyLabel(events[0]));
		}
	}
	
	/// <summary>
	/// Builds a slot's key label from one input event, shortened according to MaxLabelLength.
	/// </summary>
	private static string GetKeyLabel(InputEvent inputEvent) => Global.EventToLabel(inputEvent, MaxLabelLength);

	/// <summary>
	/// Same update as the string overload, taking the action as a StringName and converting it
	/// before the index lookup.
	/// </summary>
	private void OnKeyBindingSet(StringName action, string key)
	{
		int index = GetActionNodeIndex((string)action);
		if (index == -1 || GetChild(index) is not ItemBarSlot itembarslot) return;
		itembarslot.SetKeyLabel(key);
	}

	/// <summary>
	/// Empties the slot at the given child index; the index is used as given, with no range check
	/// here.
	/// </summary>
	private void OnItemBarSlotCleared(int index)
	{
		if (GetChild(index) is ItemBarSlot itembarslot) itembarslot?.SetItem(null, true);
	}
	
	private void OnPlayerInitialized(Player player) 
	{
		// Entry i of the saved list fills child i, and a null entry leaves that slot as it is.
		List<ItemBarSlotData> playerItemBarSlots = Settings.GetPlayerItemBarSlots();
		for (int i = 0; i < playerItemBarSlots.Count; i++)
		{
			ItemBarSlotData itemBarSlotData = playerItemBarSlots[i];
			if (itemBarSlotData is null) continue;
			// A saved unique identifier narrows the count to that one item; without it the count
			// covers every item with the identifier in that category.
			int amount = itemBarSlotData.ItemUniqueIdentifier != null ? player.InventoryHandler.GetItemQuantity(itemBarSlotData.ItemIdentifier, itemBarSlotData.InventoryCategory, itemBarSlotData.ItemUniqueIdentifier) : player.InventoryHandler.GetItemQuantity(itemBarSlotData.ItemIdentifier, itemBarSlotData.InventoryCategory);
			// A unique item is the inventory's own, so that the bar uses that very item; one that is
			// not held is generated.
			Item item = (itemBarSlotData.ItemUniqueIdentifier != null ? player.InventoryHandler.GetUniqueItem(itemBarSlotData.InventoryCategory, itemBarSlotData.ItemUniqueIdentifier) : null)
				?? ItemData.GenerateItem(itemBarSlotData.ItemIdentifier, amount, false, CosmeticColor.None);
			// A slot is skipped when neither the inventory lookup nor generation gives an item.
			if (item is null) continue;
			if (GetChild(i) is ItemBarSlot itemBarSlot) itemBarSlot?.SetItem(item, save: false);
		}
	}
}

/*
 * Drives a bar of six spell slots from input, saved settings and global events. _Ready subscribes
 * four handlers to static Events and loads the saved spell list into the slots; _ExitTree
 * unsubscribes the same four handlers. Slots are reached two ways: through the six exported fields
 * (binding new spells, key labels, pressed state) and by child index (activate, release, clear,
 * configure). Both ways must point at the same slots, so the bar's child order must match the
 * field order.
 */
using Godot;

public partial class SpellBar : HBoxContainer
{
	[Export] private SpellBarSlot _spellBarSlot1;
	[Export] private SpellBarSlot _spellBarSlot2;
	[Export] private SpellBarSlot _spellBarSlot3;
	[Export] private SpellBarSlot _spellBarSlot4;
	[Export] private SpellBarSlot _spellBarSlot5;
	[Export] private SpellBarSlot _spellBarSlot6;

	/// <summary>
	/// Length limit passed to Global.EventToLabel when a key label is built from an InputEvent.
	/// </summary>
	private const int MaxLabelLength = 4;

	public override void _Ready()
	{
		Events.KeyBindingsLoaded += OnKeyBindingsLoaded;
		Events.KeyBindingSet += OnKeyBindingSet;
		Events.PlayerSpellCastCompleted += OnPlayerSpellCastCompleted;
		Events.SpellBarSlotCleared += OnSpellBarSlotCleared;
		
		// Runs after the subscriptions, so the saved spells are applied when the node is ready.
		ConfigureSpellBarSlots(Settings.GetPlayerSpellBarSlots());
	}


	public override void _ExitTree()
	{
		Events.KeyBindingsLoaded -= OnKeyBindingsLoaded;
		Events.KeyBindingSet -= OnKeyBindingSet;
		Events.PlayerSpellCastCompleted -= OnPlayerSpellCastCompleted;
		Events.SpellBarSlotCleared -= OnSpellBarSlotCleared;
	}

	/// <summary>
	/// Each slot action has a press branch and a release branch, and only the first matching branch
	/// runs. AcceptEvent marks the input as handled, so nodes later in the unhandled-input chain do
	/// not see it.
	/// </summary>
	public override void _UnhandledInput(InputEvent inputEvent)
	{
		if (inputEvent.IsActionPressed(Actions.SpellBarSlot1))
		{
			ActivateSpellBarSlot(0);
			AcceptEvent();
		}

		else if (inputEvent.IsActionReleased(Actions.SpellBarSlot1))
		{
			ReleaseSpellBarSlot(0);
			AcceptEvent();
		}

		else if (inputEvent.IsActionPressed(Actions.SpellBarSlot2))
		{
			ActivateSpellBarSlot(1);
			AcceptEvent();
		}

		else if (inputEvent.IsActionReleased(Actions.SpellBarSlot2))
		{
			ReleaseSpellBarSlot(1);
			AcceptEvent();
		}

		else if (inputEvent.IsActionPressed(Actions.SpellBarSlot3))
		{
			ActivateSpellBarSlot(2);
			AcceptEvent();
		}

		else if (inputEvent.IsActionReleased(Actions.SpellBarSlot3))
		{
			ReleaseSpellBarSlot(2);
			AcceptEvent();
		}

		else if (inputEvent.IsActionPressed(Actions.SpellBarSlot4))
		{
			ActivateSpellBarSlot(3);
			AcceptEvent();
		}

		else if (inputEvent.IsActionReleased(Actions.SpellBarSlot4))
		{
			ReleaseSpellBarSlot(3);
			AcceptEvent();
		}

		else if (inputEvent.IsActionPressed(Actions.SpellBarSlot5))
		{
			ActivateSpellBarSlot(4);
			AcceptEvent();
		}

		else if (inputEvent.IsActionReleased(Actions.SpellBarSlot5))
		{
			ReleaseSpellBarSlot(4);
			AcceptEvent();
		}

		else if (inputEvent.IsActionPressed(Actions.SpellBarSlot6))
		{
			ActivateSpellBarSlot(5);
			AcceptEvent();
		}

		else if (inputEvent.IsActionReleased(Actions.SpellBarSlot6))
		{
			ReleaseSpellBarSlot(5);
			AcceptEvent();
		}
	}

	/// <summary>
	/// Puts the spell in the lowest-numbered empty slot. If all six slots hold a spell, nothing
	/// changes. A null field gives null through ?., which is not equal to None, so that slot is
	/// skipped.
	/// </summary>
	public void AttemptBindNewSpell(SpellIdentifier spellIdentifier)
	{
		if (_spellBarSlot1?.SpellIdentifier == SpellIdentifier.None)
		{
			_spellBarSlot1.SetSpell(spellIdentifier);
		}

		else if (_spellBarSlot2?.SpellIdentifier == SpellIdentifier.None)
		{
			_spellBarSlot2.SetSpell(spellIdentifier);
		}

		else if (_spellBarSlot3?.SpellIdentifier == SpellIdentifier.None)
		{
			_spellBarSlot3.SetSpell(spellIdentifier);
		}

		else if (_spellBarSlot4?.SpellIdentifier == SpellIdentifier.None)
		{
			_spellBarSlot4.SetSpell(spellIdentifier);
		}

		else if (_spellBarSlot5?.SpellIdentifier == SpellIdentifier.None)
		{
			_spellBarSlot5.SetSpell(spellIdentifier);
		}

		else if (_spellBarSlot6?.SpellIdentifier == SpellIdentifier.None)
			_spellBarSlot6.SetSpell(spellIdentifier);
	}

	/// <summary>
	/// Shows only the first event bound to each action. An action with no events keeps its current
	/// label.
	/// </summary>
	private void OnKeyBindingsLoaded()
	{
		var spellBar1Keys = InputMap.ActionGetEvents(Actions.SpellBarSlot1);
			
		if(spellBar1Keys.Count > 0)
			_spellBarSlot1?.SetKeyLabel(GetKeyLabel(spellBar1Keys[0]));
		
		var spellBar2Keys = InputMap.ActionGetEvents(Actions.SpellBarSlot2);
			
		if(spellBar2Keys.Count > 0)
			_spellBarSlot2?.SetKeyLabel(GetKeyLabel(spellBar2Keys[0]));
		
		var spellBar3Keys = InputMap.ActionGetEvents(Actions.SpellBarSlot3);
			
		if(spellBar3Keys.Count > 0)
			_spellBarSlot3?.SetKeyLabel(GetKeyLabel(spellBar3Keys[0]));
		
		var spellBar4Keys = InputMap.ActionGetEvents(Actions.SpellBarSlot4);
			
		if(spellBar4Keys.Count > 0)
			_spellBarSlot4?.SetKeyLabel(GetKeyLabel(spellBar4Keys[0]));
		
		var spellBar5Keys = InputMap.ActionGetEvents(Actions.SpellBarSlot5);
			
		if(spellBar5Keys.Count > 0)
			_spellBarSlot5?.SetKeyLabel(GetKeyLabel(spellBar5Keys[0]));
		
		var spellBar6Keys = InputMap.ActionGetEvents(Actions.SpellBarSlot6);
			
		if(spellBar6Keys.Count > 0)
			_spellBarSlot6?.SetKeyLabel(GetKeyLabel(spellBar6Keys[0]));
	}

	private static string GetKeyLabel(InputEvent inputEvent) => Global.EventToLabel(inputEvent, MaxLabelLength);

	/// <summary>
	/// The key arrives as a ready-made string and is shown as is, without the EventToLabel
	/// formatting used when bindings load. An action that is not a slot action matches no branch
	/// and is ignored.
	/// </summary>
	private void OnKeyBindingSet(StringName action, string key)
	{
		if (action == Actions.SpellBarSlot1)
		{
			_spellBarSlot1?.SetKeyLabel(key);
		}
		
		else if (action == Actions.SpellBarSlot2)
		{
			_spellBarSlot2?.SetKeyLabel(key);
		}

		else if (action == Actions.SpellBarSlot3)
		{
			_spellBarSlot3?.SetKeyLabel(key);
		}

		else if (action == Actions.SpellBarSlot4)
		{
			_spellBarSlot4?.SetKeyLabel(key);
		}

		else if (action == Actions.SpellBarSlot5)
		{
			_spellBarSlot5?.SetKeyLabel(key);
		}

		else if (action == Actions.SpellBarSlot6)
			_spellBarSlot6?.SetKeyLabel(key);
	}

	/// <summary>
	/// The index is a child index, so clearing child 0 empties the first slot. A child that is not
	/// a SpellBarSlot is skipped.
	/// </summary>
	private void OnSpellBarSlotCleared(int index)
	{
		if(GetChild(index) is not SpellBarSlot spellBarSlot)
			return;
		
		spellBarSlot.SetSpell(SpellIdentifier.None);
	}

	private void ActivateSpellBarSlot(int index)
	{
		if(GetChild(index) is SpellBarSlot spellBarSlot)
			spellBarSlot.Activate();
	}

	private void ReleaseSpellBarSlot(int index)
	{
		if(GetChild(index) is SpellBarSlot spellBarSlot)
			spellBarSlot.Release();
	}

	/// <summary>
	/// Entry i of the list goes to child i. For example, a list of three spells fills children 0 to
	/// 2 and leaves the rest unchanged. Children that are not slots are skipped, and their list
	/// entry is dropped.
	/// </summary>
	private void ConfigureSpellBarSlots(System.Collections.Generic.List<SpellIdentifier> spellBarData)
	{
		for (int idx = 0; idx < spellBarData.Count; idx++)
		{
			if(GetChild(idx) is not SpellBarSlot spellBarSlot)
				continue;
			
			spellBarSlot.SetSpell(spellBarData[idx], false);
		}
	}

	/// <summary>
	/// After a cast finishes, reactivates the lowest-numbered slot whose action is still held or
	/// whose slot reports IsPressed. Only one slot is reactivated per completed cast.
	/// </summary>
	private void OnPlayerSpellCastCompleted()
	{
		if(Input.IsActionPressed(Actions.SpellBarSlot1) || _spellBarSlot1?.IsPressed == true)
		{
			ActivateSpellBarSlot(0);
			AcceptEvent();
		}

		else if (Input.IsActionPressed(Actions.SpellBarSlot2) || _spellBarSlot2?.IsPressed == true)
		{
			ActivateSpellBarSlot(1);
			AcceptEvent();
		}

		else if (Input.IsActionPressed(Actions.SpellBarSlot3) || _spellBarSlot3?.IsPressed == true)
		{
			ActivateSpellBarSlot(2);
			AcceptEvent();
		}

		else if (Input.IsActionPressed(Actions.SpellBarSlot4) || _spellBarSlot4?.IsPressed == true)
		{
			ActivateSpellBarSlot(3);
			AcceptEvent();
		}

		else if (Input.IsActionPressed(Actions.SpellBarSlot5) || _spellBarSlot5?.IsPressed == true)
		{
			ActivateSpellBarSlot(4);
			AcceptEvent();
		}

		else if (Input.IsActionPressed(Actions.SpellBarSlot6) || _spellBarSlot6?.IsPressed == true)
		{
			ActivateSpellBarSlot(5);
			AcceptEvent();
		}
	}
}

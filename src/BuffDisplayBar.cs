/*
 * Keeps a row of timed icons in step with the player buff and status-affliction events raised
 * through Events. Potion effects go to two fixed Display nodes that DisplayPotionEffect configures
 * directly. Each buff or affliction gets a Display instanced from a scene and added under
 * _buffContainer, named from its enum value so that later events can find it again by name. A
 * repeated event for an entry already shown only refreshes its duration. Clearing buffs disables
 * both potion displays and frees every child of the container, afflictions included.
 */
using Godot;
using System.Collections.Generic;
using System.Text;

public partial class BuffDisplayBar : HBoxContainer {
	/// <summary>
	/// Both scenes are loaded once for the class and shared by every bar; Reuse returns the cached
	/// resource if it is already loaded.
	/// </summary>
	private static readonly PackedScene _buffDisplayScene = ResourceLoader.Load<PackedScene>("res://user_interface/buff_display_bar/buff_display/buff_display.tscn", cacheMode: ResourceLoader.CacheMode.Reuse);
	private static readonly PackedScene _afflictionDisplayScene = ResourceLoader.Load<PackedScene>("res://user_interface/buff_display_bar/buff_display/affliction_display.tscn", cacheMode: ResourceLoader.CacheMode.Reuse);
	
	[Export] private Display _activePotionDisplay;
	[Export] private Display _experiencePotionDisplay;
	[Export] private HBoxContainer _buffContainer;

	/// <summary>
	/// Handlers are attached here and detached in _ExitTree, so the events keep no handler of a bar
	/// that has left the tree.
	/// </summary>
	public override void _Ready() {
		Events.PlayerBuffAdded += OnPlayerBuffAdded;
		Events.PlayerBuffsCleared += OnPlayerBuffsCleared;
		Events.PlayerStatusAfflictionAdded += OnPlayerStatusAfflictionAdded;
		Events.PlayerStatusAfflictionRemoved += OnPlayerStatusAfflictionRemoved;
	}

	public override void _ExitTree() {
		Events.PlayerBuffAdded -= OnPlayerBuffAdded;
		Events.PlayerBuffsCleared -= OnPlayerBuffsCleared;
		Events.PlayerStatusAfflictionAdded -= OnPlayerStatusAfflictionAdded;
		Events.PlayerStatusAfflictionRemoved -= OnPlayerStatusAfflictionRemoved;
	}

	/// <summary>
	/// Only stat-modifier and experience effects are shown. An unknown item, any other effect type,
	/// or an item with no icon leaves both potion displays unchanged.
	/// </summary>
	public void DisplayPotionEffect(ItemIdentifier identifier) {
		IConsumableEffect consumableEffect = ItemData.GetConsumableEffect(identifier);
		if (consumableEffect == null) return;

		switch (consumableEffect) {
			case StatModifierConsumableEffect statModifierConsumableEffect:
				Texture2D icon = ItemDisplayHandler.GetItemIcon(identifier);
				if (icon == null) return;

				StringBuilder description = new();

				// Every modifier and its amount go into one shared builder, so a potion with
				// several modifiers gets a single combined tooltip.
				foreach (KeyValuePair<StatModifier, int> statModifierAmountPair in statModifierConsumableEffect.Effects)
					StatDisplayHandler.SetModifierDescription(description, statModifierAmountPair.Key, statModifierAmountPair.Value);

				_activePotionDisplay?.Configure(icon, statModifierConsumableEffect.Duration, description.ToString());
				break;
			case ExperienceConsumableEffect experienceConsumableEffect:
				Texture2D experienceIcon = ItemDisplayHandler.GetItemIcon(identifier);
				if (experienceIcon == null) return;

				// The tooltip is built from the effect amount, so an amount of 25 reads "25%
				// increased experience gain".
				_experiencePotionDisplay?.Configure(experienceIcon, experienceConsumableEffect.Duration, $"{experienceConsumableEffect.Effect.Amount}% increased experience gain");
				break;
		}
	}

	/// <summary>
	/// The node name serves as the key. A second event for the same modifier finds the existing
	/// Display and only replaces its remaining time, keeping the tooltip text from the first event.
	/// </summary>
	private void OnPlayerBuffAdded(StatModifier effect, float multiplier, float duration) {
		string displayName = GetBuffDisplayName(effect);
		Display buffDisplay = _buffContainer?.GetNodeOrNull<Display>(displayName);

		if (buffDisplay != null) {
			buffDisplay.UpdateDuration(duration);
			return;
		}

		Texture2D symbol = GetBuffSymbol(effect);
		// Configure runs after AddChild because Display hides itself and stops processing in
		// _EnterTree. Configuring before the node enters the tree would be undone.
		Display buffDisplayInstance = _buffDisplayScene.Instantiate<Display>();
		buffDisplayInstance.SetName(displayName);
		_buffContainer?.AddChild(buffDisplayInstance, true);

		StringBuilder description = new();
		StatDisplayHandler.SetModifierDescription(description, effect, multiplier);
		
		buffDisplayInstance.Configure(symbol, duration, description.ToString());
	}

	/// <summary>
	/// A null duration marks an affliction with no time limit, which Display shows without a
	/// countdown.
	/// </summary>
	private void OnPlayerStatusAfflictionAdded(StatusAffliction statusAffliction, float? duration) {
		string displayName = GetStatusAfflictionDisplayName(statusAffliction);
		Display affliction = _buffContainer?.GetNodeOrNull<Display>(displayName);

		if (affliction != null) {
			affliction.UpdateDuration(duration);
			return;
		}

		Texture2D symbol = GetStatusAfflictionSymbol(statusAffliction);
		Display afflictionInstance = _afflictionDisplayScene.Instantiate<Display>();
		afflictionInstance.SetName(displayName);
		_buffContainer?.AddChild(afflictionInstance, true);

		afflictionInstance.Configure(symbol, duration, StatDisplayHandler.GetStatusAfflictionDescription(statusAffliction));
	}

	private void OnPlayerStatusAfflictionRemoved(StatusAffliction statusAffliction) {
		// If no affliction of that kind is shown, nothing happens.
		_buffContainer?.GetNodeOrNull<Display>(GetStatusAfflictionDisplayName(statusAffliction))?.QueueFree();
	}

	private void OnPlayerBuffsCleared() {
		_activePotionDisplay?.Disable();
		_experiencePotionDisplay?.Disable();

		// QueueFree removes nodes only at the end of the frame, so the count and the indices stay
		// valid while the loop runs.
		int count = _buffContainer?.GetChildCount() ?? 0;

		for (int i = 0; i < count; i++)
			_buffContainer?.GetChild<Display>(i).QueueFree();
	}

	/// <summary>
	/// The enum name becomes part of the node name, so DamageReductionPercent gives
	/// "buff_DamageReductionPercent".
	/// </summary>
	private static string GetBuffDisplayName(StatModifier buffEffect) => $"buff_{buffEffect}";
	private static string GetStatusAfflictionDisplayName(StatusAffliction statusAffliction) => $"affliction_{statusAffliction}";

	/// <summary>
	/// Only DamageReductionPercent has a symbol. Any other modifier returns null, and its Display
	/// gets no texture.
	/// </summary>
	private static Texture2D GetBuffSymbol(StatModifier effect) {
		switch (effect) {
			case StatModifier.DamageReductionPercent:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/buff_display/symbols/damage_reduction.png", cacheMode: ResourceLoader.CacheMode.Reuse);
		}

		return null;
	}

	/// <summary>
	/// Afflictions outside these five cases get a null symbol.
	/// </summary>
	private static Texture2D GetStatusAfflictionSymbol(StatusAffliction statusAffliction) {
		switch (statusAffliction) {
			case StatusAffliction.MovementNormalize:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/buff_display/symbols/movement_normalize.png", cacheMode: ResourceLoader.CacheMode.Reuse);
			case StatusAffliction.Poison:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/buff_display/symbols/poison.png", cacheMode: ResourceLoader.CacheMode.Reuse);
			case StatusAffliction.Stun:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/buff_display/symbols/stun.png", cacheMode: ResourceLoader.CacheMode.Reuse);
			case StatusAffliction.Slow:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/buff_display/symbols/slow.png", cacheMode: ResourceLoader.CacheMode.Reuse); 
			case StatusAffliction.SpellDisable:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/buff_display/symbols/spell_disable.png", cacheMode: ResourceLoader.CacheMode.Reuse);
		}

		return null;
	}

}

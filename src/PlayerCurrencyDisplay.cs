using Godot;
using System;

//~~Handles the local player currency display
public partial class PlayerCurrencyDisplay : VBoxContainer
{
	[Export]
	Label _currencyValueLabel;

	[Export]
	Label _premiumCurrencyValueLabel;

	#region MonoBehaviour

	/// <summary>
	/// Both labels read "0" until the first change event arrives.
	/// </summary>
	public override void _Ready()
	{
		_currencyValueLabel?.SetText("0");
		_premiumCurrencyValueLabel?.SetText("0");
		Events.PlayerCurrencyChanged += OnPlayerCurrencyChanged;
		Events.PlayerPremiumCurrencyChanged += OnPlayerPremiumCurrencyChanged;
	}

	/// <summary>
	/// Unsubscribing keeps the static events from calling into a node that has left the tree.
	/// </summary>
	public override void _ExitTree()
	{
		Events.PlayerCurrencyChanged -= OnPlayerCurrencyChanged;
		Events.PlayerPremiumCurrencyChanged -= OnPlayerPremiumCurrencyChanged;
	}

	#endregion

	#region Event listener method(s)

	void OnPlayerCurrencyChanged(int currency, int amount)
	{
		// N0 uses the current culture, e.g. 1234567 gives "1,234,567" in en-US.
		_currencyValueLabel?.SetText(currency.ToString("N0")); // Convert int to string with thousands separators
	}

	void OnPlayerPremiumCurrencyChanged(int premiumCurrency, int amount)
	{
		_premiumCurrencyValueLabel?.SetText(premiumCurrency.ToString("N0")); // Convert int to string with thousands separators
	}

	#endregion
}

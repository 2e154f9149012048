/*
 * Shows a stat's name and value in two labels, skipping any label left unassigned.
 */
using Godot;

public partial class StatRow : HBoxContainer
{
	[Export]
	Label _statName;

	[Export]
	Label _statValue;

	public void SetStatName(string statName)
	{
		_statName?.SetText(statName);
	}

	public void SetStatValue(string statValue)
	{
		_statValue?.SetText(statValue);
	}
}

/*
 * Keeps a player stats panel in sync with game events. Handlers are subscribed to Events in _Ready
 * and removed in _ExitTree. Experience updates write straight to their rows. Stats, max life and
 * max mana events update the cached _stats snapshot or the derived base values, then call
 * UpdateStatsLabels, which redraws every other row and rebuilds the bonus effect labels.
 */
using Godot;
using System.Collections.Generic;
using System;

public partial class StatsPanel : VBoxContainer
{
	[Export] private StatRow _levelStatRow = null;
	[Export] private StatRow _experienceStatRow = null;
	[Export] private StatRow _damageRangeStatRow = null;
	[Export] private Label _lifeValueLabel = null;
	[Export] private Label _lifeSumValueLabel = null;
	[Export] private Label _manaValueLabel = null;
	[Export] private Label _manaSumValueLabel = null;
	[Export] private StatRow _attackStatRow = null;
	[Export] private StatRow _defenseStatRow = null;
	[Export] private StatRow _wisdomStatRow = null;
	[Export] private StatRow _dexterityStatRow = null;
	[Export] private StatRow _willpowerStatRow = null;
	[Export] private StatRow _movementSpeedStatRow = null;
	[Export] private StatRow _criticalChanceStatRow = null;
	[Export] private StatRow _damageReductionIgnoreStatRow = null;
	[Export] private VBoxContainer _bonusEffectsContainer = null;
	[Export] private PackedScene _statLabelScene = null;

	private const string WisdomTooltip = "Increases damage and passive mana regeneration";
	private const string DexterityTooltip = "Increases damage and critical damage chance";
	private const string WillpowerTooltip = "Increases survival chance and decreases spell cooldown time";
	
	/// <summary>
	/// Starts zeroed with an empty bonus dictionary, so UpdateStatsLabels can run if a max life or
	/// mana event arrives before any PlayerStatsChanged.
	/// </summary>
	private PlayerStats _stats = new PlayerStats()
	{
		AddedLife = 0,
		AddedMana = 0,
		Attack = 0,
		Defense = 0,
		Wisdom = 0,
		Dexterity = 0,
		Willpower = 0,
		MovementSpeed = 0,
		CriticalChance = 0,
		DamageReductionIgnore = 0.0,
		BonusEffects = new Dictionary<StatModifier, double>()
	};
	/// <summary>
	/// Derived as max minus the added part from the current snapshot, and kept when a later stats
	/// event replaces _stats.
	/// </summary>
	private int _baseLife = 0;
	private int _baseMana = 0;

	public override void _Ready()
	{
		_wisdomStatRow?.SetTooltipText(WisdomTooltip);
		_dexterityStatRow?.SetTooltipText(DexterityTooltip);
		_willpowerStatRow?.SetTooltipText(WillpowerTooltip);
		// These subscriptions outlive the node unless the matching removals in _ExitTree run.
		Events.PlayerExperienceChanged += OnPlayerExperienceChanged;
		Events.PlayerMaxLifeChanged += OnPlayerMaxLifeChanged;
		Events.PlayerMaxManaChanged += OnPlayerMaxManaChanged;
		Events.PlayerStatsChanged += OnPlayerStatsChanged;
	}

	public override void _ExitTree()
	{
		Events.PlayerExperienceChanged -= OnPlayerExperienceChanged;
		Events.PlayerMaxLifeChanged -= OnPlayerMaxLifeChanged;
		Events.PlayerMaxManaChanged -= OnPlayerMaxManaChanged;
		Events.PlayerStatsChanged -= OnPlayerStatsChanged;
	}

	private void OnPlayerStatsChanged( PlayerStats playerStats )
	{
		// Base life and mana are not recomputed here, so the totals become base plus the new Added
		// values.
		_stats = playerStats;
		UpdateStatsLabels();
	}

	private void OnPlayerExperienceChanged( int addedExperience, int updatedLevel, int updatedMaxExperience, int updatedExperience )
	{
		_levelStatRow?.SetStatValue($"{updatedLevel}");
		// Both operands are converted to double so the ratio is not cut off by integer division.
		// For example, 45 of 200 shows "45 / 200 (22.5%)".
		double percent = Convert.ToDouble( updatedExperience ) / Convert.ToDouble( updatedMaxExperience ) * 100.0;
		_experienceStatRow?.SetStatValue($"{updatedExperience} / {updatedMaxExperience} ({Math.Round(percent, 1)}%)");
	}

	private void OnPlayerMaxLifeChanged( int updatedMaxLife )
	{
		// With max 150 and AddedLife 30 this stores 120, and the labels then show 150 and "(120 +
		// 30)".
		_baseLife = updatedMaxLife - _stats.AddedLife;
		UpdateStatsLabels();
	}

	private void OnPlayerMaxManaChanged( int updatedMaxMana )
	{
		_baseMana = updatedMaxMana - _stats.AddedMana;
		UpdateStatsLabels();
	}

	private void UpdateStatsLabels()
	{
		var damageRange = DamageCalculator.GetPlayerDamageRange(_stats.Attack, _stats.Wisdom, _stats.Dexterity);
		int minDamage = damageRange.Item1;
		int maxDamage = damageRange.Item2;
		_damageRangeStatRow?.SetStatValue($"{minDamage} ~ {maxDamage}");
		
		_lifeValueLabel?.SetText($"{_baseLife + _stats.AddedLife}");
		_manaValueLabel?.SetText($"{_baseMana + _stats.AddedMana}");

		_attackStatRow?.SetStatValue(_stats.Attack.ToString());
		_defenseStatRow?.SetStatValue(_stats.Defense.ToString());
		
		_wisdomStatRow?.SetStatValue(_stats.Wisdom.ToString());
		_dexterityStatRow?.SetStatValue(_stats.Dexterity.ToString());
		_willpowerStatRow?.SetStatValue(_stats.Willpower.ToString());

		_criticalChanceStatRow?.SetStatValue($"{Math.Round(_stats.CriticalChance, 2)}%");
		_damageReductionIgnoreStatRow?.SetStatValue($"{Math.Round(_stats.DamageReductionIgnore, 2)}%");
		// Shown as an offset from 100, so a MovementSpeed of 15 displays "115".
		_movementSpeedStatRow?.SetStatValue($"{100 + _stats.MovementSpeed}");

		// Update labels
		if (_stats.AddedLife > 0)
		{
			_lifeSumValueLabel?.SetText($"({_baseLife} + {_stats.AddedLife})");
			_lifeSumValueLabel?.Show();
		}
		else
		{
			_lifeSumValueLabel?.Hide();
		}
		if (_stats.AddedMana > 0)
		{
			_manaSumValueLabel?.SetText($"({_baseMana} + {_stats.AddedMana})");
			_manaSumValueLabel?.Show();
		}
		else
		{
			_manaSumValueLabel?.Hide();
		}

		// Update bonus effects
		if (_bonusEffectsContainer == null) return;
		// QueueFree defers deletion, so the children stay in place during the loop and indices up
		// to childCount remain valid. GetChild<Label> expects every child to be a Label.
		int childCount = _bonusEffectsContainer.GetChildCount();
		for (int i = 0; i < childCount; i++)
		{
			_bonusEffectsContainer.GetChild<Label>(i).QueueFree();
		}

		// Without a scene, the old labels are still cleared, but no new ones are created.
		if (_statLabelScene == null) return;
		foreach ( (StatModifier statModifier, double value) in _stats.BonusEffects )
		{
			Label statLabel = _statLabelScene.Instantiate<Label>();
			statLabel.SetText(ItemDisplayHandler.GetBuffEffectLabel(statModifier, value));
			_bonusEffectsContainer.AddChild(statLabel);
		}
	}
}

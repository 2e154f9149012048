/*
 * Shows one boss's life on a bar and two labels, driven by boss events from Events. Each
 * initialized boss gets an entry in a lookup keyed by its unique identifier, and life changes
 * update that entry. The bar follows only the boss currently displayed, or whichever boss reports
 * when none is shown. When the displayed boss dies, another tracked boss takes over, or the bar
 * hides if none remain.
 */
using System.Collections.Generic;
using System.Linq;
using Godot;

public partial class BossLifeBar : Control
{
	Enemies _enemies;

	[Export]
	TextureRect _icon;

	[Export]
	ProgressBar _lifeBar;

	[Export]
	Label _lifeLabel;

	[Export]
	Label _maxLifeLabel;

	/// <summary>
	/// Null means no boss is shown, so the next boss that is initialized or changes life claims the
	/// bar.
	/// </summary>
	ulong? _displayedBossUniqueIdentifier;

	readonly Dictionary<ulong, BossLifeAttributes> _bossLifeLookup = [];

	public override void _Ready()
	{
		// These handlers are detached in _ExitTree so Events keeps no callback into this node
		// after it leaves the tree.
		Events.EnemyBossDied += OnEnemyBossDied;
		Events.EnemyBossLifeChanged += OnEnemyBossLifeChanged;
		Events.EnemyBossLifeInitialized += OnEnemyBossLifeInitialized;
		_enemies = GetNode<Enemies>(NodePaths.Enemies);
	}

	public override void _ExitTree()
	{
		Events.EnemyBossDied -= OnEnemyBossDied;
		Events.EnemyBossLifeChanged -= OnEnemyBossLifeChanged;
		Events.EnemyBossLifeInitialized -= OnEnemyBossLifeInitialized;
	}

	/// <summary>
	/// Drops every tracked boss and hides the bar, so later events start from an empty state.
	/// </summary>
	public void Clear()
	{
		_bossLifeLookup.Clear();
		_displayedBossUniqueIdentifier = null;
		Hide();
	}

	void OnEnemyBossDied(ulong enemyUniqueIdentifier)
	{
		// Removing the entry first keeps the dead boss from being picked as the replacement below.
		_bossLifeLookup.Remove(enemyUniqueIdentifier);
		if (_displayedBossUniqueIdentifier == enemyUniqueIdentifier)
		{
			_displayedBossUniqueIdentifier = null;
			// First() takes the dictionary's enumeration order, not any ranking of bosses.
			if (_bossLifeLookup.Count > 0)
				DisplayBossLife(_bossLifeLookup.First().Key);
			else
				Hide();
		}
	}

	void OnEnemyBossLifeChanged(ulong enemyUniqueIdentifier, int maxLife, int life)
	{
		// Changes for a boss that was never initialized are ignored, since there is no entry and
		// no enemy identifier for its icon.
		if (!_bossLifeLookup.TryGetValue(enemyUniqueIdentifier, out BossLifeAttributes bossLifeAttributes))
			return;
		bossLifeAttributes.MaxLife = maxLife;
		bossLifeAttributes.Life = life;
		if (_displayedBossUniqueIdentifier != null && _displayedBossUniqueIdentifier != enemyUniqueIdentifier)
			return;
		DisplayBossLife(enemyUniqueIdentifier);
	}

	void OnEnemyBossLifeInitialized(EnemyIdentifier enemyIdentifier, ulong enemyUniqueIdentifier, int maxLife, int life)
	{
		if (_bossLifeLookup.TryGetValue(enemyUniqueIdentifier, out BossLifeAttributes bossLifeAttributes))
		{
			bossLifeAttributes.MaxLife = maxLife;
			bossLifeAttributes.Life = life;
		}
		else
		{
			_bossLifeLookup[enemyUniqueIdentifier] = new BossLifeAttributes
			{
				EnemyIdentifier = enemyIdentifier,
				MaxLife = maxLife,
				Life = life,
			};
		}
		if (_displayedBossUniqueIdentifier != null && _displayedBossUniqueIdentifier != enemyUniqueIdentifier)
			return;
		DisplayBossLife(enemyUniqueIdentifier);
	}

	void DisplayBossLife(ulong enemyUniqueIdentifier)
	{
		if (!_bossLifeLookup.TryGetValue(enemyUniqueIdentifier, out BossLifeAttributes bossLifeAttributes))
			return;

		// The icon and max-life label are set only when switching bosses; the life values are
		// refreshed on every call.
		if (enemyUniqueIdentifier != _displayedBossUniqueIdentifier)
		{
			_displayedBossUniqueIdentifier = enemyUniqueIdentifier;
			_lifeBar?.SetMax(bossLifeAttributes.MaxLife);
			_maxLifeLabel?.SetText(bossLifeAttributes.MaxLife.ToString());
			_icon?.SetTexture(GetBossIcon(bossLifeAttributes.EnemyIdentifier));
		}
		_lifeBar?.SetMax(bossLifeAttributes.MaxLife);
		_lifeBar?.SetValueNoSignal(bossLifeAttributes.Life);
		_lifeLabel?.SetText(bossLifeAttributes.Life.ToString());

		Show();
	}

	static Texture2D GetBossIcon(EnemyIdentifier enemyIdentifier)
	{
		switch (enemyIdentifier)
		{
			case EnemyIdentifier.Spider:
				return ResourceLoader.Load<Texture2D>("res://assets/user_interface/boss_life_bar/icons/spider.png");
		}
		// Enemies other than Spider get no icon.
		return null;
	}

	/// <summary>
	/// Mutable fields let handlers update an entry in place without storing it back in the lookup.
	/// </summary>
	public record BossLifeAttributes()
	{
		public EnemyIdentifier EnemyIdentifier;
		public int MaxLife;
		public int Life;
	}
}

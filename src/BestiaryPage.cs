/*
 * Keeps one enemy preview per enemy in a vertical list and refreshes it from two dictionaries fed
 * by events: spirit levels and kill counts. An initialization event replaces a whole dictionary
 * and redraws every enemy, while an entry event changes one key and redraws only that enemy.
 * Previews are made the first time an enemy is displayed and then reused. Handlers are attached in
 * _Ready and detached in _ExitTree, and the page shows only while the book's active tab is the
 * bestiary.
 */
using System;
using System.Collections.Generic;
using Godot;

/// <summary>
/// The bestiary page of the book: a preview of every enemy, with the spirit level and kill count
/// the player has for it (undiscovered ones as silhouettes), from which its spirit is summoned.
/// </summary>
public partial class BestiaryPage : Control
{
	private static readonly PackedScene _enemyPreviewScene = ResourceLoader.Load<PackedScene>("res://user_interface/book_panel/bestiary_page/enemy_preview/enemy_preview.tscn");

	[Export] private BookPanel _bookPanel;
	[Export] private VBoxContainer _enemyPreviewContainer;

	private readonly Dictionary<EnemyIdentifier, EnemyPreview> _enemyPreviews = [];
	/// <summary>
	/// These start empty so an entry update that arrives before initialization is still kept. The
	/// initialization handlers then store the dictionary they receive, so later entry updates write
	/// into that same object.
	/// </summary>
	private Dictionary<EnemyIdentifier, int> _bestiary = [];
	private Dictionary<EnemyIdentifier, int> _killTracker = [];

	public override void _Ready()
	{
		if (_bookPanel != null) _bookPanel.ActiveTabSet += OnActiveTabSet;

		Events.EnemyKillTrackerEntryUpdated += OnEnemyKillTrackerEntryUpdated;
		Events.EnemyKillTrackerInitialized += OnEnemyKillTrackerInitialized;
		Events.PlayerBestiaryEntryUpdated += OnPlayerBestiaryEntryUpdated;
		Events.PlayerBestiaryInitialized += OnPlayerBestiaryInitialized;
	}

	public override void _ExitTree()
	{
		if (_bookPanel != null) _bookPanel.ActiveTabSet -= OnActiveTabSet;

		Events.EnemyKillTrackerEntryUpdated -= OnEnemyKillTrackerEntryUpdated;
		Events.EnemyKillTrackerInitialized -= OnEnemyKillTrackerInitialized;
		Events.PlayerBestiaryEntryUpdated -= OnPlayerBestiaryEntryUpdated;
		Events.PlayerBestiaryInitialized -= OnPlayerBestiaryInitialized;
	}

	private void OnActiveTabSet(BookPanel.Tab activeTab) => Visible = activeTab == BookPanel.Tab.Bestiary;

	private void OnPlayerBestiaryInitialized(Dictionary<EnemyIdentifier, int> bestiary)
	{
		_bestiary = bestiary;
		DisplayEnemies();
	}

	private void OnPlayerBestiaryEntryUpdated(EnemyIdentifier enemyIdentifier, int spiritLevel)
	{
		_bestiary[enemyIdentifier] = spiritLevel;
		DisplayEnemy(enemyIdentifier);
	}

	private void OnEnemyKillTrackerInitialized(Dictionary<EnemyIdentifier, int> killTracker)
	{
		_killTracker = killTracker;
		DisplayEnemies();
	}

	private void OnEnemyKillTrackerEntryUpdated(EnemyIdentifier enemyIdentifier, int count)
	{
		_killTracker[enemyIdentifier] = count;
		DisplayEnemy(enemyIdentifier);
	}

	private void DisplayEnemies()
	{
		// Every declared enemy except None gets a preview, even with no entry in either
		// dictionary, and each of the two initialization events repeats this full pass.
		foreach (var enemyIdentifier in Enum.GetValues<EnemyIdentifier>())
			if (enemyIdentifier != EnemyIdentifier.None) DisplayEnemy(enemyIdentifier);
	}

	private void DisplayEnemy(EnemyIdentifier enemyIdentifier)
	{
		if (!_enemyPreviews.TryGetValue(enemyIdentifier, out var enemyPreview))
		{
			enemyPreview = _enemyPreviewScene.Instantiate<EnemyPreview>();
			enemyPreview.Name = enemyIdentifier.ToString();
			// Without a container the preview is still cached and updated, but it is never
			// attached to the tree.
			_enemyPreviewContainer?.AddChild(enemyPreview);
			_enemyPreviews[enemyIdentifier] = enemyPreview;
		}

		// An enemy missing from the bestiary is undiscovered.
		enemyPreview.DisplayEnemy(enemyIdentifier, _bestiary.TryGetValue(enemyIdentifier, out var spiritLevel) ? spiritLevel : null,
			_killTracker.GetValueOrDefault(enemyIdentifier));
	}
}

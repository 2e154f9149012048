/*
 * Fills one bestiary preview with an enemy's name, kill count, spirit level, sprite, item drops
 * and a summon toggle. DisplayEnemy caches the last enemy, spirit level and kill count, so a call
 * with the same enemy and level skips the rebuild. A null spirit level marks the enemy as locked:
 * the name becomes a dash, the level and drops are hidden, and the sprite is tinted black. The
 * summon button raises an event and waits for PlayerEnemySpiritChanged, subscribed in _Ready and
 * removed in _ExitTree, to update its label.
 */
using System;
using Godot;

public partial class EnemyPreview : MarginContainer
{
	private static readonly PackedScene _enemyDropPreviewScene = ResourceLoader.Load<PackedScene>("res://user_interface/book_panel/bestiary_page/enemy_preview/enemy_drop_preview/enemy_drop_preview.tscn");

	private const string SummonText = "Summon";
	private const string UnsummonText = "Unsummon";

	private const string LockedNameText = "-";

	[Export] private Label _nameLabel;
	[Export] private Label _killCountLabel;

	[Export] private Label _dropsLabel;
	[Export] private VBoxContainer _dropsContainer;
	[Export] private FlowContainer _enemyDropList;

	private EnemyIdentifier _enemyIdentifier;
	private EnemySpirits _enemySpirits;
	private int? _spiritLevel;
	private int _killCount;

	[Export] private EnemySpiritLevelDisplay _enemySpiritLevelDisplay;
	[Export] private TextureRect _enemySprite;
	[Export] private AudibleButton _summonButton;

	public override void _Ready()
	{
		_enemySpirits = GetNode<EnemySpirits>(NodePaths.EnemySpirits);

		_summonButton?.Hide();

		Events.PlayerEnemySpiritChanged += OnPlayerEnemySpiritChanged;
	}

	public override void _ExitTree()
	{
		Events.PlayerEnemySpiritChanged -= OnPlayerEnemySpiritChanged;
	}

	public void DisplayEnemy(EnemyIdentifier enemyIdentifier, int? spiritLevel, int killCount)
	{
		// The kill count is checked before the early return below, so a new count still shows when
		// the enemy and level are unchanged.
		if (killCount != _killCount)
			RefreshKillCount(killCount);

		if (enemyIdentifier != _enemyIdentifier || spiritLevel != _spiritLevel)
			_nameLabel?.SetText(!spiritLevel.HasValue ? LockedNameText : EnemyDisplayHandler.GetEnemyName(enemyIdentifier));

		if (enemyIdentifier == _enemyIdentifier && spiritLevel == _spiritLevel)
			return;

		_enemyIdentifier = enemyIdentifier;
		_spiritLevel = spiritLevel;

		var entry = EnemyLookup.GetEntry(enemyIdentifier);

		if (!spiritLevel.HasValue)
			_enemySpiritLevelDisplay?.Hide();
		else
		{
			_enemySpiritLevelDisplay?.SetSpiritLevel(entry?.SpiritBuffEffects ?? [], spiritLevel.Value);
			_enemySpiritLevelDisplay?.Show();
		}

		_summonButton?.SetVisible(entry?.IsSummonable ?? false);
		// Level 0 counts like locked here: the button stays visible if summonable but cannot be
		// pressed.
		_summonButton?.SetDisabled(spiritLevel is null or 0);
		_summonButton?.SetText(_enemySpirits?.PlayerSpiritIdentifier == _enemyIdentifier ? UnsummonText : SummonText);

		if (entry.HasValue && spiritLevel.HasValue)
		{
			var itemDropIds = entry.Value.ItemDropIdentifiers;

			var count = itemDropIds.Length;
			var displayedCount = _enemyDropList?.GetChildCount() ?? 0;

			// Existing children are reused and extra ones are hidden rather than freed. With 2
			// drops and 4 children, n is 4: children 0 and 1 show drops, and 2 and 3 are hidden.
			var n = Math.Max(count, displayedCount);

			for (var i = 0; i < n; i++)
			{
				var previewButton = _enemyDropList?.GetChildOrNull<EnemyDropPreview>(i);

				if (i >= count)
				{
					previewButton?.Hide();
					continue;
				}

				if (previewButton == null)
				{
					previewButton = _enemyDropPreviewScene.Instantiate<EnemyDropPreview>();
					_enemyDropList?.AddChild(previewButton);
				}

				previewButton.DisplayDrop(itemDropIds[i]);
			}

			_dropsLabel?.Show();
			_dropsContainer?.Show();
		}
		else
		{
			_dropsLabel?.Hide();
			_dropsContainer?.Hide();
		}

		var enemyTexture = EnemyDisplayHandler.GetEnemyPreview(enemyIdentifier);

		_enemySprite?.SetTexture(enemyTexture);
		// The sprite is shown at twice the texture size, so a 32x32 texture gets 64x64; a null
		// texture gives zero size.
		_enemySprite?.SetCustomMinimumSize(2 * (enemyTexture?.GetSize() ?? Vector2.Zero));

		_enemySprite?.SetSelfModulate(!spiritLevel.HasValue ? Colors.Black : Colors.White);
	}

	public void RefreshKillCount(int count)
	{
		_killCount = count;
		_killCountLabel?.SetText($"{count} slain");
	}

	private void OnSummonButtonPressed()
	{
		// Pressing while this enemy is already the player's spirit sends None, which unsummons it.
		Events.InvokePlayerEnemySpiritSummoned(_enemySpirits?.PlayerSpiritIdentifier == _enemyIdentifier ? EnemyIdentifier.None : _enemyIdentifier);
		// Stays disabled until PlayerEnemySpiritChanged arrives, which re-enables it even when
		// another enemy's spirit changed, if this enemy has a spirit to summon.
		_summonButton?.SetDisabled(true);
	} 

	private void OnPlayerEnemySpiritChanged(EnemyIdentifier enemyIdentifier)
	{
		// The label follows the enemy named in the event, so another enemy's summon turns this one
		// back to Summon.
		_summonButton?.SetText(enemyIdentifier == _enemyIdentifier ? UnsummonText : SummonText);
		_summonButton?.SetDisabled(_spiritLevel is null or 0);
	}
}

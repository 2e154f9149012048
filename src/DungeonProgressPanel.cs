/*
 * Drives a draggable dungeon panel through three views: registration with a ready-player count and
 * the hardcore toggle, then stat multipliers, then per-stage progress. SetDungeonIdentifier with
 * None hides the whole panel. DisplayDungeonStageEntry resets the stage view and passes the stage
 * to DisplayDungeonStageData, which can also be called alone to refresh the same stage. Progress
 * rows are child nodes named after each enemy key, so refreshes reuse them; a new stage or a
 * completed one clears them. _hardcoreModeEnabled keeps the last mode set and decides which
 * request the button sends.
 */
using Godot;

public partial class DungeonProgressPanel : DraggablePanelContainer
{
	[Export] private Texture2D _regularModeIcon;
	[Export] private Texture2D _hardcoreModeIcon;
	
	[Export] private Label _dungeonNameLabel;
	[Export] private AudibleButton _hardcoreModeButton;
	[Export] private Label _stageNumberLabel;
	[Export] private Label _lifeMultiplierLabel;
	[Export] private Label _bossLifeMultiplierLabel;
	[Export] private Label _attackMultiplierLabel;
	[Export] private Label _damageReductionMultiplierLabel;
	[Export] private PlayerRegistrationProgress _playerRegistrationProgress;
	[Export] private Label _stageDescriptionLabel;
	[Export] private VBoxContainer _progressContainer;
	[Export] private HBoxContainer _stageCompletionContainer;
	
	private static readonly PackedScene _progressEntryScene = 
		GD.Load<PackedScene>("res://user_interface/dungeon_progress_panel/progress_entry/progress_entry.tscn");

	private const string ClearEnemiesStageDescription = "Clear Manakin";
	
	/// <summary>
	/// Last mode given to SetHardcoreMode; the button handler asks for its opposite.
	/// </summary>
	private bool _hardcoreModeEnabled;
	
	public void SetDungeonIdentifier(DungeonIdentifier dungeonIdentifier)
	{
		_dungeonNameLabel?.SetText(MapDisplayHandler.GetDungeonNameByDungeonIdentifier(dungeonIdentifier));
		// The label text is still set for None before both the label and the panel are hidden.
		if (dungeonIdentifier == DungeonIdentifier.None)
		{
			_dungeonNameLabel?.Hide();
			Hide();
		}
		else _dungeonNameLabel?.Show();
	}
	
	public void DisplayDungeonRegistration(int readyPlayerCount, int totalPlayerCount, bool hardcoreEnabled, bool hardcoreUnlocked)
	{
		// The registration view hides the stage widgets and the multiplier labels.
		_stageNumberLabel?.Hide();
		_stageDescriptionLabel?.Hide();
		_stageCompletionContainer?.Hide();
		
		_playerRegistrationProgress?.DisplayRegistration(readyPlayerCount, totalPlayerCount);

		_lifeMultiplierLabel?.Hide();
		_bossLifeMultiplierLabel?.Hide();
		_attackMultiplierLabel?.Hide();
		_damageReductionMultiplierLabel?.Hide();
		
		SetHardcoreMode(hardcoreEnabled, hardcoreUnlocked);
		
		Show();
	}
	
	/// <summary>
	/// The tooltip is cleared while hardcore is locked. Stat labels change only when an adjustment
	/// is passed, so the registration call leaves them hidden.
	/// </summary>
	public void SetHardcoreMode(bool hardcoreEnabled, bool hardcoreUnlocked, DungeonStatAdjustment dungeonStatAdjustment = null)
	{
		_hardcoreModeEnabled = hardcoreEnabled;
		_hardcoreModeButton?.SetDisabled(!hardcoreUnlocked);
		_hardcoreModeButton?.SetButtonIcon(_hardcoreModeEnabled ? _hardcoreModeIcon : _regularModeIcon);
		_hardcoreModeButton?.SetText(_hardcoreModeEnabled ? "Hardcore" : "Regular");
		
		if (!hardcoreUnlocked)_hardcoreModeButton?.SetTooltipText(string.Empty);
		else _hardcoreModeButton?.SetTooltipText(_hardcoreModeEnabled ? "Disable hardcore mode" : "Enable hardcore mode");
		
		if (dungeonStatAdjustment != null) DisplayDungeonStatAdjustments(dungeonStatAdjustment);
	}
	
	public void DisplayDungeonStatAdjustments(DungeonStatAdjustment dungeonStatAdjustment)
	{
		if (dungeonStatAdjustment == null) return;
		
		_lifeMultiplierLabel?.SetText($"Life: {dungeonStatAdjustment.EnemyLifeMultiplier}x");
		_lifeMultiplierLabel?.Show();
		
		_bossLifeMultiplierLabel?.SetText($"Boss life: {dungeonStatAdjustment.BossLifeMultiplier}x");
		_bossLifeMultiplierLabel?.Show();
		
		_attackMultiplierLabel?.SetText($"Attack: {dungeonStatAdjustment.AttackMultiplier}x");
		_attackMultiplierLabel?.Show();
		
		_damageReductionMultiplierLabel?.SetText($"Damage reduction: {dungeonStatAdjustment.DamageReductionMultiplier}x");
		_damageReductionMultiplierLabel?.Show();

		// Once the multipliers are shown, the ready count is hidden, which ends the registration
		// view.
		_playerRegistrationProgress?.Hide();
	}
	
	public void DisplayDungeonStageEntry(int stageIndex, DungeonStage dungeonStage)
	{
		// The widgets for the first stage were hidden during registration, so they are shown again
		// here. The shown number is index plus one, so index 0 shows "Stage 1".
		if (stageIndex == 0)
		{
			_stageDescriptionLabel?.Show();
			_stageNumberLabel?.Show();
			_progressContainer?.Show();
		}
		
		// The mode can't be toggled once stages begin.
		_hardcoreModeButton?.SetDisabled(true);
		_stageCompletionContainer?.Hide();

		_stageNumberLabel?.SetText($"Stage {stageIndex + 1}");
		_stageDescriptionLabel?.SetText(ClearEnemiesStageDescription);
		
		// Rows from the previous stage are removed before the new stage's rows are built.
		ClearProgressEntries();
		DisplayDungeonStageData(dungeonStage);
	}
	
	public void DisplayDungeonStageData(DungeonStage dungeonStage)
	{
		// A completed stage swaps its rows for the completion marker and hides the description.
		if (dungeonStage.IsCompleted)
		{
			ClearProgressEntries();
			_stageCompletionContainer?.Show();
			_stageDescriptionLabel?.Hide();
			return;
		}
		
		// Stage types other than ClearEnemiesStage add no rows.
		if (dungeonStage is not ClearEnemiesStage clearEnemiesStage) return;
		DisplayClearEnemiesStage(clearEnemiesStage);
	}
	
	private void DisplayClearEnemiesStage(ClearEnemiesStage clearEnemiesStage)
	{
		foreach (var entry in clearEnemiesStage.RemainingEnemies)
		{
			string entryName = entry.Key.ToString();
			
			// Rows are looked up by the enemy key's string, so repeated refreshes update the
			// existing rows and add no duplicates. For example, a key with 3 remaining rewrites
			// that node's text to "name: 3".
			ProgressEntry progressEntry = _progressContainer?.GetNodeOrNull<ProgressEntry>(entryName);

			if (progressEntry == null)
			{
				progressEntry = _progressEntryScene.Instantiate<ProgressEntry>();
				progressEntry.SetName(entryName);
				_progressContainer?.AddChild(progressEntry);
			}
			
			// A remaining count of zero is passed as the flag that marks the row done.
			progressEntry.Display($"{EnemyDisplayHandler.GetEnemyName(entry.Key)}: {entry.Value}", entry.Value == 0);
		}
	}
	
	private void ClearProgressEntries()
	{
		if (_progressContainer == null) return;
		
		var childCount = _progressContainer.GetChildCount();

		// Walking backwards keeps the indices not yet visited valid as children are removed.
		for (int i = childCount - 1; i >= 0; i--)
		{
			var child = _progressContainer.GetChild<ProgressEntry>(i);
			// QueueFree removes the node only at the end of the frame, so it is detached first
			// and no longer counts as a child.
			_progressContainer.RemoveChild(child);
			child.QueueFree();	
		}
	}
	
	private void OnHardcoreModeButtonPressed()
	{
		// The local flag isn't flipped here. The button stays disabled until a later
		// SetHardcoreMode call enables it again from the unlock state.
		Nodes.RpcHandler?.SendDungeonHardcoreModeRequest(!_hardcoreModeEnabled);
		_hardcoreModeButton?.SetDisabled(true);
	}
}

/*
 * Runs the character selection menu. On entering the tree it subscribes to selection events and
 * asks the API handler for the account's characters. SetCharacterData then fills a name-to-id map
 * and a grid of character panels. Deleting a character takes two steps: the player types an exact
 * character name, a request is sent by id, and ProcessCharacterDeletionResponse applies the
 * result. The create and delete buttons follow the character count and slot limit, and the
 * selection events lock and unlock the navigation buttons.
 */
using System.Collections.Generic;
using Godot;

public partial class CharacterSelectionScreen : Control
{
  private const string DefaultWarningMessage = "Warning! Character deletion is permanent.";

  private const string DeletionErrorMessage = "Character deletion failed.";

  /// <summary>
  /// Static, so only the first instance's _Ready looks the node up, and later instances reuse it.
  /// </summary>
  private static SoundEffectPlayer _soundEffectPlayer;

  /// <summary>
  /// Maps character name to id. The confirm-delete step looks up the typed name here, so the match
  /// is exact and case-sensitive.
  /// </summary>
  private readonly Dictionary<string, string> _characterList = new();
  private static readonly PackedScene _characterSelectionScene =
      ResourceLoader.Load<PackedScene>("res://scenes/character_selection_screen/character_selection/character_selection.tscn");

  /// <summary>
  /// Compared with _characterSlotCount to decide whether creation is allowed: 3 characters in 3
  /// slots disables the create button.
  /// </summary>
  private int _characterCount;
  private int _characterSlotCount;

  // SCENE REFERENCES
  // ----------------------------
  [Export]
  private AudibleButton _confirmDeleteCharacterButton;

  [Export]
  private AudibleButton _createCharacterButton;

  [Export]
  private AudibleButton _deleteCharacterButton;

  [Export]
  private AudibleButton _selectCharacterBackButton;

  [Export]
  private VBoxContainer _deleteCharacterContainer;

  [Export]
  private AlphanumericInput _deleteCharacterNameInput;

  [Export]
  private Label _deletionWarningLabel;

  [Export]
  private GridContainer _gridContainer;

  [Export]
  private VBoxContainer _selectCharacterContainer;

  // INITIALIZATION
  // ----------------------------
  public override void _Ready()
  {
    Events.CharacterSelected += OnCharacterSelected;
    Events.CharacterSelectionFailed += OnCharacterSelectionFailed;

    _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);

    Nodes.ApiHandler?.SendAccountCharactersRequest(Global.AccountId, Global.AuthorizationToken);
  }

  public override void _ExitTree()
  {
    // Removes the _Ready subscriptions so the events stop calling handlers on this screen after it
    // leaves the tree.
    Events.CharacterSelected -= OnCharacterSelected;
    Events.CharacterSelectionFailed -= OnCharacterSelectionFailed;
  }

  public void SetCharacterData(AccountData? accountData)
  {
    // A null account leaves the counts, buttons and grid unchanged.
    if (accountData is not { } data)
      return;

    _characterCount = data.CharacterList.Count;
    _characterSlotCount = data.CharacterSlotCount;

    _createCharacterButton?.SetDisabled(_characterCount >= _characterSlotCount);
    _deleteCharacterButton?.SetDisabled(_characterCount == 0);

    foreach (var character in data.CharacterList)
    {
      // Store the Name / Id for easy retrieval.
      _characterList[character.Name] = character.Id;

      // Add a UI panel for this character data.
      var characterSelection = _characterSelectionScene.Instantiate<CharacterSelection>();
      // Naming the panel by character id lets ProcessCharacterDeletionResponse find it with
      // GetNodeOrNull(characterId).
      characterSelection.Name = character.Id;
      
      _gridContainer?.AddChild(characterSelection, true);
      characterSelection.SetData(character);
    }
  }

  public void ProcessCharacterDeletionResponse(bool success, string characterId)
  {
    // Re-enabled on both outcomes, undoing the lock set when the deletion request was sent.
    _deleteCharacterNameInput?.SetEditable(true);
    _confirmDeleteCharacterButton?.SetDisabled(false);

    if (success)
    {
      _characterCount--;

      // If no panel has that name, the null checks skip the free, but the count still drops.
      _gridContainer?.GetNodeOrNull<CharacterSelection>(characterId)?.QueueFree();

      _createCharacterButton?.SetDisabled(_characterCount >= _characterSlotCount);
      _deleteCharacterContainer?.Hide();
      _selectCharacterContainer?.Show();

      _deleteCharacterNameInput?.SetText(string.Empty);
      _deleteCharacterButton?.SetDisabled(_characterCount == 0);

      _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Success);
    }
    else
    {
      _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Failure);
      // The delete container stays open with the typed name kept, so the player can retry.
      _deletionWarningLabel?.SetText(DeletionErrorMessage);
    }
  }

  // SIGNAL RECEIVERS
  // ----------------------------
  private void OnCreateCharacterButtonPressed()
  {
    Nodes.SceneController?.StartTransitionToCharacterCreation();
  }

  private void OnSelectCharacterBackButtonPressed()
  {
    Nodes.SceneController?.StartTransitionToMainMenu();
  }

  private void OnDeleteCharacterButtonPressed()
  {
    _selectCharacterContainer?.Hide();
    _deleteCharacterContainer?.Show();
  }

  private void OnDeleteCharacterBackButtonPressed()
  {
    _selectCharacterContainer?.Show();
    _deleteCharacterContainer?.Hide();

    _deleteCharacterNameInput?.SetText(string.Empty);
    _deletionWarningLabel?.SetText(DefaultWarningMessage);
  }

  private void OnConfirmDeleteCharacterButtonPressed()
  {
    string characterName = _deleteCharacterNameInput?.Text ?? string.Empty;

    // A name that matches no character does nothing and shows no message.
    if (!_characterList.TryGetValue(characterName, out var characterId))
      return;

    // Locked until the response arrives, which stops a second request for the same character.
    _confirmDeleteCharacterButton?.SetDisabled(true);
    _deleteCharacterNameInput?.SetEditable(false);

    Nodes.ApiHandler?.SendCharacterDeletionRequest(characterId);
  }

  private void OnCharacterSelected(string characterId)
  {
    // The navigation buttons stay locked while a selection is pending. OnCharacterSelectionFailed
    // restores them with the same count rules as SetCharacterData.
    _createCharacterButton?.SetDisabled(true);
    _deleteCharacterButton?.SetDisabled(true);
    _selectCharacterBackButton?.SetDisabled(true);
  }

  private void OnCharacterSelectionFailed()
  {
    _createCharacterButton?.SetDisabled(_characterCount >= _characterSlotCount);
    _deleteCharacterButton?.SetDisabled(_characterCount == 0);
    _selectCharacterBackButton?.SetDisabled(false);
  }
}

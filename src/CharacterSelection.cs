using Godot;


/// <summary>
/// A character selection button.
/// </summary>
public partial class CharacterSelection : Button
{
    // The instance of the sound effect player.
    private static SoundEffectPlayer _soundEffectPlayer;

    // The identifier of the character.
    private string _characterId;


    #region SpriteDisplay Children

    // The label used to display the character name.
    [Export] private Label _characterNameLabel;

    // The label used to display the character summary.
    [Export] private Label _characterSummaryLabel;

    // The node responsible for displaying the player sprites.
    [Export] private PlayerSpriteDisplay _playerSpriteDisplay;

    #endregion


    // Indicates whether the character data has been loaded.
    private bool _dataLoaded;


    // Executes when the node enters the SceneTree for the first time.
    public override void _Ready()
    {
        // Connect the required event handlers.
        Events.CharacterSelected += OnCharacterSelected;
        // Every button listens, so any selection disables all of them until a failure re-enables
        // them.
        Events.CharacterSelectionFailed += OnCharacterSelectionFailed;

        // The player is static and shared by all buttons: the first button to be ready looks it up
        // and the rest reuse it.
        _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);

        // Play the idle body animation.
        _playerSpriteDisplay?.PlayBodyAnimation(PlayerBodyAnimation.Idle, isPlaying: true);
    }

    /// <summary>
    /// Events outlives this node, so handlers left attached would keep a freed button subscribed.
    /// </summary>
    public override void _ExitTree()
    {
        // Disconnect the event handler methods to prevent memory leaks.
        Events.CharacterSelected -= OnCharacterSelected;
        Events.CharacterSelectionFailed -= OnCharacterSelectionFailed;
    }

    public void SetData(CharacterSelectionData character)
    {
        // The id is stored first, but presses stay ignored until _dataLoaded is set at the end.
        _characterId = character.Id;

        _characterNameLabel?.SetText(character.Name);
        _characterSummaryLabel?.SetText($"{PlayerDisplayHandler.GetClassName(character.Class)} - Level {character.Level}");

        _playerSpriteDisplay?.UpdatePlayerSkinTone(character.SkinTone);
        _playerSpriteDisplay?.UpdatePlayerFace(character.FaceStyle, character.MouthStyle, character.EyeColor);
        _playerSpriteDisplay?.UpdatePlayerHair(character.HairStyle, character.HairColor);

        // With no equipment map the equipment sprites are left untouched; a missing slot is drawn
        // as ItemIdentifier.None.
        if (character.Equipment is not null)
            _playerSpriteDisplay?.UpdateEquipmentSprites(headwearIdentifier: character.Equipment.GetValueOrDefault(EquipmentSlotType.Headwear, ItemIdentifier.None),
                topIdentifier: character.Equipment.GetValueOrDefault(EquipmentSlotType.Top, ItemIdentifier.None),
                bottomIdentifier: character.Equipment.GetValueOrDefault(EquipmentSlotType.Bottom, ItemIdentifier.None),
                weaponIdentifier: character.Equipment.GetValueOrDefault(EquipmentSlotType.Weapon, ItemIdentifier.None),
                glovesIdentifier: character.Equipment.GetValueOrDefault(EquipmentSlotType.Gloves, ItemIdentifier.None),
                shoesIdentifier: character.Equipment.GetValueOrDefault(EquipmentSlotType.Shoes, ItemIdentifier.None));

        // Name style takes only the cosmetic's colour and particles only its identifier; the other
        // slots pass the whole entry or its default.
        if (character.Cosmetics is not null)
            _playerSpriteDisplay?.UpdateCosmeticSprites(
                headwearData: character.Cosmetics.GetValueOrDefault(CosmeticSlotType.Headwear),
                accessoryOneData: character.Cosmetics.GetValueOrDefault(CosmeticSlotType.AccessoryOne),
                accessoryTwoData: character.Cosmetics.GetValueOrDefault(CosmeticSlotType.AccessoryTwo),
                topData: character.Cosmetics.GetValueOrDefault(CosmeticSlotType.Top),
                bottomData: character.Cosmetics.GetValueOrDefault(CosmeticSlotType.Bottom),
                shoesData: character.Cosmetics.GetValueOrDefault(CosmeticSlotType.Shoes),
                weaponData: character.Cosmetics.GetValueOrDefault(CosmeticSlotType.Weapon),
                glovesData: character.Cosmetics.GetValueOrDefault(CosmeticSlotType.Gloves),
                nameStyleCosmeticColor: character.Cosmetics.TryGetValue(CosmeticSlotType.NameStyle, out var nameStyle) ? nameStyle.Color : CosmeticColor.None,
                particlesItemIdentifier: character.Cosmetics.TryGetValue(CosmeticSlotType.Particles, out var particles) ? particles.Identifier : ItemIdentifier.None);

        // Runs once after all parts are set, so the display is redrawn once rather than per part.
        _playerSpriteDisplay?.RefreshSpriteDisplay();

        // Set last, so a button whose data never arrived stays inert.
        _dataLoaded = true;
    }

    // Executed when the character selection is pressed.
    private void OnPressed()
    {
        // Before SetData, a press does nothing, not even the click sound.
        if (!_dataLoaded) return;

        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ButtonClick);

        // The click still plays when there is no id; only the selection event is skipped.
        if (_characterId is null) return;

        // Attempt to load the game session with the character identifier.
        Events.InvokeCharacterSelected(_characterId);
    }

    // Executed when a character selection is attempted.
    private void OnCharacterSelected(string characterId) => SetDisabled(true);

    // Executed when a character selection has failed.
    private void OnCharacterSelectionFailed() => SetDisabled(false);

    // Executed when the pointer enters the selection.
    private static void OnMouseEntered()
    {
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ButtonHover);
    }

    // Executed when the selection receives focus.
    private static void OnFocusEntered()
    {
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ButtonHover);
    }
}

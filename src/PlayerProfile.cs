/*
 * A draggable profile window that shows another player's name, level, class, spirit rank,
 * character sprite and worn items, and lets the viewer send a party or house invite or file a
 * report. Display stores the player's id and name, fills every label and sprite layer, sets both
 * invite buttons, resets the report form and then shows the window. Close clears the stored id and
 * name and hides the window, so the invite and submit handlers do nothing after it. The four
 * report flags follow their checkboxes and decide whether Submit is enabled, and the PartyCreated
 * event decides whether the party invite button is visible.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class PlayerProfile : DraggableControl
{
	/// <summary>
	/// Set as the house invite button's tooltip whenever Display leaves that button disabled.
	/// </summary>
	private const string HouseInviteDisabledTooltip = "You must be in your own house to invite others";

	/// <summary>
	/// Set by Display and cleared by Close; a report is only sent while this is non-null.
	/// </summary>
	private string _characterName;
	/// <summary>
	/// One of four report flags, with _harassment, _inappropriateLanguage and _other, each updated
	/// by its checkbox's toggle handler.
	/// </summary>
	private bool _hackingBotting;
	private GameWorld _gameWorld;
	
	[Export]
	private AudibleCheckBox _hackingBottingCheckBox;
	private bool _harassment;
	
	[Export] 
	private AudibleCheckBox _harassmentCheckBox;
	
	[Export]
	private AudibleButton _houseInviteButton;
	private bool _inappropriateLanguage;
	
	[Export]
	private AudibleCheckBox _inappropriateLanguageCheckBox;
	
	[Export]
	private Label _levelAndClassLabel;
	
	[Export]
	private Label _nameLabel;
	private bool _other;
	
	[Export]
	private AudibleCheckBox _otherCheckBox;
	
	[Export]
	private AudibleButton _partyInviteButton;
	/// <summary>
	/// Null when no profile is shown; both invite handlers return early in that case.
	/// </summary>
	private long? _playerId;
	
	[Export] 
	private PlayerSpriteDisplay _playerSpriteDisplay;
	
	[Export]
	private VBoxContainer _profileContainer;
	
	[Export]
	private ProfileWearablesContainer _profileWearablesContainer;
	
	[Export]
	private VBoxContainer _reportContainer;
	
	[Export]
	private Label _spiritRankLabel;
	
	[Export]
	private AudibleButton _submitReportButton;

	public override void _Ready()
	{
		// Subscribed here and removed in _ExitTree so the event stops calling this node after it
		// leaves the tree.
		Events.PartyCreated += OnPartyCreated;
		_gameWorld = GetNode<GameWorld>(NodePaths.GameWorld);
	}

	public override void _ExitTree()
	{
		Events.PartyCreated -= OnPartyCreated;
	}

	private void OnPartyCreated(PartyState partyState)
	{
		// Inactive members count toward the limit: with 3 active and 1 inactive players, the
		// button is hidden when MaxPartySize is 4.
		_partyInviteButton?.SetVisible(partyState.ActivePlayers.Count + partyState.InactivePlayers.Count < General.MaxPartySize);
	}

	public void Display(ProfileDisplayData profileDisplayData)
	{
		_playerId = profileDisplayData.PlayerId;
		_characterName = profileDisplayData.CharacterName;
		
		_nameLabel?.SetText(profileDisplayData.CharacterName);
		_levelAndClassLabel?.SetText($"Level {profileDisplayData.Level} {PlayerDisplayHandler.GetClassName(profileDisplayData.CharacterClass)}");
		_spiritRankLabel?.SetText($"Spirit Rank {profileDisplayData.SpiritRank}");
		
		_playerSpriteDisplay?.UpdatePlayerSkinTone(profileDisplayData.SkinTone);
		_playerSpriteDisplay?.UpdatePlayerFace(profileDisplayData.FaceStyle, profileDisplayData.MouthStyle, profileDisplayData.EyeColor);
		_playerSpriteDisplay?.UpdatePlayerHair(profileDisplayData.HairStyle, profileDisplayData.HairColor);
		// A slot missing from EquipmentIdentifiers passes the default ItemIdentifier value.
		_playerSpriteDisplay?.UpdateEquipmentSprites(
			profileDisplayData.EquipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Headwear),
			profileDisplayData.EquipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Top),
			profileDisplayData.EquipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Bottom),
			profileDisplayData.EquipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Weapon),
			profileDisplayData.EquipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Gloves),
			profileDisplayData.EquipmentIdentifiers.GetValueOrDefault(EquipmentSlotType.Shoes)
		);
		// A missing cosmetic slot falls back to (None, None); the name style passes only its
		// colour and the particles pass only their identifier.
		_playerSpriteDisplay?.UpdateCosmeticSprites(
			profileDisplayData.CosmeticData.GetValueOrDefault(CosmeticSlotType.Headwear, (ItemIdentifier.None, CosmeticColor.None)),
			profileDisplayData.CosmeticData.GetValueOrDefault(CosmeticSlotType.AccessoryOne, (ItemIdentifier.None, CosmeticColor.None)),
			profileDisplayData.CosmeticData.GetValueOrDefault(CosmeticSlotType.AccessoryTwo, (ItemIdentifier.None, CosmeticColor.None)),
			profileDisplayData.CosmeticData.GetValueOrDefault(CosmeticSlotType.Top, (ItemIdentifier.None, CosmeticColor.None)),
			profileDisplayData.CosmeticData.GetValueOrDefault(CosmeticSlotType.Bottom, (ItemIdentifier.None, CosmeticColor.None)),
			profileDisplayData.CosmeticData.GetValueOrDefault(CosmeticSlotType.Shoes, (ItemIdentifier.None, CosmeticColor.None)),
			profileDisplayData.CosmeticData.GetValueOrDefault(CosmeticSlotType.Weapon, (ItemIdentifier.None, CosmeticColor.None)),
			profileDisplayData.CosmeticData.GetValueOrDefault(CosmeticSlotType.Gloves, (ItemIdentifier.None, CosmeticColor.None)),
			profileDisplayData.CosmeticData.TryGetValue(CosmeticSlotType.NameStyle, out var nameStyle) ? nameStyle.Item2 : CosmeticColor.None,
			profileDisplayData.CosmeticData.TryGetValue(CosmeticSlotType.Particles, out var particles) ? particles.Item1 : ItemIdentifier.None
		);
		_profileWearablesContainer?.DisplayWearables(profileDisplayData.EquipmentIdentifiers, profileDisplayData.CosmeticData);
		// Runs after every sprite layer has been updated.
		_playerSpriteDisplay?.RefreshSpriteDisplay();
		
		// Re-enabled on each Display because pressing it disables the button.
		_partyInviteButton?.SetDisabled(false);
		
		// The button is enabled only on the PlayerHouse map when IsMapOwner is true; a null
		// _gameWorld makes the map test true, so the button is disabled.
		var isButtonDisabled = _gameWorld?.MapIdentifier != MapIdentifier.PlayerHouse || !(_gameWorld?.IsMapOwner ?? true);
		_houseInviteButton?.SetDisabled(isButtonDisabled);
		_houseInviteButton?.SetTooltipText(isButtonDisabled
			? HouseInviteDisabledTooltip 
			: string.Empty);
		
		// The checkboxes are reset without firing their toggle handlers, so the matching flags are
		// cleared by hand further down.
		_inappropriateLanguageCheckBox?.SetPressedNoSignal(false);
		_harassmentCheckBox?.SetPressedNoSignal(false);
		_hackingBottingCheckBox?.SetPressedNoSignal(false);
		_otherCheckBox?.SetPressedNoSignal(false);
		
		// Starts disabled to match the four flags, which are all false after this reset.
		_submitReportButton?.SetDisabled(true);
		
		_profileContainer?.Show();
		_reportContainer?.Hide();
		
		_inappropriateLanguage = false;
		_harassment = false;
		_hackingBotting = false;
		_other = false;
		
		Show();
	}

	public void Close()
	{
		// Clearing these makes later invite and submit presses no-ops until the next Display.
		_playerId = null;
		_characterName = null;
		
		Hide();
	}

	private void OnPartyInviteButtonPressed()
	{
		if (!_playerId.HasValue)
		{
			return;
		}
		
		// Disabled so a second press cannot send a repeat invite; Display enables it again.
		_partyInviteButton?.SetDisabled(true);

		Nodes.RpcHandler?.SendPlayerPartyInviteInitiated(_playerId.Value);
	}

	private void OnHouseInviteButtonPressed()
	{
		if (!_playerId.HasValue)
		{
			return;
		}
		
		// Disabled against repeat invites; the next Display recomputes whether it is enabled.
		_houseInviteButton?.SetDisabled(true);
		
		Nodes.RpcHandler?.SendPlayerHouseInviteByIdInitiated(_playerId.Value);
	}

	private void OnReportButtonPressed()
	{
		_profileContainer?.Hide();
		_reportContainer?.Show();
	}

	private void OnInappropriateLanguageCheckBoxToggled(bool toggledOn)
	{
		_inappropriateLanguage = toggledOn;
		RefreshSubmitReportButton();
	}

	private void OnHackingBottingCheckBoxToggled(bool toggledOn)
	{
		_hackingBotting = toggledOn;
		RefreshSubmitReportButton();
	}
	
	private void OnHarassmentCheckBoxToggled(bool toggledOn)
	{
		_harassment = toggledOn;
		RefreshSubmitReportButton();
	}
	
	private void OnOtherCheckBoxToggled(bool toggledOn)
	{
		_other = toggledOn;
		RefreshSubmitReportButton();
	}

	private void RefreshSubmitReportButton()
	{
		// Submit is enabled when at least one reason is checked.
		if (!_inappropriateLanguage && !_harassment && !_hackingBotting && !_other)
		{
			_submitReportButton?.SetDisabled(true);
		}
		else
		{
			_submitReportButton?.SetDisabled(false);
		}
	}

	private void OnSubmitReportButtonPressed()
	{
		if (_characterName == null)
		{
			return;
		}
		
		// The report is sent by character name, and the reasons are read from the checkboxes
		// rather than the flags; a checkbox that is not set counts as false.
		Nodes.ApiHandler?.ReportPlayer(
			_characterName,
			_hackingBottingCheckBox?.IsPressed() ?? false,
			_inappropriateLanguageCheckBox?.IsPressed() ?? false,
			_harassmentCheckBox?.IsPressed() ?? false,
			_otherCheckBox?.IsPressed() ?? false);

		// Closing clears the stored id and name, so a repeated press sends nothing.
		Close();
	}

	private void OnExitTabPressed()
	{
		Close();
	}
}

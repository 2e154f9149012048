/*
 * Builds a new character's look and name. On ready it fills three grids with clickable color
 * swatches, picks a random appearance, and then syncs the headwear preview with the checkbox. Each
 * chosen trait is kept in a field and mirrored to the character and hair previews. Name checks run
 * locally (length, then the validator) before the API handler is asked. Creation failures and
 * name-check results arrive through static Events handlers, which are subscribed in _Ready and
 * removed in _ExitTree; these re-enable buttons and show a message.
 */
using Godot;
using System;

public partial class CharacterCreationScreen : Control
{
	[Export] private CharacterPreview _characterPreview;
	[Export] private AudibleButton _createButton;
	private EyeColor _eyeColor;
	[Export] private GridContainer _eyeColorContainer;
	private FaceStyle _faceStyle;
	private MouthStyle _mouthStyle;
	[Export] private Label _faceStyleValue;
	[Export] private Label _mouthStyleValue;
	/// <summary>
	/// The style pickers treat count minus one as the last value. For example, with four face
	/// styles, decrementing from 0 lands on 3.
	/// </summary>
	private readonly int _faceStylesCount = Enum.GetNames<FaceStyle>().Length;
	private readonly int _mouthStylesCount = Enum.GetNames<MouthStyle>().Length;
	private HairColor _hairColor;
	[Export] private GridContainer _hairColorContainer;
	private HairStyle _hairStyle;
	private readonly int _hairStylesCount = Enum.GetNames<HairStyle>().Length;
	[Export] private HairPreview _hairPreview;
	[Export] private Label _message;
	[Export] private AlphanumericInput _nameInput;
	private SkinTone _skinTone;
	[Export] private GridContainer _skinToneContainer;
	[Export] private AudibleButton _verifyNameButton;
	[Export] private AudibleCheckBox _headwearVisibilityCheckBox;

	private const string SomethingWentWrongMessage = "Something went wrong";
	private const string NameNotAvailableMessage = "This name is invalid or unavailable";
	private const string NameAvailableMessage = "This name is available";
	private const string NameTooShortMessage = "Name is too short";
	private const string NameTooLongMessage = "Name is too long";

	/// <summary>
	/// Static, so it is shared by every instance of this screen. Only the first _Ready that finds
	/// it null looks up the node.
	/// </summary>
	private static SoundEffectPlayer _soundEffectPlayer;

	/// <summary>
	/// Loaded once for the class and instantiated once per swatch.
	/// </summary>
	private static readonly PackedScene _colorPreviewScene = ResourceLoader.Load<PackedScene>("res://user_interface/color_preview/color_preview.tscn");

	public override void _Ready()
	{
		_nameInput?.SetMaxLength(CharacterNameValidator.MaxLength);

		_soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);

		// These handlers are removed in _ExitTree, so a screen that has left the tree no longer
		// reacts to API results.
		Events.CharacterCreationFailed += OnCharacterCreationFailed;
		Events.CharacterNameVerificationCompleted += OnCharacterNameVerificationCompleted;

		foreach (SkinTone skinTone in Enum.GetValues<SkinTone>())
		{
			// No swatch is made for Unknown. RandomizeSprite likewise never picks the first value
			// returned for this enum.
			if (skinTone == SkinTone.Unknown)
			{
				continue;
			}

			ColorPreview colorPreview = _colorPreviewScene.Instantiate<ColorPreview>();
			colorPreview.SelfModulate = PlayerDisplayHandler.GetSkinTone(skinTone);
			// The swatch stores its enum value as an int, so DisplayPressed can compare it with
			// the selected value.
			colorPreview.Value = (int)skinTone;
			// foreach gives each iteration its own variable, so each lambda sets the tone of its
			// own swatch rather than the last one.
			colorPreview.Pressed += () => SetSkinTone(skinTone);
			_skinToneContainer?.AddChild(colorPreview);
		}

		foreach (EyeColor eyeColor in Enum.GetValues<EyeColor>())
		{
			ColorPreview colorPreview = _colorPreviewScene.Instantiate<ColorPreview>();
			colorPreview.SelfModulate = PlayerDisplayHandler.GetEyeColor(eyeColor);
			colorPreview.Value = (int)eyeColor;
			colorPreview.Pressed += () => SetEyeColor(eyeColor);
			_eyeColorContainer?.AddChild(colorPreview);
		}

		foreach (HairColor hairColor in Enum.GetValues<HairColor>())
		{
			ColorPreview colorPreview = _colorPreviewScene.Instantiate<ColorPreview>();
			colorPreview.SelfModulate = PlayerDisplayHandler.GetHairBaseColor(hairColor);
			colorPreview.Value = (int)hairColor;
			colorPreview.Pressed += () => SetHairColor(hairColor);
			_hairColorContainer?.AddChild(colorPreview);
		}

		// This must run after the swatches are added. The setters highlight the matching swatch by
		// walking the container's children, which would be empty earlier.
		RandomizeSprite();

		// Matches the preview to the checkbox's initial state. If no checkbox is assigned,
		// headwear is hidden.
		_characterPreview?.ToggleHeadwear(_headwearVisibilityCheckBox?.IsPressed() ?? false);
	}

	public override void _ExitTree()
	{
		Events.CharacterCreationFailed -= OnCharacterCreationFailed;
		Events.CharacterNameVerificationCompleted -= OnCharacterNameVerificationCompleted;
	}

	private void SetSkinTone(SkinTone skinTone)
	{
		_skinTone = skinTone;
		_characterPreview?.SetSkinTone(_skinTone);

		if (_skinToneContainer is null)
		{
			return;
		}

		// Every child is read as a ColorPreview and given the selected value, and each swatch
		// decides its own pressed look from it.
		int childCount = _skinToneContainer.GetChildCount();
		for (int i = 0; i < childCount; i++)
		{
			_skinToneContainer.GetChild<ColorPreview>(i).DisplayPressed((int)skinTone);
		}
	}

	private void SetFaceStyle(FaceStyle faceStyle)
	{
		_faceStyle = faceStyle;
		_characterPreview?.SetFaceStyle(faceStyle);
	}

	private void SetMouthStyle(MouthStyle mouthStyle)
	{
		_mouthStyle = mouthStyle;
		_characterPreview?.SetMouthStyle(mouthStyle);
	}

	private void SetEyeColor(EyeColor eyeColor)
	{
		_eyeColor = eyeColor;
		_characterPreview?.SetEyeColor(eyeColor);

		if (_eyeColorContainer is null)
		{
			return;
		}

		int childCount = _eyeColorContainer.GetChildCount();
		for (int i = 0; i < childCount; i++)
		{
			_eyeColorContainer.GetChild<ColorPreview>(i).DisplayPressed((int)eyeColor);
		}
	}

	private void SetHairStyle(HairStyle hairStyle)
	{
		_hairStyle = hairStyle;
		_characterPreview?.SetHairStyle(hairStyle);
		_hairPreview?.DisplayHairStyle(hairStyle);
	}

	private void SetHairColor(HairColor hairColor)
	{
		_hairColor = hairColor;
		_characterPreview?.SetHairColor(hairColor);
		_hairPreview?.DisplayHairColor(hairColor);

		if (_hairColorContainer is null)
		{
			return;
		}

		int childCount = _hairColorContainer.GetChildCount();
		for (int i = 0; i < childCount; i++)
		{
			_hairColorContainer.GetChild<ColorPreview>(i).DisplayPressed((int)hairColor);
		}
	}

	private void RandomizeSprite()
	{
		var skinTones = Enum.GetValues<SkinTone>();
		// Next excludes its upper bound, so with five tones the index falls in 1 to 4.
		SetSkinTone(skinTones[Random.Shared.Next(1, skinTones.Length)]);

		var faceStyles = Enum.GetValues<FaceStyle>();
		SetFaceStyle(faceStyles[Random.Shared.Next(0, faceStyles.Length)]);

		var mouthStyles = Enum.GetValues<MouthStyle>();
		SetMouthStyle(mouthStyles[Random.Shared.Next(0, mouthStyles.Length)]);

		var eyeColors = Enum.GetValues<EyeColor>();
		SetEyeColor(eyeColors[Random.Shared.Next(0, eyeColors.Length)]);

		var hairStyles = Enum.GetValues<HairStyle>();
		SetHairStyle(hairStyles[Random.Shared.Next(0, hairStyles.Length)]);

		var hairColors = Enum.GetValues<HairColor>();
		SetHairColor(hairColors[Random.Shared.Next(0, hairColors.Length)]);

		// The labels are 1-based: style value 0 shows "1". Hair style has no number label.
		_faceStyleValue?.SetText($"{(int)_faceStyle + 1}");
		_mouthStyleValue?.SetText($"{(int)_mouthStyle + 1}");
	}

	private void OnCreateButtonPressed()
	{
		string characterName = _nameInput?.Text ?? string.Empty;

		// Unlike verification, creation gives no separate too-short or too-long message. Any
		// invalid name gets the generic one.
		if (!CharacterNameValidator.IsValid(characterName))
		{
			_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Failure);
			_message?.SetText(NameNotAvailableMessage);
			return;
		}

		// Both buttons stay disabled until a failure event re-enables them. Nothing in this class
		// re-enables them on success.
		_createButton?.SetDisabled(true);
		_verifyNameButton?.SetDisabled(true);

		Nodes.ApiHandler?.SendCharacterCreationRequest(
			characterName,
			_skinTone,
			_faceStyle,
			_mouthStyle,
			_eyeColor,
			_hairStyle,
			_hairColor);
	}

	private void OnExitTabPressed()
	{
		Nodes.SceneController?.StartTransitionToCharacterSelection();
	}

	private void OnNameInputTextChanged(string newText)
	{
		_message?.SetText(string.Empty);
	}

	private void OnCharacterCreationFailed(string error)
	{
		_createButton?.SetDisabled(false);
		_verifyNameButton?.SetDisabled(false);
		// A null error falls back to the generic message.
		_message?.SetText(error ?? SomethingWentWrongMessage);
	}

	private void OnCharacterNameVerificationCompleted(bool success, string characterName)
	{
		if (success)
		{
			// Uses the name returned with the result when there is one, otherwise the fixed
			// message.
			_message?.SetText(characterName is not null ? characterName + " is available" : NameAvailableMessage);
			_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Success);
		}
		else
		{
			_message?.SetText(NameNotAvailableMessage);
			_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Failure);
		}

		// Only the verify button is re-enabled here, because it was the only one this path
		// disabled.
		_verifyNameButton?.SetDisabled(false);
	}

	private void OnVerifyNameButtonPressed()
	{
		string characterName = _nameInput?.Text ?? string.Empty;

		int length = characterName.Length;
		// The length checks come before IsValid so the user sees a specific reason. The too-long
		// check still applies, even though the input's maximum length is set in _Ready.
		if (length < CharacterNameValidator.MinLength)
		{
			_message?.SetText(NameTooShortMessage);
			_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Failure);
			return;
		}

		if (length > CharacterNameValidator.MaxLength)
		{
			_message?.SetText(NameTooLongMessage);
			_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Failure);
			return;
		}

		if (!CharacterNameValidator.IsValid(characterName))
		{
			_message?.SetText(NameNotAvailableMessage);
			_soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Failure);
			return;
		}

		// This blocks repeat requests until the verification event arrives.
		_verifyNameButton?.SetDisabled(true);

		Nodes.ApiHandler?.VerifyCharacterName(characterName);
	}

	private void OnFaceStyleDecrementPressed()
	{
		if (_faceStyle > 0)
		{
			SetFaceStyle(_faceStyle - 1);
		}
		else
		{
			// Wraps from the first value to the last. With four styles, 0 becomes 3, which the
			// label shows as "4".
			SetFaceStyle((FaceStyle)(_faceStylesCount - 1));
		}

		_faceStyleValue?.SetText($"{(int)_faceStyle + 1}");
	}

	private void OnFaceStyleIncrementPressed()
	{
		if ((int)_faceStyle < _faceStylesCount - 1)
		{
			SetFaceStyle(_faceStyle + 1);
		}
		else
		{
			// Past the last value, it wraps to FaceStyle.One.
			SetFaceStyle(FaceStyle.One);
		}

		_faceStyleValue?.SetText($"{(int)_faceStyle + 1}");
	}

	private void OnMouthStyleDecrementPressed()
	{
		if (_mouthStyle > 0)
		{
			SetMouthStyle(_mouthStyle - 1);
		}
		else
		{
			// Same wrap as the face picker, using the mouth style count.
			SetMouthStyle((MouthStyle)(_mouthStylesCount - 1));
		}

		_mouthStyleValue?.SetText($"{(int)_mouthStyle + 1}");
	}

	private void OnMouthStyleIncrementPressed()
	{
		if ((int)_mouthStyle < _mouthStylesCount - 1)
		{
			SetMouthStyle(_mouthStyle + 1);
		}
		else
		{
			SetMouthStyle(MouthStyle.One);
		}

		_mouthStyleValue?.SetText($"{(int)_mouthStyle + 1}");
	}

	/// <summary>
	/// There is no label to refresh here. The hair preview is updated inside SetHairStyle.
	/// </summary>
	private void OnHairStyleDecrementPressed()
	{
		if (_hairStyle > 0)
		{
			SetHairStyle(_hairStyle - 1);
		}
		else
		{
			SetHairStyle((HairStyle)(_hairStylesCount - 1));
		}
	}

	private void OnHairStyleIncrementPressed()
	{
		if ((int)_hairStyle < _hairStylesCount - 1)
		{
			SetHairStyle(_hairStyle + 1);
		}
		else
		{
			// Past the last hair style, it wraps to HairStyle.None.
			SetHairStyle(HairStyle.None);
		}
	}

	private void OnHeadwearVisibilityCheckBoxToggled(bool toggledOn)
	{
		_characterPreview?.ToggleHeadwear(toggledOn);
	}
}

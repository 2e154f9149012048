using Godot;

/// <summary>
/// User Interface script used for viewing changes to the player's sprite after their appearance is modified.
/// </summary>
[GlobalClass]
public partial class CharacterPreview : Control {
  // Declares the nodes used in this script.
  [Export] private Sprite2D _backArmSprite;
  [Export] private Sprite2D _backHandSprite;
  [Export] private Sprite2D _bodySprite;
  [Export] private Sprite2D _eyesBaseSprite;
  [Export] private Sprite2D _eyesHighlightsSprite;
  [Export] private Sprite2D _faceSprite;
  [Export] private Sprite2D _mouthSprite;
  [Export] private Sprite2D _frontArmSprite;
  [Export] private Sprite2D _frontHandSprite;
  [Export] private Sprite2D _hairBaseSprite;
  [Export] private Sprite2D _hairHighlightsSprite;
  [Export] private Sprite2D _headSprite;
  [Export] private Sprite2D _headwearSprite;
  [Export] private Sprite2D _hairHeadwearSprite;

  /// <summary>
  /// Changes the skin tone of the character preview.
  /// </summary>
  /// <param name="skinTone">The skin tone to change to.</param>
  public void SetSkinTone(SkinTone skinTone) {
    Color skinToneColor = PlayerDisplayHandler.GetSkinTone(skinTone);
    // Each sprite uses ?. so an export left unassigned in the editor is skipped instead of
    // throwing. Face and mouth take the skin tint too.
    _bodySprite?.SetSelfModulate(skinToneColor);
    _backArmSprite?.SetSelfModulate(skinToneColor);
    _frontArmSprite?.SetSelfModulate(skinToneColor);
    _backHandSprite?.SetSelfModulate(skinToneColor);
    _frontHandSprite?.SetSelfModulate(skinToneColor);
    _headSprite?.SetSelfModulate(skinToneColor);
    _faceSprite?.SetSelfModulate(skinToneColor);
    _mouthSprite?.SetSelfModulate(skinToneColor);
  }

  /// <summary>
  /// Changes the style of the character preview's face.
  /// </summary>
  /// <param name="faceStyle">The face style to change to.</param>
  public void SetFaceStyle(FaceStyle faceStyle) {
    _faceSprite?.SetTexture(PlayerDisplayHandler.GetFaceTexture(faceStyle));
    // Eye textures follow the face style, so changing the face replaces them as well.
    _eyesBaseSprite?.SetTexture(PlayerDisplayHandler.GetEyesBaseTexture(faceStyle));
    _eyesHighlightsSprite?.SetTexture(PlayerDisplayHandler.GetEyesHighlightsTexture(faceStyle));
  }

  /// <summary>
  /// Changes the color of the character preview's eyes.
  /// </summary>
  /// <param name="eyeColor">The eye color to change to.</param>
  public void SetEyeColor(EyeColor eyeColor) {
    // Only the highlights layer is tinted; the eye base keeps its texture's own colours.
    _eyesHighlightsSprite?.SetSelfModulate(PlayerDisplayHandler.GetEyeColor(eyeColor));
  }

  /// <summary>
  /// Changes the style of character preview's mouth.
  /// </summary>
  /// <param name="mouthStyle">The mouth style to change to.</param>
  public void SetMouthStyle(MouthStyle mouthStyle) {
    _mouthSprite?.SetTexture(PlayerDisplayHandler.GetMouthTexture(mouthStyle));
  }

  /// <summary>
  /// Changes the style of the character preview's hair.
  /// </summary>
  /// <param name="hairStyle">The hair style to change to.</param>
  public void SetHairStyle(HairStyle hairStyle) {
    _hairBaseSprite?.SetTexture(PlayerDisplayHandler.GetHairBaseTexture(hairStyle));
    _hairHighlightsSprite?.SetTexture(PlayerDisplayHandler.GetHairHighlightsTexture(hairStyle));
    // This layer is updated even while hidden, so turning headwear on later shows hair that
    // matches the current style.
    _hairHeadwearSprite?.SetTexture(PlayerDisplayHandler.GetHeadwearHairTexture(hairStyle));
  }

  /// <summary>
  /// Changes the color of the character preview's hair.
  /// </summary>
  /// <param name="hairColor">The hair color to change to.</param>
  public void SetHairColor(HairColor hairColor) {
    _hairBaseSprite?.SetSelfModulate(PlayerDisplayHandler.GetHairBaseColor(hairColor));
    _hairHighlightsSprite?.SetSelfModulate(PlayerDisplayHandler.GetHairHighlightsColor(hairColor));
    // The hair-under-headwear layer takes the base colour, not the highlights colour, so it
    // matches the bare hair's main tint.
    _hairHeadwearSprite?.SetSelfModulate(PlayerDisplayHandler.GetHairBaseColor(hairColor));
  }

  /// <summary>
  /// Toggles the visibility of the character preview's headwear.
  /// </summary>
  /// <param name="visible">Tue to show headwear, false to hide.</param>
  public void ToggleHeadwear(bool visible) {
    // Hair and headwear layers are kept mutually exclusive. Showing headwear hides the base and
    // highlight hair and shows the headwear and its own hair layer, so only one hair set is ever
    // visible.
    _hairBaseSprite?.SetVisible(!visible);
    _hairHighlightsSprite?.SetVisible(!visible);
    _headwearSprite?.SetVisible(visible);
    _hairHeadwearSprite?.SetVisible(visible);
  }
}

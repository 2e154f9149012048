/*
 * Shows a hair style's base and highlight textures, and tints both for a hair color.
 */
using Godot;

public partial class HairPreview : Control
{
  // Private Fields

  [Export] private Sprite2D _hairBase;
  [Export] private Sprite2D _hairHighlights;

  // Public Methods

  public void DisplayHairStyle(HairStyle style)
  {
    _hairBase?.SetTexture(PlayerDisplayHandler.GetHairBaseTexture(style));
    _hairHighlights?.SetTexture(PlayerDisplayHandler.GetHairHighlightsTexture(style));
  }

  public void DisplayHairColor(HairColor color)
  {
    // SelfModulate tints only these sprites, not their children.
    _hairBase?.SetSelfModulate(PlayerDisplayHandler.GetHairBaseColor(color));
    _hairHighlights?.SetSelfModulate(PlayerDisplayHandler.GetHairHighlightsColor(color));
  }
}

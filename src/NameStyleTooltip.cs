/*
 * Shows a player name in its cosmetic color. The color's font and outline pair overrides the
 * label's theme colors before the name is set.
 */
using Godot;

public partial class NameStyleTooltip : Label
{
    /// <summary>
    /// These theme override paths are built once and shared by every Configure call.
    /// </summary>
    static readonly StringName _fontColorPropertyPath = new("theme_override_colors/font_color");
    static readonly StringName _fontOutlineColorPropertyPath = new("theme_override_colors/font_outline_color");

    public void Configure(CosmeticColor cosmeticColor, string playerName)
    {
        var (fontColor, fontOutline) = PlayerDisplayHandler.GetNameStyleColors(cosmeticColor);

        Set(_fontColorPropertyPath, fontColor);
        Set(_fontOutlineColorPropertyPath, fontOutline);

        SetText(playerName);
    }
}

/*
 * Sets a button's arrow icon from one of two shared textures, chosen by the toggle state passed to
 * its handler.
 */
using Godot;

public partial class QuestSectionButton : Button
{
    /// <summary>
    /// Static, so both textures load once and every instance shares them.
    /// </summary>
    private static readonly Texture2D _minimizedTexture =
        ResourceLoader.Load<Texture2D>("res://assets/user_interface/general/arrow_right.png", cacheMode: ResourceLoader.CacheMode.Reuse);

    private static readonly Texture2D _expandedTexture =
        ResourceLoader.Load<Texture2D>("res://assets/user_interface/general/arrow_down.png", cacheMode: ResourceLoader.CacheMode.Reuse);

	/// <summary>
	/// Toggled on shows the right-pointing arrow; toggled off shows the downward one.
	/// </summary>
	private void OnToggled(bool toggledOn) => SetButtonIcon(toggledOn ? _minimizedTexture : _expandedTexture);
}

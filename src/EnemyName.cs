/*
 * Shows an enemy's name as a label whose visibility follows a global toggle and whose color shows
 * how far the enemy's level exceeds the player's. Initialize stores the level and text, and player
 * level change events then recolor the label against that stored level.
 */
using Godot;

public partial class EnemyName : Label
{
    /// <summary>
    /// Theme override path used with Set, so the chosen color replaces the theme's font color for
    /// this label.
    /// </summary>
    private static readonly StringName _fontColorPropertyPath = "theme_override_colors/font_color";
	
    private int _enemyLevel;

    public override void _EnterTree()
    {
        ZIndex = (int)EntityZIndex.EnemyNameAndLife;

        // The current toggle state is read on entry because the event only reports later changes.
        Visible = Enemies.EnemyNamesVisible;
        Events.EnemyNamesVisibleChanged += OnEnemyNamesVisibleChanged;
        Events.PlayerLevelChanged += OnPlayerLevelChanged;
    }

    public override void _ExitTree()
    {
        Events.EnemyNamesVisibleChanged -= OnEnemyNamesVisibleChanged;
        Events.PlayerLevelChanged -= OnPlayerLevelChanged;
    }

    public void Initialize(string enemyName, int enemyLevel)
    {
        _enemyLevel = enemyLevel;
        
        Text = enemyName;
        
        var player = GetNodeOrNull<Player>(NodePaths.Player);
        // If no player node is found, the level passed is null and the name stays white.
        SetTextColor(enemyLevel, player?.StatHandler.Level);
    }

    private void OnEnemyNamesVisibleChanged(bool visible) => Visible = visible;
    private void OnPlayerLevelChanged(int level, bool isLevelUp) => SetTextColor(_enemyLevel, level);
    private void SetTextColor(int enemyLevel, int? playerLevel) => Set(_fontColorPropertyPath, GetTextColor(enemyLevel, playerLevel));
    
    private static Color GetTextColor(int enemyLevel, int? playerLevel)
    {
        if (playerLevel == null) return Colors.White;
        
        // For player level 10, an enemy at level 15 is red, 12 is orange, and 11 or lower is
        // white.
        if (enemyLevel > playerLevel + 4) return Colors.Red;
        if (enemyLevel > playerLevel + 1) return Colors.Orange;
        return Colors.White;
    }
}

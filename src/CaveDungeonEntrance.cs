using Godot;

/// <summary>
/// Entrance to the cave dungeon.
/// </summary>
[GlobalClass]
public partial class CaveDungeonEntrance : StaticBody2D
{
    /// <summary>
    /// Sprite at the back of the entrance.
    /// </summary>
    [Export]
    private AnimatedSprite2D _back;

    /// <summary>
    /// Sprite at the front of the entrance.
    /// </summary>
    [Export]
    private AnimatedSprite2D _front;

    /// <summary>
    /// Back draws behind and front draws in front, so anything between those layers shows inside
    /// the entrance. Either sprite may be left unassigned.
    /// </summary>
    public override void _EnterTree()
    {
        _back?.SetZIndex((int)EnvironmentZIndex.Background);
        _front?.SetZIndex((int)EnvironmentZIndex.Foreground);
    }
}

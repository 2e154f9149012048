/*
 * When its parent map activates, the trap door is disabled and raises Activated.
 */
using Godot;

/// <summary>
/// Trap door in the dungeon.
/// </summary>
[GlobalClass]
public partial class DungeonTrapDoor : StaticBody2D
{
    public override void _Ready()
    {
        DisableMode = DisableModeEnum.Remove;
        // The parent node must be a Map.
        GetParent<Map>().MapActivated += OnMapActivated;
    }

    private void OnMapActivated()
    {
        // With DisableMode set to Remove, this also takes the body out of physics.
        ProcessMode = ProcessModeEnum.Disabled;
        Activated?.Invoke();
    }

    #region Signals
    public delegate void ActivatedEventHandler();
    public event ActivatedEventHandler Activated;
    #endregion
}

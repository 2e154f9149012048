/*
 * Plays the trap-door animation and its sound whenever the parent trap door raises Activated.
 */
using Godot;

public partial class DungeonTrapDoorSprite : AnimatedSprite2D
{
    [Export]
    private DungeonTrapDoorAudio _dungeonTrapDoorAudio = null!;

    public override void _Ready()
    {
        ZIndex = -4;

        // The parent node must be a DungeonTrapDoor for this subscription to work.
        GetParent<DungeonTrapDoor>().Activated += OnActivated;
    }

    private void OnActivated()
    {
        Play();
        _dungeonTrapDoorAudio?.Play();
    }
}

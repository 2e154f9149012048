/*
 * Positional trap-door sound on the sound-effects bus, audible within 1000 units.
 */
using Godot;

public partial class DungeonTrapDoorAudio : AudioStreamPlayer2D
{
    public DungeonTrapDoorAudio()
    {
        Bus = General.SoundEffectsBusName;
        MaxDistance = 1000;
    }
}

/*
 * Plays the stinger sound when a Player body enters the area, if one is assigned.
 */
using Godot;

public partial class MagicTreeParticles : GpuParticles2D
{
    [Export]
    private AudioStreamPlayer2D _stingerAudioPlayer;

    private void OnAreaBodyEntered(Node2D body)
    {
        if (body is Player)
        {
            _stingerAudioPlayer?.Play();
        }
    }
}

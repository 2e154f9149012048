/*
 * Routes portal sounds to the ambient bus, audible up to 300 units away.
 */
using Godot;

public partial class PortalAudioStreamPlayer : AudioStreamPlayer2D
{
    public PortalAudioStreamPlayer()
    {
        SetBus(General.AmbientSoundsBusName);
        SetMaxDistance(300f);
    }
}

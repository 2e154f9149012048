/*
 * Sets this 2D player to the ambient bus, heard within 300 units.
 */
using Godot;

public partial class MagicTreeAudioStreamPlayer : AudioStreamPlayer2D
{
	public MagicTreeAudioStreamPlayer()
	{
		Bus = General.AmbientSoundsBusName;
		MaxDistance = 300;
	}
}

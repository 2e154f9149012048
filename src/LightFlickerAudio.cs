/*
 * Sets this 2D player to the ambient bus, heard within 500 units.
 */
using Godot;

[GlobalClass]
public partial class LightFlickerAudio : AudioStreamPlayer2D
{
	public LightFlickerAudio()
	{
		Bus = General.AmbientSoundsBusName;
		MaxDistance = 500;
	}
}

/*
 * Turns on the exported blood particles, or does nothing if unassigned.
 */
using Godot;

public partial class BloodSplatter : Node2D
{
	[Export]
	private GpuParticles2D _bloodParticles;

	public void Display()
	{
		if (_bloodParticles is null)
		{
			return;
		}

		_bloodParticles.Emitting = true;
	}
}

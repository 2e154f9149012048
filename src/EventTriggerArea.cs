/*
 * An Area2D registered as a global class that carries an editor-assigned EventTrigger.
 */
using Godot;

[GlobalClass]
public partial class EventTriggerArea : Area2D
{
	[Export]
	public EventTrigger Trigger;
}

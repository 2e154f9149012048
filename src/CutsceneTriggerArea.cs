/*
 * An Area2D holding one Cutscene reference that can be set in the Godot editor.
 */
using Godot;

[GlobalClass]
public partial class CutsceneTriggerArea : Area2D
{
	[Export] public Cutscene Cutscene;
}

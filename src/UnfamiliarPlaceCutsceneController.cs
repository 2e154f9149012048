using Godot;
using Godot.Collections;

public partial class UnfamiliarPlaceCutsceneController : Node
{
}

/// <summary>
/// Holds Godot node group names as static StringName values, giving group membership and lookup
/// calls one shared spelling for each group.
/// </summary>
public static class Groups
{
	public static readonly StringName CutsceneTriggerAreas = "CutsceneTriggerAreas";
	public static readonly StringName DynamicSceneMarkers = "DynamicSceneMarkers";
	public static readonly StringName EventTriggerAreas = "EventTriggerAreas";
	public static readonly StringName Synchronizable = "Synchronizable";
	public static readonly StringName WeatherEffectAreas = "WeatherEffectAreas";
}

// Stand-in for the Godot engine: input. The host turns the user's stdin commands into input
// events; Input keeps which actions are held and which were pressed or released this frame.
using System.Collections.Generic;
using System.Linq;

namespace Godot;

/// <summary>
/// Apply updates the held and the just-pressed or just-released actions from each event, and
/// EndFrame clears the just sets, so those sets last one frame.
/// </summary>
public static class Input
{
    private static readonly HashSet<string> _pressed = new();
    private static readonly HashSet<string> _justPressed = new();
    private static readonly HashSet<string> _justReleased = new();
    private static readonly HashSet<MouseButton> _mouseButtons = new();

    public static MouseModeEnum MouseMode { get; set; }

    /// <summary>
    /// exactMatch is ignored here, though Godot uses it to reject extra modifiers.
    /// </summary>
    public static bool IsActionPressed(StringName action, bool exactMatch = false) => _pressed.Contains(action);

    public static bool IsActionJustPressed(StringName action, bool exactMatch = false) => _justPressed.Contains(action);

    public static bool IsActionJustReleased(StringName action, bool exactMatch = false) => _justReleased.Contains(action);

    public static bool IsMouseButtonPressed(MouseButton button) => _mouseButtons.Contains(button);

    /// <summary>There is no screen, so a custom cursor is accepted and not drawn.</summary>
    public static void SetCustomMouseCursor(Resource image, CursorShape shape = CursorShape.Arrow, Vector2? hotspot = null) { }

    public static void SetMouseMode(MouseModeEnum mode) => MouseMode = mode;

    /// <summary>Updates the held actions from an event: its own action, or the actions its key is bound to.</summary>
    internal static void Apply(InputEvent inputEvent)
    {
        if (inputEvent is InputEventMouseButton mouseButton)
        {
            if (mouseButton.Pressed) _mouseButtons.Add(mouseButton.ButtonIndex);
            else _mouseButtons.Remove(mouseButton.ButtonIndex);
        }

        var actions = inputEvent is InputEventAction actionEvent ? [actionEvent.Action.ToString()] : InputMap.ActionsOf(inputEvent);
        foreach (var action in actions)
        {
            if (inputEvent.IsPressed())
            {
                if (_pressed.Add(action)) _justPressed.Add(action);
            }
            else if (_pressed.Remove(action))
            {
                _justReleased.Add(action);
            }
        }
    }

    internal static void EndFrame()
    {
        _justPressed.Clear();
        _justReleased.Clear();
    }

    public enum CursorShape : long
    {
        Arrow = 0,
        Ibeam = 1,
        PointingHand = 2,
        Cross = 3,
        Wait = 4,
        Busy = 5,
        Drag = 6,
        CanDrop = 7,
        Forbidden = 8,
        Vsize = 9,
        Hsize = 10,
        Bdiagsize = 11,
        Fdiagsize = 12,
        Move = 13,
        Vsplit = 14,
        Hsplit = 15,
        Help = 16,
    }

    /// <summary>
    /// Only Visible and Hidden exist here; Godot also has Captured, Confined and ConfinedHidden.
    /// </summary>
    public enum MouseModeEnum : long
    {
        Visible = 0,
        Hidden = 1,
    }
}

public static class InputMap
{
    private static readonly Dictionary<string, List<InputEvent>> _actions = new();

    /// <summary>
    /// deadzone is ignored, and adding an existing action silently keeps it, where Godot reports an
    /// error.
    /// </summary>
    public static void AddAction(StringName action, float deadzone = 0.2f) => _actions.TryAdd(action, new List<InputEvent>());

    public static bool HasAction(StringName action) => _actions.ContainsKey(action);

    /// <summary>
    /// An action not in the map throws KeyNotFoundException here, where Godot reports an error and
    /// returns.
    /// </summary>
    public static void ActionAddEvent(StringName action, InputEvent @event) => _actions[action].Add(@event);

    public static void ActionEraseEvents(StringName action) => _actions[action].Clear();

    public static Collections.Array<InputEvent> ActionGetEvents(StringName action) => new(_actions.GetValueOrDefault(action) ?? new List<InputEvent>());

    internal static IEnumerable<string> ActionsOf(InputEvent inputEvent) =>
        _actions.Where(pair => pair.Value.Any(bound => bound.Matches(inputEvent))).Select(pair => pair.Key).ToList();
}

public class InputEvent : Resource
{
    public bool IsPressed() => PressedState;

    public bool IsReleased() => !PressedState;

    public bool IsActionPressed(StringName action, bool allowEcho = false, bool exactMatch = false) => PressedState && IsAction(action);

    public bool IsActionReleased(StringName action, bool exactMatch = false) => !PressedState && IsAction(action);

    public virtual string AsText() => string.Empty;

    internal virtual bool PressedState => false;

    private bool IsAction(StringName action) =>
        this is InputEventAction actionEvent ? actionEvent.Action == action : InputMap.ActionsOf(this).Contains(action.ToString());

    /// <summary>Whether an event bound to an action is the same input as the event given.</summary>
    internal virtual bool Matches(InputEvent other) => false;
}

/// <summary>An input action pressed or released as such (the host's press and release commands).</summary>
internal class InputEventAction : InputEvent
{
    public StringName Action { get; init; }

    public bool ActionPressed { get; init; }

    internal override bool PressedState => ActionPressed;

    public override string AsText() => Action;
}

public class InputEventFromWindow : InputEvent
{
}

public class InputEventWithModifiers : InputEventFromWindow
{
}

public class InputEventKey : InputEventWithModifiers
{
    public Key Keycode { get; set; }

    public bool Pressed { get; set; }

    internal override bool PressedState => Pressed;

    public Key GetKeycode() => Keycode;

    public override string AsText() => KeyName(Keycode);

    internal override bool Matches(InputEvent other) => other is InputEventKey key && key.Keycode == Keycode;

    /// <summary>The key's name as Godot writes it: letters and digits as such, other keys by name.</summary>
    internal static string KeyName(Key key) =>
        key is >= Key.A and <= (Key)'Z' || key is >= (Key)'0' and <= (Key)'9' ? ((char)key).ToString() : key.ToString();
}

public class InputEventMouse : InputEventWithModifiers
{
    public Vector2 Position { get; set; }
}

public class InputEventMouseButton : InputEventMouse
{
    public MouseButton ButtonIndex { get; set; }

    public bool DoubleClick { get; set; }

    public bool Pressed { get; set; }

    internal override bool PressedState => Pressed;

    public bool IsDoubleClick() => DoubleClick;

    public override string AsText() => ButtonIndex + " Mouse Button";

    internal override bool Matches(InputEvent other) => other is InputEventMouseButton button && button.ButtonIndex == ButtonIndex;
}

public class InputEventMouseMotion : InputEventMouse
{
    public Vector2 Relative { get; set; }
}

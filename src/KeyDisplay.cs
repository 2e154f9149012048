/*
 * Shows the key bound to one input action on a label, and plays press and release animations as
 * keyboard events for that action arrive. SetAction has to be called before _Ready runs, or the
 * label and initial animation are left unset. Later rebinds update the text through the
 * KeyBindingSet event, which is unsubscribed when the node leaves the tree.
 */
using Godot;
using System.Collections.Generic;

public partial class KeyDisplay : AnimatedSprite2D
{
    #region Fields

    [Export] private AnimationPlayer _animationPlayer;
    [Export] private CenterContainer _centerContainer;
    [Export] private Label _label;

    private StringName _action;

    #endregion Fields

    #region Godot Virtuals

    public override void _Ready()
    {
        _centerContainer?.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);
        Events.KeyBindingSet += OnKeyBindingSet;

        Dictionary<StringName, Key> keyBindings = Settings.GetKeyBindingSettings();

        if (_action is null)
        {
            return;
        }

        _label?.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.FullRect);

        if (keyBindings.TryGetValue(_action, out Key keyCode))
        {
            _label?.SetText(keyCode.ToString());
        }

        // Starts in the pressed pose if the key is already held when the node becomes ready.
        _animationPlayer?.Play(Input.IsActionPressed(_action)
            ? "Press"
            : "RESET");
    }

    public override void _ExitTree()
    {
        Events.KeyBindingSet -= OnKeyBindingSet;
    }

    public override void _Input(InputEvent inputEvent)
    {
        // Only keyboard events are handled, so other devices mapped to the same action don't
        // animate the key.
        if (inputEvent is not InputEventKey)
        {
            return;
        }

        if (inputEvent.IsActionPressed(_action))
        {
            _animationPlayer?.Play("Press");
        }
        else if (inputEvent.IsActionReleased(_action))
        {
            _animationPlayer?.Play("Release");
        }
    }

    #endregion Godot Virtuals

    #region Custom Methods

    public void SetAction(StringName action) => _action = action;

    private void OnKeyBindingSet(StringName action, string key)
    {
        // The event fires for every rebind, so each display keeps only changes to its own action.
        if (action != _action)
        {
            return;
        }

        _label?.SetText(key);
    }

    #endregion Custom Methods
}

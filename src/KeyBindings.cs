/*
 * Builds the key-binding list and runs the remap flow. _Ready creates a KeyBinding row per action,
 * applies each stored keycode to the InputMap and indexes actions by key label. Pressing a row
 * arms a remap and turns on input processing, and _Input takes the next key. If that key's label
 * is already used by other actions, a warning appears and the user must press the same key again
 * to share it. A bind replaces the action's InputMap events, updates the index, raises an event
 * and saves settings.
 */
using Godot;
using System.Collections.Generic;
using System.Linq;

public partial class KeyBindings : VBoxContainer
{
    private static SoundEffectPlayer _soundEffectPlayer;
    
    private StringName _actionToRemap = null;
    private KeyBinding _activeBinding = null;
    private Key? _pendingKeycode = null;
    private bool _pendingConfirmValid = false;
    private Label _pendingBindingLabel = null;
    [Export] private VBoxContainer _bindingsContainer;
    /// <summary>
    /// Maps a displayed key label to the actions bound to it; a label can hold several actions,
    /// because sharing is allowed after confirmation.
    /// </summary>
    private Dictionary<string, List<StringName>> _keyBindings = new Dictionary<string, List<StringName>>(); // key: key, value: actions [1..]

    private static readonly PackedScene _keyBindingScene = ResourceLoader.Load<PackedScene>(
        "res://user_interface/book_panel/settings_page/key_bindings/key_binding/key_binding.tscn", cacheMode: ResourceLoader.CacheMode.Reuse);
	
	public override void _Ready()
    {
        if (_soundEffectPlayer is null)
            _soundEffectPlayer = GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
        
        var keyBindingSettings = Settings.GetKeyBindingSettings();
        var actions = new Dictionary<StringName, StringName>(Actions.BaseActions);
        
        // The admin toggle is listed only for admins; for anyone else its InputMap events are
        // erased so the action has no key.
        if (Global.IsAdmin)
            actions[Actions.ToggleAdminPanel] = "Toggle Admin Panel";
        else if (InputMap.HasAction(Actions.ToggleAdminPanel))
            InputMap.ActionEraseEvents(Actions.ToggleAdminPanel);
        
        foreach (var action in actions)
        {
            var binding = _keyBindingScene.Instantiate<KeyBinding>();
            // An action with no stored keycode gets Key.Unknown, and that event's label is still
            // indexed like any other.
            var keycode = keyBindingSettings.TryGetValue(action.Key, out var storedKeycode) ? storedKeycode : (Key?)null;
            var inputEvent = new InputEventKey { Keycode = keycode ?? Key.Unknown };
            
            Settings.UpdateInputMapAction(action.Key, inputEvent);
            
            var key = Global.EventToLabel(inputEvent);

            _bindingsContainer?.AddChild(binding);
            binding.SetData(action.Value, key);
            binding.Pressed += () => OnBindingPressed(binding, action.Key);
            
            if (_keyBindings.ContainsKey(key))
                _keyBindings[key].Add(action.Key);
            else
                _keyBindings[key] = [action.Key];
        }
        
        Events.InvokeKeyBindingsLoaded();
    }
    
    public override void _Input(InputEvent inputEvent)
    {
        if (_activeBinding is null || _actionToRemap is null || inputEvent is not InputEventKey inputEventKey)
            return;
        
        // Marks each key event as handled while a remap is armed, so the key being chosen does not
        // also reach other nodes.
        AcceptEvent();

        var key = Global.EventToLabel(inputEventKey);
        var keycode = inputEventKey.Keycode;

        if (_pendingKeycode.HasValue)
        {
            // Releasing the key that raised the prompt arms confirmation; key events before that
            // release are ignored, so the first press cannot confirm itself.
            if (inputEvent is InputEventKey inputEventKeyForConfirm && !inputEventKeyForConfirm.Pressed && inputEventKeyForConfirm.Keycode == _pendingKeycode.Value)
            {
                _pendingConfirmValid = true;
                return;
            }

            if (!_pendingConfirmValid)
                return;
            
            // Once armed, the next key event decides: the same keycode binds it, and any other
            // keycode restores the old text and drops the remap.
            var cancelled = keycode != _pendingKeycode.Value;
            _pendingKeycode = null;
            _pendingBindingLabel?.QueueFree();
            _pendingBindingLabel = null;
            _pendingConfirmValid = false;

            if (cancelled)
            {
                _actionToRemap = null;
                _activeBinding.Restore();
                _activeBinding = null;
                return;
            }

            // NOTE: the same key was pressed again, fall through and bind it.
        }
        else
        {
            if (!inputEventKey.Pressed)
                return; // setting keybinding should work on button press, not released

            // Actions already on this label only matter if they differ from the one being
            // remapped, so rebinding an action to its own key binds at once.
            if (_keyBindings.TryGetValue(key, out var existingActions))
            {
                var remainingActions = existingActions.Where(action => action != _actionToRemap).ToArray();
                
                if (remainingActions.Length > 0)
                {
                    _pendingKeycode = keycode;
                    _pendingBindingLabel = new Label
                    {
                        AutowrapMode = TextServer.AutowrapMode.WordSmart,
                        Text = $"{key} is already used for actions: {string.Join(", ", remainingActions.Select(a => Actions.BaseActions.GetValueOrDefault(a)?.ToString() ?? a.ToString()))}. Press {key} again to also bind to this action, or any other key to cancel."
                    };
                    _activeBinding.AddSibling(_pendingBindingLabel);
                    return;
                }
            }
        }

        // The new event replaces the action's events; the old ones are read first so their labels
        // can be removed from the index below.
        var events = InputMap.ActionGetEvents(_actionToRemap);
        InputMap.ActionEraseEvents(_actionToRemap);
        InputMap.ActionAddEvent(_actionToRemap, inputEvent);

        List<InputEventKey> keyEventsToRemove = [];
        foreach (var actionEvent in events)
        {
            // Old key events with the new keycode are skipped, so the action's entry under the new
            // label is kept.
            if (actionEvent is InputEventKey actionEventKey && actionEventKey.Keycode != keycode)
                keyEventsToRemove.Add(actionEventKey);
        }
        foreach (var keyEventToRemove in keyEventsToRemove)
        {
            // replace old keybindings globaly
            if (_keyBindings.TryGetValue(Global.EventToLabel(keyEventToRemove), out var existingActions))
                existingActions.Remove(_actionToRemap);
        }

        _activeBinding.SetKey(key);
        if (_keyBindings.ContainsKey(key))
        {
            if (!_keyBindings[key].Contains(_actionToRemap))
                _keyBindings[key].Add(_actionToRemap);
        }
        else
            _keyBindings[key] = [_actionToRemap];

        Events.InvokeKeyBindingSet(_actionToRemap, key);

        _activeBinding = null;
        _actionToRemap = null;
        
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Success);
        Settings.SaveKeyBindingSettings();
        
        SetProcessInput(false);
    }
    
    private void OnBindingPressed(KeyBinding binding, StringName action)
    {
        // A press on another row is ignored until the current remap is bound or cancelled.
        if (_activeBinding is not null)
            return;

        _actionToRemap = action;
        _activeBinding = binding;
        _activeBinding.SetPending();

        SetProcessInput(true);
    }
}

/*
 * Displays one remappable action as a button row: SetData names the node and fills both labels,
 * and SetKey stores the key text that Restore puts back after SetPending shows a prompt. Hover,
 * focus and press each play a sound.
 */
using Godot;

public partial class KeyBinding : Button
{
    private const string KeyBindingPendingText = "Press key";
    
    private static SoundEffectPlayer _soundEffectPlayer;
    
    private string _actionKeyString;
    [Export] private Label _actionKey;
    [Export] private Label _actionLabel;
    
    public override void _Ready()
    {
        // The player is static, so only the first instance to become ready looks it up and every
        // later instance reuses it.
        if (_soundEffectPlayer is null)
            _soundEffectPlayer = GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
    }
    
    public void SetData(StringName actionName, string actionKey)
    {
        SetName(actionName);
        _actionLabel?.SetText(actionName);
        SetKey(actionKey);
    }

    public void SetKey(string actionKey)
    {
        _actionKey?.SetText(actionKey);
        _actionKeyString = actionKey;
    }
    
    public void Restore()
    {
        _actionKey?.SetText(_actionKeyString);
    }
    
    public void SetPending()
    {
        _actionKey?.SetText(KeyBindingPendingText);
    }

    private void OnMouseEntered()
    {
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ButtonHover);
    }

    private void OnPressed()
    {
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ButtonClick);
    }

    private void OnFocusEntered()
    {
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ButtonHover);
    }
}

/*
 * Filters typed text down to letters and digits, then plays a typing sound on each change.
 */
using System.Linq;
using Godot;

public partial class AlphanumericInput : LineEdit
{
    private static SoundEffectPlayer _soundEffectPlayer;

    public override void _Ready()
    {
        _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
    }

    private void OnTextChanged(string newText)
    {
        Text = string.Join(string.Empty, newText.Where(char.IsLetterOrDigit));
        // Filtering can shorten the text, so the caret is moved to the new end.
        CaretColumn = Text?.Length ?? 0;

        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Type);
    }
}

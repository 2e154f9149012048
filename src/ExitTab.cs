/*
 * Slides a tab by a fixed offset on hover, playing a slide sound, and slides it back on exit.
 */
using Godot;

public partial class ExitTab : AudibleTextureButton
{
    [Export] private float _tweenDuration = 0.1f;
    [Export] private Vector2 _tweenOffset = new(0, -4);

    private static SoundEffectPlayer _soundEffectPlayer;
    private static readonly NodePath _positionNodePath = "position";
    private Vector2? _restPosition;


    public override void _Ready()
    {
        _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
    }

    private void OnMouseEntered()
    {
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.TabSlide);
        // Recorded once, on the first hover, so repeated or interrupted hovers aim at one spot
        // rather than drifting.
        _restPosition ??= GetPosition();
        CreateTween()
            .TweenProperty(this, _positionNodePath, _restPosition.Value + _tweenOffset, _tweenDuration)
            .FromCurrent();
    }

    /// <summary>
    /// The ?? operator binds more loosely than minus, so with no rest position recorded the target
    /// is the current position minus the offset: (10,20) becomes (10,24).
    /// </summary>
    private void OnMouseExited() =>
        CreateTween()
            .TweenProperty(this, _positionNodePath, _restPosition ?? GetPosition() - _tweenOffset, _tweenDuration)
            .FromCurrent();
}

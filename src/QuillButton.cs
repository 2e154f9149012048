/*
 * Nudges a decorative quill image diagonally while a texture button is hovered and returns it on
 * exit, keeping the base hover sound.
 */
using Godot;

public partial class QuillButton : AudibleTextureButton
{
    [Export] private TextureRect _quill;
    [Export] public Label Label;

    /// <summary>
    /// Godot's y axis points down, so this shifts the quill 3 left and 3 down: a rest position of
    /// (40,10) targets (37,13).
    /// </summary>
    private readonly Vector2 _quillPositionTweenOffset = new(-3, 3);
    private const float QuillPositionTweenDuration = 0.1f;

    private static SoundEffectPlayer _soundEffectPlayer;
    private static readonly NodePath _positionNodePath = "position";

    private Vector2 _quillRestPosition;

    public override void _Ready()
    {
        _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
        // The rest position is taken once, before any tween can move the quill.
        if (_quill != null)
            _quillRestPosition = _quill.GetPosition();
    }

    private void OnMouseEntered()
    {
        base.OnMouseEntered();

        if (_quill != null)
            CreateTween()
                .TweenProperty(_quill, _positionNodePath, _quillRestPosition + _quillPositionTweenOffset,
                    QuillPositionTweenDuration)
                .FromCurrent();
    }

    private void OnMouseExited()
    {
        // Both tweens start from the quill's current position, so leaving partway through a tween
        // reverses it smoothly.
        if (_quill != null)
            CreateTween()
                .TweenProperty(_quill, _positionNodePath, _quillRestPosition,
                    QuillPositionTweenDuration)
                .FromCurrent();
    }
}

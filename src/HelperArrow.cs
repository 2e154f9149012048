/*
 * Shows an arrow that springs in from zero scale, bobs next to a target button and frees itself
 * when that button is pressed. _Ready records the bobbing anchor, so Initialize must run first.
 */
using Godot;

public partial class HelperArrow : TextureRect
{
    private bool _isVertical;
    private double _elapsedTime;
    private Vector2 _initialPosition;
    private BaseButton _targetButton;
    private static readonly NodePath _scaleNodePath = new("scale");

    public override void _Ready()
    {
        Scale = Vector2.Zero;
        _initialPosition = Position;

        CreateTween().TweenProperty(this, _scaleNodePath, Vector2.One, 0.4f).SetTrans(Tween.TransitionType.Spring);

        Show();
    }

    public override void _ExitTree()
    {
        if (_targetButton is not null)
        {
            // Unsubscribing stops a button that outlives the arrow from calling QueueFree on a
            // freed node.
            _targetButton.Pressed -= QueueFree;
        }
    }

    public override void _Process(double delta)
    {
        _elapsedTime += delta;

        // Moves up to 2 units either way along one axis, with a period of about 1.57 s. For
        // example, at 0.39 s the offset is about +2.
        var newPosition = _isVertical
            ? new Vector2(_initialPosition.X, _initialPosition.Y + 2f * Mathf.Sin(4 * (float)_elapsedTime))
            : new Vector2(_initialPosition.X + 2f * Mathf.Sin(4 * (float)_elapsedTime), _initialPosition.Y);
        Position = newPosition;
    }

    public void Initialize(BaseButton button, Vector2 positionOffset, bool isVertical)
    {
        _targetButton = button;
        _targetButton.Pressed += QueueFree;

        Position = button.Position + positionOffset;
        if (isVertical)
        {
            SetVertical();
        }
    }

    private void SetVertical()
    {
        _isVertical = true;
        RotationDegrees = 90;
    }
}

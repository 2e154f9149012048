/*
 * Places a shadow sprite where the ray hits, each time Update is called. _Ready caches the ray's
 * reach and the sprite's starting alpha. Update then moves the sprite to the hit height and fades
 * and shrinks it with distance. _isVisible tracks the sprite's shown state so that Show and Hide
 * run only on a change.
 */
using System;
using Godot;

#pragma warning disable CS8618

public partial class DynamicShadow : Node2D
{
    private static readonly StringName _widthPropertyName = new("width");

    private float _initialShadowOpacity;
    private bool _isVisible;

    [Export]
    private Sprite2D _sprite;

    [Export]
    private RayCast2D _rayCast;
    private float _targetPositionY;

    public override void _Ready()
    {
        if (_rayCast != null)
            _targetPositionY = _rayCast.TargetPosition.Y;

        if (_sprite != null)
            _initialShadowOpacity = _sprite.SelfModulate.A;
    }

    public void Update()
    {
        if (_rayCast == null || _sprite == null)
            return;

        if (!_rayCast.IsColliding())
        {
            if (!_isVisible)
                return;

            _sprite.Hide();
            _isVisible = false;
            return;
        }

        var normal = _rayCast.GetCollisionNormal();

        if (normal == Vector2.Zero)
        {
            Hide();
            return;
        }

        var collisionPoint = _rayCast.GetCollisionPoint();

        if (!_isVisible)
        {
            _sprite.Show();
            _isVisible = true;
        }

        _sprite.SetGlobalPosition(new Vector2(_sprite.GlobalPosition.X, collisionPoint.Y));

        // Alpha falls off linearly with hit distance. With starting alpha 0.5, reach 100 and a hit
        // 40 below the ray, alpha is 0.5 - 0.5*40/100 = 0.3.
        var newAlpha = _initialShadowOpacity - _initialShadowOpacity *
            (collisionPoint.Y - _rayCast.GlobalPosition.Y) / _targetPositionY;

        _sprite.SetSelfModulate(new Color(0f, 0f, 0f, newAlpha));

        // Scale decays with the sprite's local Y after the move. For example, Y 100 gives
        // exp(-0.5), about 0.61.
        var newScale = MathF.Exp(-_sprite.Position.Y * 0.005f);
        _sprite?.SetScale(newScale * Vector2.One);

        Show();
    }

    public void SetShadowWidth(float newWidth)
    {
        _sprite?.GetTexture().Set(_widthPropertyName, newWidth);
    }
}

/*
 * Fades a sprite's self-modulate alpha from 0 to 1 over half a second each time it enters the
 * tree.
 */
using Godot;

public partial class PortableCampFire : AnimatedSprite2D
{
    private static readonly NodePath _alphaNodePath = new("self_modulate:a");

    public override void _EnterTree()
    {
        CreateTween()
            .TweenProperty(this, _alphaNodePath, 1, 0.5)
                .From(0)
                .SetEase(Tween.EaseType.In);
    }
}

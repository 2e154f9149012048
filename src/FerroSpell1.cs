/*
 * Plays a start animation, then the spell animation once the start animation has finished and
 * ReleaseSpell has been called, in either order. After the spell animation ends, the node fades
 * its alpha to zero over half a second and then frees itself.
 */
using Godot;

public partial class FerroSpell1 : Spell
{
    [Export] private AnimatedSprite2D _animatedSprite;
    
    private static readonly StringName _spellAnimationName = "Spell";
    private static readonly NodePath _alphaNodePath = "modulate:a";

    private enum State
    {
        PlayingStart,
        PendingRelease,
        PlayingSpell
    }

    private State _state = State.PlayingStart;
    private bool _released = false;

    public void Initialize(ISpellCaster caster, FerroSpell1Attributes attributes, Vector2 spellDirection)
    {
        base.Initialize(caster, SpellIdentifier.FerroSpell1, attributes);
        _animatedSprite?.SetFlipH(spellDirection == Vector2.Left);
        // Places the sprite 60 pixels left or right of the node and 64 up, matching the flip.
        _animatedSprite?.SetPosition(new Vector2(spellDirection == Vector2.Left ? -60 : 60, -64));
    }

    protected override void ReleaseSpell()
    {
        _released = true;
        // If the start animation is still playing, only the flag is set, and the finished handler
        // starts the spell later.
        if (_state == State.PendingRelease)
        {
            _animatedSprite?.Play(_spellAnimationName);
            _state = State.PlayingSpell;
        }
    }

    private void OnAnimatedSprite2DAnimationFinished()
    {
        switch(_state)
        {
            case State.PlayingSpell:
                FadeOut();
                break;
            default:
            {
                if(_released)
                {
                    _animatedSprite?.Play(_spellAnimationName);
                    _state = State.PlayingSpell;
                }
                else
                {
                    _state = State.PendingRelease;
                }
            } break;
        }
    }

    private void FadeOut()
    {
        var tween = CreateTween()
            .TweenProperty(this, _alphaNodePath, 0, 0.5)
            .SetEase(Tween.EaseType.In);
        // Freeing waits for the tween, so the node stays until it is fully transparent.
        tween.Finished += QueueFree;
    }
}

/*
 * A channelled flame spell for a player caster. Each physics tick counts down a timer, and each
 * time it expires the spell charges mana at a cost that doubles every period. When the caster
 * can't pay, the spell is marked released. The next animation loop then switches to the end
 * animation and stops physics processing, and the spell frees itself when that animation finishes.
 */
using Godot;

public partial class FlameSpell1 : Spell
{
    [Export]
    AnimatedSprite2D _animatedSprite;

    private static readonly StringName _startAnimationName = "Start";
    private static readonly StringName _loopAnimationName = "Loop";
    private static readonly StringName _endAnimationName = "End";

    int _manaCost;

    double _duration = FlameSpell1Attributes.ManaDeductionFrequency; // in seconds
    StringName _currentAnimation = _startAnimationName;
    bool _released = false;

    Vector2 _direction;

    public override void _PhysicsProcess(double delta)
    {
        // Non-player casters are skipped entirely, so no mana is charged and the timer never
        // advances.
        if (Caster is not Player player)
            return;

        _duration -= delta;

        // Once released, charging stops even though the timer keeps counting down.
        if (_duration < 0 && !_released)
        {
            if (player.StatHandler.Mana >= _manaCost)
            {
                player.StatHandler.Mana -= _manaCost;
                // Starting at a cost of 5, successive charges are 5, 10, 20 and so on, until Mana
                // falls short.
                _manaCost *= 2;
                _duration = FlameSpell1Attributes.ManaDeductionFrequency; // reset duration
            }
            else
            {
                ReleaseSpell();
            }
        }
    }

    public void Initialize(ISpellCaster caster, FlameSpell1Attributes attributes, Vector2 direction, Vector2 globalPosition)
    {
        // Call the base method to set basic fields
        Initialize(caster, SpellIdentifier.FlameSpell1, attributes);

        // specific initialization
        _direction = direction;
        SetGlobalPosition(globalPosition + FlameSpell1Attributes.GetOffset(direction));

        // Only a Left direction flips the sprite; any other direction leaves it unflipped.
        _animatedSprite?.SetFlipH(direction == Vector2.Left);

        _manaCost = attributes.ManaCost;
    }

    protected override void ReleaseSpell()
    {
        _released = true;
    }

    void OnAnimationFinished()
    {
        if (_currentAnimation == _startAnimationName)
        {
            _animatedSprite?.Play(_loopAnimationName);
        }
        else
        {
            QueueFree();
        }
    }

    void PlayAnimation(StringName animationName)
    {
        _animatedSprite?.Play(animationName);
        _currentAnimation = animationName;
    }

    void OnAnimationLooped()
    {
        // The end animation begins only at a loop boundary, and disabling physics stops any
        // further mana charges.
        if (_released)
        {
            PlayAnimation(_endAnimationName);
            SetPhysicsProcess(false);
        }
    }
}

/*
 * Moves a water projectile horizontally each physics tick and sequences its animations: opening,
 * then Loop until released, then End, then removal. Enemy hits count down the target budget from
 * Initialize; reaching zero releases the spell.
 */
using Godot;

public partial class HydroSpell1 : Spell
{
    private static readonly StringName _loopAnimationName = new("Loop");
    private static readonly StringName _endAnimationName = new("End");

    [Export]
    private AnimatedSprite2D? _animatedSprite;
    private bool _looped;
    private Vector2 _direction;
    private bool _initialized;
    private bool _released;
    private int _remainingTargetCount;

    public override void _PhysicsProcess(double delta)
    {
        // Any direction other than exactly right moves left, so vertical input is ignored.
        Translate(HydroSpell1Attributes.ProjectileSpeed * (float)delta * (_direction == Vector2.Right ? Vector2.Right : Vector2.Left));
    }

    public void Initialize(ISpellCaster caster, HydroSpell1Attributes attributes, Vector2 spellDirection)
    {
        Initialize(caster, SpellIdentifier.HydroSpell1, attributes);
        _direction = spellDirection;
        _remainingTargetCount = attributes.TargetCount;
        _animatedSprite?.SetFlipH(spellDirection == Vector2.Left);
    }

    protected override void ReleaseSpell()
    {
        _released = true;
    }

    private void OnAnimationFinished()
    {
        // The first finish is the opening animation; a later one is End, since Loop repeats
        // instead of finishing.
        if (!_looped)
        {
            _animatedSprite?.Play(_loopAnimationName);
            _looped = true;
        }
        else
        {
            QueueFree();
        }
    }

    private void OnAnimationLooped()
    {
        if (_released)
        {
            _animatedSprite?.Play(_endAnimationName);
        }
    }

    private void OnArea2DBodyEntered(Enemy enemy)
    {
        // Extra hits after the budget is spent are ignored.
        if (_remainingTargetCount <= 0)
            return;

        if (--_remainingTargetCount == 0)
        {
            ReleaseSpell();
        }
    }
}

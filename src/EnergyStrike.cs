/*
 * Delayed horizontal strike spell. Initialize offsets it from the given position along the cast
 * direction and aims a shape cast over a fixed range. Physics frames count down the delay, then
 * one hit check either reveals and animates the strike or frees it.
 */
using Godot;

public partial class EnergyStrike : Spell
{
    private static readonly StringName _spellAnimationName = new("Spell");

    private float _delay;
    private double _delayTimer;

    private Vector2 _direction;

    [Export] private AnimatedSprite2D? _animatedSprite;
    [Export] private AudioStreamPlayer2D? _energyStrikeSoundEffect;
    [Export] private ShapeCast2D? _shapeCast;
    [Export] private AnimationPlayer? _spellAnimation;

    public override void _Ready()
    {
        ZIndex = (int)EntityZIndex.ForegroundSpells;

        // Stays invisible until the delayed hit check finds something.
        Hide();

        _energyStrikeSoundEffect?.Bus = General.SoundEffectsBusName;
    }

    public void Initialize(ISpellCaster caster, EnergyStrikeAttributes attributes,
        Vector2 spellDirection, Vector2 globalPosition)
    {
        var spriteFrames = SpellDisplayHandler.GetSpriteFrames(SpellIdentifier.EnergyStrike, caster.CharacterClass);

        if (spriteFrames is null)
        {
            QueueFree();

            return;
        }

        _animatedSprite?.SetSpriteFrames(spriteFrames);

        Initialize(caster, SpellIdentifier.EnergyStrike, attributes);

        _direction = spellDirection;
        GlobalPosition = globalPosition + spellDirection * EnergyStrikeAttributes.Offset;

        // Only an exact Vector2.Right aims right; any other direction, such as up or a diagonal,
        // aims left.
        _shapeCast?.TargetPosition = EnergyStrikeAttributes.Range *
                                     (_direction == Vector2.Right ? Vector2.Right : Vector2.Left);

        _delay = attributes.Delay;
    }

    public override void _PhysicsProcess(double delta)
    {
        // Frame deltas accumulate; a delay of 0.5 at 60 fps waits about 30 frames.
        if (_delayTimer < _delay)
        {
            _delayTimer += delta;

            return;
        }

        if (_shapeCast?.IsColliding() == true)
        {
            var collider = _shapeCast.GetCollider(0);

            if (collider is Enemy enemy)
            {
                _animatedSprite?.GlobalPosition = enemy.EffectiveGlobalPosition;
            }

            _spellAnimation?.Play(_spellAnimationName);

            // Stopping physics processing makes the check run once, so later frames neither replay
            // nor free.
            SetPhysicsProcess(false);

            Show();
        }
        else
        {
            QueueFree();
        }
    }
}

using Godot;

public partial class EnergyBall : Spell
{
    private static readonly StringName _spellAnimationName = new("Spell");
    private static readonly StringName _hitAnimationName = new("Hit");

    private const float _energyBallSpeed = 370f;
    private const float _spawnOffset = 10f;

    [Export] private AudioStreamPlayer2D _energyBallSoundEffect;
    [Export] private AnimatedSprite2D _animatedSprite;

    private float _delay;
    private double _delayTimer;
    private Vector2 _direction;
    private int _remainingTargetCount;
    private bool _released;

    private bool _initialized;
    private bool _soundEffectFinished;
    

    public override void _Ready() 
    {
        // Hide to avoid visual artifacts before initialization
        Hide();

        // Assign to sound effects bus
        _energyBallSoundEffect?.SetBus(General.SoundEffectsBusName);
    }

    public override void _PhysicsProcess(double delta)
    {
        // Once released, the ball stops in place while the hit animation plays.
        if (_released) return;
        if (_delayTimer < _delay)
        {
            _delayTimer += delta;
            return;
        }
        
        // This runs once, on the first physics frame after the delay has elapsed. A zero delay
        // starts it on the first frame.
        if (!_initialized)
        {
            _animatedSprite?.Play(_spellAnimationName);
            _energyBallSoundEffect?.Play();
            Show();
            _initialized = true;
        }
        
        // Any direction other than exactly Right flies left. At 370 px/s and a 1/60 s physics step
        // it moves about 6.17 px per frame.
        Translate(_energyBallSpeed * (float)delta * (_direction == Vector2.Right ? Vector2.Right : Vector2.Left));
    }

    public void Initialize(
        ISpellCaster caster, 
        EnergyBallAttributes attributes,
        Vector2 spellDirection,
        Vector2 globalPosition)
    {
        // Set sprite frames
        SpriteFrames spriteFrames = SpellDisplayHandler.GetSpriteFrames(SpellIdentifier.EnergyBall, caster.CharacterClass);
        if (spriteFrames is null)
        {
            // Something went wrong
            QueueFree();
            // Returns before the Spell base is initialized, so the node stays hidden until it is
            // freed.
            return;
        }
        
        // Set global position with offset
        SetGlobalPosition(globalPosition + (spellDirection * _spawnOffset));

        // Initialize from Spell class
        Initialize(caster, SpellIdentifier.EnergyBall, attributes);
        
        // Assign energy ball attributes
        _direction = spellDirection;
        // With a TargetCount of zero or less, every body is ignored and the ball is only freed on
        // screen exit.
        _remainingTargetCount = attributes.TargetCount;

        _animatedSprite?.SetSpriteFrames(spriteFrames);
        _animatedSprite?.SetFlipH(spellDirection == Vector2.Left);
        _animatedSprite?.SetOffset(new Vector2(spellDirection == Vector2.Left ? 5.5f : -5.5f, 0));

        // Energy ball specific attributes
        _delay = attributes.Delay;
    }

    protected override void ReleaseSpell()
    {
        if (_released) return;
        _released = true;
        _animatedSprite?.Play(_hitAnimationName);
    }

    private void OnAnimationFinished()
    {
        // Release if sound effect is finished, otherwise wait for sound effect to finish
        if (_soundEffectFinished) QueueFree(); 
        else _animatedSprite?.Hide();
    }

    private void OnEnergyBallSoundEffectFinished()
    {
        // Release if spell was released, otherwise wait for release
        if (_released) QueueFree(); 
        else _soundEffectFinished = true;
    }

    private void OnVisibleOnScreenNotifier2DScreenExited() => QueueFree();

    /// <summary>
    /// A non-enemy body releases the ball at once. Each enemy uses up one target, so with
    /// TargetCount 2 the second enemy releases it. Zeroing the count stops later bodies from
    /// counting.
    /// </summary>
    private void OnEnergyBallAreaBodyEntered(Node2D body)
    {
        // Return if spell is not available for damage calculation
        if (_remainingTargetCount <= 0) return;

        // Check if body is enemy
        if (body is not Enemy || --_remainingTargetCount <= 0)
        {
            // Release when target count is reached or body isn't an enemy
            _remainingTargetCount = 0;
            ReleaseSpell();
        }
    }
}

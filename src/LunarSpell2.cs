/*
 * A projectile spell that stays hidden for a configured delay, then shows itself, starts its
 * animation and moves horizontally each physics frame. When the start animation finishes, the loop
 * animation plays. Any later animation finish frees the node.
 */
using Godot;

public partial class LunarSpell2 : Spell
{
	private static readonly StringName _startAnimationName = "Start";
	private static readonly StringName _loopAnimationName = "Loop";
	private static readonly StringName _endAnimationName = "End";

	[Export]
	private AnimatedSprite2D _animatedSprite;

	private float _delay;
	private double _delayTimer;
	private Vector2 _direction;
	private bool _initialized;
	private int _remainingTargetCount;
	private bool _released;
	private StringName _currentAnimation = _startAnimationName;

	public override void _Ready()
	{
		Hide();
	}

	public override void _PhysicsProcess(double delta)
	{
		if (_released)
		{
			return;
		}

		// The delay counts up in physics time. With a zero delay, the first frame goes straight on
		// to initialization.
		if (_delayTimer < _delay)
		{
			_delayTimer += delta;
			return;
		}

		if (!_initialized)
		{
			_animatedSprite?.Play(_startAnimationName);
			Show();

			_initialized = true;
		}

		// Any direction other than exactly right moves left, so a diagonal direction is flattened
		// to horizontal.
		Translate(LunarSpell2Attributes.ProjectileSpeed * (float)delta * (_direction == Vector2.Right ? Vector2.Right : Vector2.Left));
	}

	public void Initialize(ISpellCaster caster, LunarSpell2Attributes attributes, Vector2 spellDirection)
	{
		base.Initialize(caster, SpellIdentifier.LunarSpell2, attributes);

		_direction = spellDirection;

		_animatedSprite?.SetFlipH(spellDirection == Vector2.Left);

		_delay = attributes.Delay;
	}

	private void OnAnimationFinished()
	{
		if (_currentAnimation == _startAnimationName)
		{
			_currentAnimation = _loopAnimationName;
			_animatedSprite?.Play(_loopAnimationName);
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
}

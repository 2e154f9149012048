/*
 * A spell animation placed beside its caster that plays a start clip, loops until released, then
 * plays an end clip and frees itself. The state records whether the start clip is still running,
 * so a release that arrives during it waits for the finished callback.
 */
using Godot;

public partial class SolarSpell1 : Spell
{
	private static readonly StringName _startAnimationName = "Start";
	private static readonly StringName _loopAnimationName = "Loop";
	private static readonly StringName _endAnimationName = "End";

	[Export]
	private AnimatedSprite2D _animatedSprite;

	private bool _released;
	private StringName _currentAnimation = _startAnimationName;
	private State _state = State.PlayingStart;

	public void Initialize(ISpellCaster caster, SolarSpell1Attributes attributes, Vector2 spellDirection)
	{
		base.Initialize(caster, SpellIdentifier.SolarSpell1, attributes);

		_animatedSprite?.SetFlipH(spellDirection == Vector2.Left);

		// Offsets the sprite 20 units toward the cast side and 10 units up.
		_animatedSprite?.SetPosition(new(spellDirection == Vector2.Left ? -20 : 20, -10));
	}

	protected override void ReleaseSpell()
	{
		_released = true;

		if (_state == State.PendingRelease)
		{
			_animatedSprite?.Play(_endAnimationName);

			_state = State.PlayingSpell;
		}
	}

	private void OnAnimatedSprite2DAnimationFinished()
	{
		if (_state == State.PlayingSpell)
		{
			QueueFree();

			return;
		}

		// When a non-end clip finishes, an earlier release goes straight to End; otherwise Loop
		// plays.
		_animatedSprite?.Play(_released ? _endAnimationName : _loopAnimationName);

		_state = _released ? State.PlayingSpell : State.PendingRelease;
	}

	private void OnAnimatedSprite2DAnimationLooped()
	{
		if (_released)
		{
			_animatedSprite?.Play(_endAnimationName);
		}
	}

	private enum State
	{
		PlayingStart,
		PendingRelease,
		PlayingSpell
	}
}

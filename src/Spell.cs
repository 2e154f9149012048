/*
 * Base class for spell nodes. Initialize subscribes to the caster's release event and, for
 * durational attributes, starts a scene-tree timer. Either trigger calls ReleaseSpell, which frees
 * the node unless a subclass overrides it. _ExitTree removes those subscriptions so that a freed
 * spell gets no further callbacks.
 */
using Godot;

public partial class Spell : Node2D
{
	private SpellIdentifier? _identifier;
	protected ISpellCaster Caster;
	private SceneTreeTimer _durationTimer;

	public override void _ExitTree()
	{
		if (_durationTimer is not null)
		{
			_durationTimer.Timeout -= ReleaseSpell;
		}

		if (Caster is Player player && player.SpellHandler is not null)
		{
			player.SpellHandler.SpellReleased -= OnSpellReleased;
		}
		else if (Caster is OtherPlayer otherPlayer && GodotObject.IsInstanceValid(otherPlayer))
		{
			otherPlayer.SpellReleased -= OnSpellReleased;
			otherPlayer.TreeExiting -= ReleaseSpell;
		}
	}

	protected void Initialize(ISpellCaster caster, SpellIdentifier spellIdentifier, ISpellAttributes attributes)
	{
		Caster = caster;

		if (Caster is Player player && player.SpellHandler is not null)
		{
			player.SpellHandler.SpellReleased += OnSpellReleased;
		}
		else if (caster is OtherPlayer otherPlayer)
		{
			otherPlayer.SpellReleased += OnSpellReleased;
			// Releases the spell when the other player's node leaves the tree.
			otherPlayer.TreeExiting += ReleaseSpell;
		}

		_identifier = spellIdentifier;

		if (attributes is IDurationalSpell durationalSpellAttributes)
		{
			SetDuration(durationalSpellAttributes.Duration);
		}
	}

	private void SetDuration(float duration)
	{
		// Zero or negative durations start no timer, so only a release event ends the spell.
		if (duration <= 0)
		{
			return;
		}

		SceneTreeTimer durationTimer = GetTree().CreateTimer(duration);

		durationTimer.Timeout += ReleaseSpell;

		_durationTimer = durationTimer;
	}

	protected virtual void ReleaseSpell() => QueueFree();

	private void OnSpellReleased(SpellIdentifier spellIdentifier)
	{
		if (spellIdentifier == _identifier)
		{
			ReleaseSpell();
		}
	}
}

/*
 * Keeps a shield sprite beside its caster, moving it every physics frame and flipping it to the
 * caster's facing. For the local Player it listens to global damage and death events. Damage plays
 * the Hit animation and death releases the spell. For an OtherPlayer, release follows that
 * player's own death event. _ExitTree removes the same handlers using the same caster checks, so
 * the subscriptions end with the node.
 */
using Godot;

public partial class EnergyShield : Spell
{
	[Export]
	private AudioStreamPlayer2D _energyShieldSoundEffect;

	[Export]
	private AnimatedSprite2D _energyShieldSprite;

	private static readonly StringName _hitAnimationName = new StringName("Hit");
	private static readonly StringName _idleAnimationName = new StringName("Idle");

	public void Initialize(ISpellCaster caster, EnergyShieldAttributes attributes)
	{
		var spriteFrames = SpellDisplayHandler.GetSpriteFrames(SpellIdentifier.EnergyShield, caster.CharacterClass);
		// Missing frames stop setup before any event subscription, so _ExitTree's removals have
		// nothing to undo.
		if (spriteFrames == null)
		{
			QueueFree();
			return;
		}
		_energyShieldSprite?.SetSpriteFrames(spriteFrames);

		Initialize(caster, SpellIdentifier.EnergyShield, attributes);

		_energyShieldSoundEffect?.SetBus(General.SoundEffectsBusName);

		if (Caster is Player)
		{
			Events.PlayerDamaged += OnPlayerDamaged;
			Events.PlayerDied += OnPlayerDied;
		}
		else if (Caster is OtherPlayer otherPlayer && IsInstanceValid(otherPlayer))
		{
			otherPlayer.PlayerDied += ReleaseSpell;
		}

		UpdatePosition();
	}

	public override void _ExitTree()
	{
		base._ExitTree();

		if (Caster is Player)
		{
			Events.PlayerDamaged -= OnPlayerDamaged;
			Events.PlayerDied -= OnPlayerDied;
		}
		else if (Caster is OtherPlayer otherPlayer && IsInstanceValid(otherPlayer))
		{
			otherPlayer.PlayerDied -= ReleaseSpell;
		}
	}

	public override void _PhysicsProcess(double delta) => UpdatePosition();

	private void OnPlayerDamaged(int damage, Vector2 playerGlobalPosition)
		=> _energyShieldSprite?.Play(_hitAnimationName);

	private void OnPlayerDied() => ReleaseSpell();

	/// <summary>
	/// After any animation ends, including Hit, the sprite goes back to Idle.
	/// </summary>
	private void OnEnergyShieldSpriteAnimationFinished()
		=> _energyShieldSprite?.Play(_idleAnimationName);

	private void UpdatePosition()
	{
		// The Player branch also needs a SpellHandler, so otherwise the shield stays where it is.
		// When facing Left the offset is (47, 10) and the sprite is flipped. Otherwise it is (-47,
		// 10).
		if (Caster is Player player && player.SpellHandler != null)
		{
			var flipH = player.Orientation == PlayerOrientation.Left;
			GlobalPosition = player.SpellCastGlobalPosition + new Vector2(flipH ? 47 : -47, 10);
			_energyShieldSprite?.SetFlipH(flipH);
		}
		else if (Caster is OtherPlayer otherPlayer)
		{
			var flipH = otherPlayer.Orientation == PlayerOrientation.Left;
			GlobalPosition = otherPlayer.SpellCastGlobalPosition + new Vector2(flipH ? 47 : -47, 10);
			_energyShieldSprite?.SetFlipH(flipH);
		}
	}
}

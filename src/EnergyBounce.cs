/*
 * Plays a one-shot bounce effect in a cast direction. Initialize loads sprite frames for the
 * caster's class and runs the base spell setup. It then rotates, flips and offsets the sprite by
 * direction and pushes a local Player with a force based on that direction. If no frames are
 * found, the node frees itself before any of this.
 */
using Godot;

public partial class EnergyBounce : Spell
{
	[Export]
	private AudioStreamPlayer2D _energyBounceSoundEffect;

	[Export]
	private AnimatedSprite2D _energyBounceSprite;

	public override void _Ready()
	{
		_energyBounceSoundEffect?.SetBus(General.SoundEffectsBusName);
	}

	public void Initialize(ISpellCaster caster, EnergyBounceAttributes attributes, Vector2 spellDirection)
	{
		var spriteFrames = SpellDisplayHandler.GetSpriteFrames(SpellIdentifier.EnergyBounce, caster.CharacterClass);
		// Without frames nothing can be drawn, so setup stops and the node is queued for deletion.
		if (spriteFrames == null)
		{
			QueueFree();
			return;
		}
		_energyBounceSprite?.SetSpriteFrames(spriteFrames);

		Initialize(caster, SpellIdentifier.EnergyBounce, attributes);

		// Up and Down rotate the sprite 90 degrees. Left and Up also flip it horizontally.
		_energyBounceSprite?.SetRotationDegrees(SpellData.IsVerticalSpellDirection(spellDirection) ? 90 : 0);
		_energyBounceSprite?.SetFlipH(spellDirection == Vector2.Left || spellDirection == Vector2.Up);
		_energyBounceSprite?.SetPosition(GetSpritePosition(spellDirection, caster.Orientation));

		if (Caster is Player player)
			player.ApplyForce(GetForce(attributes.ForceMultiplier, spellDirection));

		_energyBounceSprite?.Play();
	}

	private static Vector2 GetSpritePosition(Vector2 spellDirection, PlayerOrientation? playerOrientation)
	{
		// For vertical casts, x follows the caster's facing, for example Up while facing Left
		// gives (22, 25). Diagonal or zero directions give Vector2.Zero.
		if (spellDirection == Vector2.Left)
			return new Vector2(25, 0);
		if (spellDirection == Vector2.Right)
			return new Vector2(-25, 0);
		if (spellDirection == Vector2.Up)
			return new Vector2(playerOrientation == PlayerOrientation.Left ? 22 : -22, 25);
		if (spellDirection == Vector2.Down)
			return new Vector2(playerOrientation == PlayerOrientation.Left ? 22 : -22, -25);
		return Vector2.Zero;
	}

	private static Vector2 GetForce(float forceMultiplier, Vector2 spellDirection)
	{
		// Vertical casts add 98 to the multiplier's size, so a multiplier of 300 gives (0, -398)
		// Up and (0, 398) Down.
		if (spellDirection == Vector2.Left)
			return new Vector2(-forceMultiplier, -98);
		if (spellDirection == Vector2.Right)
			return new Vector2(forceMultiplier, -98);
		if (spellDirection == Vector2.Up)
			return new Vector2(0, -forceMultiplier - 98);
		if (spellDirection == Vector2.Down)
			return new Vector2(0, forceMultiplier + 98);
		return Vector2.Zero;
	}
}

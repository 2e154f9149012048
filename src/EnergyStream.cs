/*
 * Emits a continuous particle stream from the caster's cast point. While a local Player holds it,
 * mana is charged every two seconds and the cost doubles after each charge. When mana runs short
 * or the spell is released, emission stops and the node stops following the caster. It then frees
 * itself after one particle lifetime, so particles already in flight can finish.
 */
using Godot;

public partial class EnergyStream : Spell
{
	[Export]
	private GpuParticles2D _energyStreamParticles;

	[Export]
	private AudioStreamPlayer2D _energyStreamSoundEffect;

	private double _duration = 2;
	private int _manaCost;
	private double _particlesLifetime;
	private bool _released;

	public override void _Ready()
	{
		_energyStreamSoundEffect?.SetBus(General.SoundEffectsBusName);
		_energyStreamSoundEffect?.Play();
	}

	public override void _PhysicsProcess(double delta)
	{
		if (Caster is Player player)
		{
			_duration -= delta;
			// The first charge comes only after the first two seconds. With a starting cost of 10,
			// charges go 10, 20, 40. The _released check stops charging after release.
			if (_duration < 0 && !_released)
			{
				if (player.StatHandler.Mana >= _manaCost)
				{
					player.StatHandler.Mana -= _manaCost;
					_manaCost *= 2;
					_duration = 2;
				}
				else
				{
					ReleaseSpell();
				}
			}
		}

		if (!_released)
		{
			if (Caster != null)
				SetGlobalPosition(Caster.SpellCastGlobalPosition);
		}
		else
		{
			// The countdown starts from the particle Lifetime read in Initialize.
			if (_particlesLifetime < 0)
				QueueFree();
			else
				_particlesLifetime -= delta;
		}
	}

	public void Initialize(ISpellCaster caster, EnergyStreamAttributes attributes, Vector2 spellDirection)
	{
		var texture = SpellDisplayHandler.GetTexture(SpellIdentifier.EnergyStream, caster.CharacterClass);
		if (texture == null)
		{
			QueueFree();
			return;
		}
		_energyStreamParticles?.SetTexture(texture);

		Initialize(caster, SpellIdentifier.EnergyStream, attributes);

		if (Caster != null)
			SetGlobalPosition(Caster.SpellCastGlobalPosition);

		_manaCost = attributes.ManaCost;

		// Lifetime and direction both need the particle node, so without it the node is freed.
		if (_energyStreamParticles == null)
		{
			QueueFree();
			return;
		}

		_particlesLifetime = _energyStreamParticles.Lifetime;

		if (_energyStreamParticles.ProcessMaterial is ParticleProcessMaterial processMaterial)
			processMaterial.Direction = new Vector3(spellDirection == Vector2.Right ? 1 : -1, 0, 0);

		_energyStreamParticles.Emitting = true;
	}

	protected override void ReleaseSpell()
	{
		_energyStreamParticles?.SetEmitting(false);
		_released = true;
	}
}

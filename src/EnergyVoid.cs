/*
 * Void spell that loads class-specific sprite frames for its caster and passes the remaining setup
 * to the base Spell. The ReleaseSpell override plays the End animation.
 */
using Godot;

public partial class EnergyVoid : Spell
{
    private static readonly StringName _endAnimationName = new("End");

    [Export] private AudioStreamPlayer2D? _energyVoidSpellSoundEffect;

    [Export] private AudioStreamPlayer2D? _energyVoidStartSoundEffect;

    [Export] private AnimatedSprite2D? _animatedSprite;
    [Export] private AnimationPlayer? _spellAnimation;

    public override void _Ready()
    {
        // Both sound players go to the shared sound-effects bus.
        _energyVoidSpellSoundEffect?.Bus = General.SoundEffectsBusName;
        _energyVoidStartSoundEffect?.Bus = General.SoundEffectsBusName;
    }

    public void Initialize(ISpellCaster caster, EnergyVoidAttributes attributes)
    {
        var spriteFrames = SpellDisplayHandler.GetSpriteFrames(SpellIdentifier.EnergyVoid, caster.CharacterClass);

        // Without frames for the caster's class, the node is freed before base initialization
        // runs.
        if (spriteFrames is null)
        {
            QueueFree();

            return;
        }

        _animatedSprite?.SetSpriteFrames(spriteFrames);

        Initialize(caster, SpellIdentifier.EnergyVoid, attributes);
    }

    protected override void ReleaseSpell()
    {
        _spellAnimation?.Play(_endAnimationName);
    }
}

/*
 * Lunar spell that forwards setup to the base Spell with its own identifier.
 */
using Godot;

public partial class LunarSpell1 : Spell
{
    [Export] private Area2D? _area;

    private bool _completed;

    public void Initialize(ISpellCaster caster, LunarSpell1Attributes attributes) =>
        Initialize(caster, SpellIdentifier.LunarSpell1, attributes);
}

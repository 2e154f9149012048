/*
 * Sets up the second flame spell through the base initializer with its own identifier.
 */
using Godot;

public partial class FlameSpell2 : Spell
{
    public void Initialize(ISpellCaster caster, FlameSpell2Attributes attributes, Vector2 spellDirection)
    {
        Initialize(caster, SpellIdentifier.FlameSpell2, attributes);
    }
}

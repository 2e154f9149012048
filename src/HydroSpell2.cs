/*
 * Initializes a spell with the HydroSpell2 identifier and given attributes.
 */
using Godot;

public partial class HydroSpell2 : Spell
{
    public void Initialize(ISpellCaster caster, HydroSpell2Attributes attributes)
    {
        Initialize(caster, SpellIdentifier.HydroSpell2, attributes);
    }
}

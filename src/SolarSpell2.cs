/*
 * Only forwards the caster and attributes to the base setup, along with this spell's identifier.
 */
using Godot;

public partial class SolarSpell2 : Spell
{
	public void Initialize(ISpellCaster caster, SolarSpell2Attributes attributes) => Initialize(caster, SpellIdentifier.SolarSpell2, attributes);
}

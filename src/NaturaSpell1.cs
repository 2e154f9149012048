public partial class NaturaSpell1 : Spell
{
    /// <summary>
    /// Forwards to the base Initialize with the identifier fixed to NaturaSpell1.
    /// </summary>
    public void Initialize(ISpellCaster caster, NaturaSpell1Attributes attributes)
        => Initialize(caster, SpellIdentifier.NaturaSpell1, attributes);
}

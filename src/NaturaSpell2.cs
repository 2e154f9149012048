public partial class NaturaSpell2 : Spell
{
    /// <summary>
    /// Forwards to the base Initialize with the identifier fixed to NaturaSpell2.
    /// </summary>
    public void Initialize(ISpellCaster caster, NaturaSpell2Attributes attributes)
        => Initialize(caster, SpellIdentifier.NaturaSpell2, attributes);
}

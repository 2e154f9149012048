public partial class FerroSpell2 : Spell
{
    /// <summary>
    /// Forwards to the base Initialize with the identifier fixed to FerroSpell2.
    /// </summary>
    public void Initialize(ISpellCaster caster, FerroSpell2Attributes attributes)
        => Initialize(caster, SpellIdentifier.FerroSpell2, attributes);
}

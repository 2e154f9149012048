/*
 * Quest objective tied to a spell, where the first constructor uses the spell level as MaxProgress
 * and MemoryPack's constructor restores saved progress.
 */
using MemoryPack;

[MemoryPackable]
public partial class SpellObjective : QuestObjective
{

    public readonly SpellIdentifier SpellIdentifier;

    public SpellObjective(int spellLevel, SpellIdentifier spellIdentifier) : base(spellLevel, 0)
    {
        SpellIdentifier = spellIdentifier;
    }

#pragma warning disable CS8618
    [MemoryPackConstructor]
    public SpellObjective(int maxProgress, int progress, SpellIdentifier spellIdentifier) : base(maxProgress, 0) {
        // Assigned as stored, without the cap.
        Progress = progress;
        SpellIdentifier = spellIdentifier;
    }
#pragma warning restore CS8618

}

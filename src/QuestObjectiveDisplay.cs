/*
 * Renders one quest objective as a bulleted line of text plus an optional checkmark. The wording
 * is chosen first by the quest's state and then by the objective's concrete type.
 * DisplayQuestObjective is the entry point: it goes through FormatQuestObjective to one of three
 * per-state formatters, and each of those pattern-matches kill, collect and spell objectives. Both
 * exported child nodes may be unassigned, so every update to them is null-conditional.
 */
using Godot;

public partial class QuestObjectiveDisplay : FlowContainer
{
    [Export]
    private TextureRect _completeSymbol;
    [Export]
    private Label _objectiveDescription;

    /// <summary>
    /// The label text comes from the state and type match and is empty when neither matches. The
    /// checkmark needs both the caller's flag and a completed objective.
    /// </summary>
    public void DisplayQuestObjective(QuestObjective objective, QuestState questState, bool includeCompletionCheckmark)
    {
        _objectiveDescription?.SetText(FormatQuestObjective(objective, questState));
        // Unlike the child nodes, the objective itself is dereferenced without a check, so callers
        // must pass a non-null objective.
        _completeSymbol?.SetVisible(includeCompletionCheckmark && objective.Completed);
    }

    private static string FormatQuestObjective(QuestObjective objective, QuestState questState)
    {
        // A state outside the three handled values yields an empty string, which blanks the label
        // instead of leaving stale text.
        switch (questState)
        {
            case QuestState.Available: return FormatAvailableObjective(objective);
            case QuestState.Active: return FormatActiveObjective(objective);
            case QuestState.Completed: return FormatCompletedObjective(objective);
            default: return string.Empty;
        }
    }

    private static string FormatAvailableObjective(QuestObjective objective)
    {
        // Spell objectives split on MaxProgress. Zero means a plain unlock, and a positive value
        // is a target level, so MaxProgress 3 gives "• Unlock <name> level 3". A negative
        // MaxProgress matches neither case and falls through to the empty string.
        switch (objective)
        {
            case KillEnemyObjective { EnemyIdentifier: var enemyIdentifier } killObjective:
                return $"• Kill {killObjective.MaxProgress} {EnemyDisplayHandler.GetEnemyName(enemyIdentifier)}";

            case CollectItemObjective { ItemIdentifier: var itemIdentifier } collectObjective:
                return $"• Collect {collectObjective.MaxProgress} {ItemDisplayHandler.GetItemLabel(itemIdentifier, CosmeticColor.None)}";

            case SpellObjective { MaxProgress: 0, SpellIdentifier: var spellIdentifier }:
                return $"• Unlock {SpellDisplayHandler.GetDisplayName(spellIdentifier)}";

            case SpellObjective { MaxProgress: > 0, SpellIdentifier: var spellIdentifier } increaseSpellObjective:
                return $"• Unlock {SpellDisplayHandler.GetDisplayName(spellIdentifier)} level {increaseSpellObjective.MaxProgress}";
        }

        return string.Empty;
    }

    /// <summary>
    /// Active objectives show live Progress against MaxProgress, so 2 of 5 kills reads "•
    /// &lt;name&gt;: 2 / 5". A plain spell unlock has no counter and keeps the same wording as in
    /// the available state.
    /// </summary>
    private static string FormatActiveObjective(QuestObjective objective)
    {
        switch (objective)
        {
            case KillEnemyObjective { EnemyIdentifier: var enemyIdentifier } killObjective:
                return $"• {EnemyDisplayHandler.GetEnemyName(enemyIdentifier)}: {killObjective.Progress} / {killObjective.MaxProgress}";

            case CollectItemObjective { ItemIdentifier: var itemIdentifier } collectObjective:
                return $"• {ItemDisplayHandler.GetItemLabel(itemIdentifier, CosmeticColor.None)}: {collectObjective.Progress} / {collectObjective.MaxProgress}";

            case SpellObjective { MaxProgress: 0, SpellIdentifier: var spellIdentifier }:
                return $"• Unlock {SpellDisplayHandler.GetDisplayName(spellIdentifier)}";

            case SpellObjective { MaxProgress: > 0, SpellIdentifier: var spellIdentifier } upgradeSpellObjective:
                return $"• {SpellDisplayHandler.GetDisplayName(spellIdentifier)} level: {upgradeSpellObjective.Progress} / {upgradeSpellObjective.MaxProgress}";
        }

        return string.Empty;
    }

    /// <summary>
    /// Completed objectives print MaxProgress on both sides whatever Progress holds, so a 5-kill
    /// objective always reads "5 / 5". This lets callers pass template objectives that carry no
    /// player progress.
    /// </summary>
    private static string FormatCompletedObjective(QuestObjective objective)
    {
        switch (objective)
        {
            case KillEnemyObjective { EnemyIdentifier: var enemyIdentifier } killObjective:
                return $"• {EnemyDisplayHandler.GetEnemyName(enemyIdentifier)}: {killObjective.MaxProgress} / {killObjective.MaxProgress}";

            case CollectItemObjective { ItemIdentifier: var itemIdentifier } collectObjective:
                return $"• {ItemDisplayHandler.GetItemLabel(itemIdentifier, CosmeticColor.None)}: {collectObjective.MaxProgress} / {collectObjective.MaxProgress}";

            case SpellObjective { MaxProgress: 0, SpellIdentifier: var spellIdentifier }:
                return $"• Unlock {SpellDisplayHandler.GetDisplayName(spellIdentifier)}";

            case SpellObjective { MaxProgress: > 0, SpellIdentifier: var spellIdentifier } upgradeSpellObjective:
                return $"• {SpellDisplayHandler.GetDisplayName(spellIdentifier)} level: {upgradeSpellObjective.MaxProgress} / {upgradeSpellObjective.MaxProgress}";
        }

        return string.Empty;
    }
}

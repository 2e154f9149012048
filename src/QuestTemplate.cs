/*
 * Base for quest definitions: subclasses supply identity, region and prerequisites, and may
 * override the objective, reward, dialog and visual-helper members. IsAvailable checks the quest
 * against the player's level and the caller's active and completed quest sets.
 */
using System.Collections.Generic;
using System.Linq;


public abstract class QuestTemplate {
    public abstract QuestIdentifier Identifier { get; }

    public abstract string DisplayName { get; }

    public abstract RegionIdentifier Region { get; }

    public virtual VisualHelper? InitiationVisualHelper => null;
    public virtual VisualHelper? CompletionVisualHelper => null;

    protected abstract QuestPrerequisites Prerequisites { get; }

    /// <summary>
    /// False when the quest is already active or completed, the level is below a set minimum, or
    /// any prerequisite quest is uncompleted; a null minimum or list adds no requirement.
    /// </summary>
    public bool IsAvailable(int playerLevel, Dictionary<QuestIdentifier, List<QuestObjective>> activeQuests,
        HashSet<QuestIdentifier> completedQuests) {
        if (activeQuests.ContainsKey(Identifier) || completedQuests.Contains(Identifier))
            return false;
            
        if (Prerequisites.MinimumLevel.HasValue && playerLevel < Prerequisites.MinimumLevel.Value)
            return false;
            
        if (Prerequisites.Quests != null && 
            Prerequisites.Quests.Any(questIdentifier => !completedQuests.Contains(questIdentifier)))
            return false;
        
        return true;
    }
    
    /// <summary>
    /// Unless overridden, these lists start empty, one per instance.
    /// </summary>
    public virtual List<QuestObjective> Objectives { get; } = new();
    
    public virtual List<QuestReward> CompletionRewards { get; } = new();
    
    public virtual List<NpcDialogMessage> InitiationMessages { get; } = new();
    
    public virtual List<NpcDialogMessage> CompletionMessages { get; } = new();
}

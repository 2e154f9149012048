/*
 * Tracks a quest goal of gathering a miscellaneous item: progress is recomputed from inventory
 * quantities, and the objective completes once that total reaches the required amount; spell
 * levels play no part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MessagePack;

[MessagePackObject]
public class CollectMiscellaneousItemObjective : QuestObjective
{
    [Key(2)]
    public ItemIdentifier ItemIdentifier;

    [Key(3)]
    public int RequiredQuantity;

    public CollectMiscellaneousItemObjective(bool completed, int progress, ItemIdentifier itemIdentifier, int requiredQuantity) : base(completed, progress)
    {
        ItemIdentifier = itemIdentifier;
        RequiredQuantity = requiredQuantity;
    }

    public override void SetInitialProgress(List<MiscellaneousItem> miscellaneousInventory, Dictionary<SpellIdentifier, int> spellLevels)
    {
        // Null entries contribute nothing, and every matching stack is added, so stacks of 3 and 4
        // give progress 7.
        Progress = miscellaneousInventory.FindAll(item => item?.Identifier == ItemIdentifier).Sum(item => item?.Quantity ?? 0);
        Completed = Progress >= RequiredQuantity;
    }
}

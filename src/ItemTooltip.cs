/*
 * Builds an item tooltip. SetData generates the item from its identifier and shows its name. For
 * consumables it adds description lines to the attributes container; for any other item it hides
 * that container. Each consumable type is sent to its own describer, which writes fixed text for
 * known identifiers, formats recovery or stat data from ItemData, or names the stat an enhancement
 * raises. Every description goes through AddLine, so each one becomes its own child Label.
 */
using Godot;
using System;
using System.Text;

public partial class ItemTooltip : VBoxContainer
{
    /// <summary>
    /// Receives one Label per description line. Both exports may be unassigned, and the
    /// null-conditional calls then skip the work.
    /// </summary>
    [Export] private VBoxContainer _itemAttributes;
    [Export] private Label _itemName;

    public void SetData(ItemIdentifier itemIdentifier)
    {
        // If no item can be generated for the identifier, the method returns before showing the
        // name or hiding anything.
        var item = ItemData.GenerateItem(itemIdentifier);

        if (item is null) return;

        _itemName?.SetText(ItemDisplayHandler.GetItemLabel(item.Identifier));

        // Only consumables get attribute lines. Any other item hides the attributes container
        // instead.
        if (item is ConsumableItem consumableItem) DisplayConsumableData(item.Identifier, consumableItem.ConsumableType);
        else _itemAttributes?.Hide();
    }

    private void DisplayConsumableData(ItemIdentifier itemIdentifier, ConsumableType consumableType)
    {
        // Consumable types not listed here add no lines.
        switch (consumableType)
        {
            case ConsumableType.Unique:
                DisplayUniqueData(itemIdentifier);
                break;
            case ConsumableType.Potion:
                DisplayPotionData(itemIdentifier);
                break;
            case ConsumableType.Enhancement:
                DisplayEnhancementData(itemIdentifier);
                break;
            case ConsumableType.AreaEffect:
                DisplayAreaEffectData(itemIdentifier);
                break;
        }
    }

    private void DisplayUniqueData(ItemIdentifier identifier)
    {
        // Only these two identifiers have text. Other unique consumables add nothing.
        switch (identifier)
        {
            case ItemIdentifier.ReturnScroll:
                AddLine("Returns you to the base of the current region.");
                break;
            case ItemIdentifier.ReversalPotion:
                AddLine("An unusual potion, consuming it is said to reverse the effects of time.");
                break;
        }
    }

    private void DisplayPotionData(ItemIdentifier identifier)
    {
        // If there is no effect, no line is added at all.
        var consumableEffect = ItemData.GetConsumableEffect(identifier);

        if (consumableEffect is null) return;

        // All parts of the effect are collected into one string, so they end up in a single Label.
        var textStringBuilder = new StringBuilder();

        switch (consumableEffect)
        {
            case RecoveryConsumableEffect recoveryConsumableEffect:
                // Matches only when life recovery is present and its total is above zero, so an
                // effect with no life recovery writes nothing here.
                if (recoveryConsumableEffect.LifeRecovery is {TotalAmount: > 0} lifeRecovery)
                {
                    // A frequency of 1 reads "every 1 second", and a frequency of 2 reads "every 2
                    // seconds".
                    var unitLabel = lifeRecovery.Frequency.Equals(1) ? "second" : "seconds";
                    
                    textStringBuilder.Append(
                        $"Restores life every {recoveryConsumableEffect.LifeRecovery.Value.Frequency} {unitLabel}: {GD.Join(recoveryConsumableEffect.LifeRecovery.Value.Recovery, ", ")}.");
                }

                if (recoveryConsumableEffect.ManaRecovery is {TotalAmount: > 0} manaRecovery)
                {
                    var unitLabel = manaRecovery.Frequency.Equals(1) ? "second" : "seconds";
                    
                    textStringBuilder.Append(
                        $"Restores mana every {recoveryConsumableEffect.ManaRecovery.Value.Frequency} {unitLabel}: {GD.Join(recoveryConsumableEffect.ManaRecovery.Value.Recovery, ", ")}");
                }

                break;
            case StatModifierConsumableEffect statModifierConsumableEffect:
            {
                // StatDisplayHandler appends each stat and value pair of the effect into the same
                // builder.
                foreach (var kvp in statModifierConsumableEffect.Effects)
                    StatDisplayHandler.SetModifierDescription(textStringBuilder, kvp.Key, kvp.Value);

                break;
            }
            case ExperienceConsumableEffect experienceConsumableEffect:
                // The experience effect is described as an experience boost percentage, and its
                // region is passed along.
                StatDisplayHandler.SetModifierDescription(textStringBuilder, StatModifier.ExperienceBoostPercent,
                    experienceConsumableEffect.Effect.Amount, experienceConsumableEffect.Effect.RegionIdentifier);

                break;
        }

        // The line is added even when no case appended any text, which leaves the label empty.
        AddLine(textStringBuilder.ToString());
    }

    private void DisplayEnhancementData(ItemIdentifier identifier)
    {
        // Enhancement items are described by the stat they raise, which EquipmentData looks up
        // from the identifier.
        var attribute = EquipmentData.GetEnhancementAttributeByItemIdentifier(identifier);

        AddLine($"Increases {GetEnhancementAttributeLabel(attribute)}.");
    }

    private void DisplayAreaEffectData(ItemIdentifier identifier)
    {
        switch (identifier)
        {
            case ItemIdentifier.PortableCampfire:
                AddLine("Recovers additional life and mana");
                break;
            case ItemIdentifier.StinkBomb:
                AddLine("Emits a cloud of stink gas");
                break;
            case ItemIdentifier.PoisonBomb:
                AddLine("Emits poisonous projectiles");
                break;
        }
    }

    private void AddLine(string text)
    {
        // Each call adds a new Label. Labels that are already there are not removed.
        _itemAttributes?.AddChild(new Label { Text = text });
    }

    /// <summary>
    /// Maps fixed-value stats to the lower-case word used in the "Increases ..." sentence. Any
    /// other stat gives an empty string.
    /// </summary>
    private static string GetEnhancementAttributeLabel(StatModifier attribute)
    {
        switch (attribute)
        {
            case StatModifier.MaxLifeFixed:
                return "life";
            case StatModifier.MaxManaFixed:
                return "mana";
            case StatModifier.WisdomFixed:
                return "wisdom";
            case StatModifier.DexterityFixed:
                return "dexterity";
            case StatModifier.WillpowerFixed:
                return "willpower";
            case StatModifier.MovementSpeedFixed:
                return "movement speed";
            case StatModifier.CriticalChanceFixed:
                return "critical chance";
            case StatModifier.DamageReductionIgnoreFixed:
                return "damage reduction ignore";
            default:
                return string.Empty;
        }
    }
}

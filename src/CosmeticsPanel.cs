/*
 * Keeps this panel's slot container in step with the player's equipped cosmetics by listening to
 * global cosmetic events from _Ready until _ExitTree. An equip or unequip event reconfigures one
 * slot, and a full cosmetics change reconfigures them all at once.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class CosmeticsPanel : Control
{
    /// <summary>
    /// Static, so it is shared by every panel: the first _Ready looks it up and later panels reuse
    /// it.
    /// </summary>
    static SoundEffectPlayer _soundEffectPlayer;

    [Export] CosmeticsSlotsContainer _cosmeticsSlotsContainer;

    public override void _Ready()
    {
        _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
        Events.PlayerCosmeticEquipped += OnPlayerCosmeticEquipped;
        Events.PlayerCosmeticUnequipped += OnPlayerCosmeticUnequipped;
        Events.PlayerCosmeticsChanged += OnPlayerCosmeticsChanged;
    }

    /// <summary>
    /// Without unsubscribing, the events would keep calling this panel after it leaves the tree.
    /// </summary>
    public override void _ExitTree()
    {
        Events.PlayerCosmeticEquipped -= OnPlayerCosmeticEquipped;
        Events.PlayerCosmeticUnequipped -= OnPlayerCosmeticUnequipped;
        Events.PlayerCosmeticsChanged -= OnPlayerCosmeticsChanged;
    }

    private void OnPlayerCosmeticEquipped(CosmeticSlotType slotType, CosmeticItem item, int inventorySlotIndex)
    {
        // Do nothing if the affected cosmetic doesn't match the associated slot for this panel.
        if (!CosmeticData.GetCosmeticSlotType(item.CosmeticType).Contains(slotType))
            return;

        _cosmeticsSlotsContainer?.ConfigureSlot(slotType, item);
    }

    private void OnPlayerCosmeticUnequipped(CosmeticSlotType slotType, int? inventorySlotIndex)
    {
        // Passing null clears the slot.
        _cosmeticsSlotsContainer?.ConfigureSlot(slotType, null);
    }

    private void OnPlayerCosmeticsChanged(System.Collections.Generic.Dictionary<CosmeticSlotType, CosmeticItem> cosmetics)
    {
        _cosmeticsSlotsContainer?.ConfigureSlots(cosmetics);
    }

    /// <summary>
    /// Only hides the panel, so its event subscriptions stay active while it is closed.
    /// </summary>
    void OnExitTabPressed()
    {
        Hide();
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.PanelClose);
    }
}

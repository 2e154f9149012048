/*
 * Shows a single NPC marker icon. Display maps an icon type to an animation on the exported sprite
 * and to a tooltip string, then makes the control visible. Both mappings are static switches over
 * IconType.
 */
using System;
using Godot;

public partial class NpcIcon : Control
{
    private static readonly StringName _generalMerchantAnimationName = new StringName("GeneralMerchant");
    private static readonly StringName _cosmeticsMerchantAnimationName = new StringName("CosmeticsMerchant");
    private static readonly StringName _furnitureMerchantAnimationName = new StringName("FurnitureMerchant");
    private static readonly StringName _generalQuestAnimationName = new StringName("GeneralQuest");
    private static readonly StringName _questAvailableAnimationName = new StringName("QuestAvailable");
    private static readonly StringName _questCompletableAnimationName = new StringName("QuestCompletable");

    [Export]
    private AnimatedSprite2D? _sprite;

    public override void _Ready()
    {
        // Places the icon on the Icons layer of EntityZIndex.
        ZIndex = (int)EntityZIndex.Icons;
    }

    public void Display(IconType iconType)
    {
        var animationName = GetAnimationName(iconType);
        // An unmapped value returns here, leaving the icon as it was, before GetTooltipText, which
        // would throw for that value.
        if (animationName == null) return;
        _sprite?.Play(GetAnimationName(iconType));
        SetTooltipText(GetTooltipText(iconType));
        Show();
    }

    /// <summary>
    /// StorageChest reuses the general merchant animation; only its tooltip differs.
    /// </summary>
    private static StringName? GetAnimationName(IconType iconType) => iconType switch
    {
        IconType.GeneralMerchant or IconType.StorageChest => _generalMerchantAnimationName,
        IconType.CosmeticsMerchant => _cosmeticsMerchantAnimationName,
        IconType.FurnitureMerchant => _furnitureMerchantAnimationName,
        IconType.GeneralQuest => _generalQuestAnimationName,
        IconType.QuestAvailable => _questAvailableAnimationName,
        IconType.QuestCompletable => _questCompletableAnimationName,
        _ => null
    };

    /// <summary>
    /// Covers all seven IconType values, so only a value outside the enum, such as an out-of-range
    /// cast, reaches the throwing default.
    /// </summary>
    private static string GetTooltipText(IconType iconType) => iconType switch
    {
        IconType.GeneralMerchant => "General Merchant",
        IconType.CosmeticsMerchant => "Cosmetics Merchant",
        IconType.FurnitureMerchant => "Furniture Merchant",
        IconType.GeneralQuest => "Quest Handler",
        IconType.QuestAvailable => "Quest(s) Available",
        IconType.QuestCompletable => "Quest(s) Completable",
        IconType.StorageChest => "Storage Chest",
        _ => throw new ArgumentOutOfRangeException(nameof(iconType), iconType, null)
    };

    /// <summary>
    /// A new value needs an entry in both switches; if the animation switch lacks it, Display
    /// silently ignores that value.
    /// </summary>
    public enum IconType
    {
        GeneralMerchant,
        CosmeticsMerchant,
        FurnitureMerchant,
        GeneralQuest,
        QuestAvailable,
        QuestCompletable,
        StorageChest
    }
}

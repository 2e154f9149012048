/*
 * Plays short interface and gameplay sound effects through one polyphonic stream, so several clips
 * can overlap on a single player node. Every clip is loaded into static fields shared by all
 * instances, using CacheMode.Reuse so the resource loader hands back copies it has already cached.
 * Some effects have a list of variants, and one is picked at random each time the effect plays.
 * The constructor routes output to the sound effects bus and attaches the polyphonic stream.
 * _Ready starts playback and subscribes to game events, and _ExitTree removes those subscriptions.
 * Callers ask for a sound by EffectName through PlayEffect, which looks up the clip in
 * GetSoundEffect and hands it to the stream's playback object.
 */
using Godot;
using System;
using System.Collections.Generic;

public partial class SoundEffectPlayer : AudioStreamPlayer
{
    #region Effect Sounds
    /// <summary>
    /// Single-clip effects are static readonly, so every SoundEffectPlayer instance shares one
    /// loaded copy of each clip instead of loading its own.
    /// </summary>
    private static readonly AudioStreamWav _bookCloseSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/book_close.wav", null, ResourceLoader.CacheMode.Reuse);
    /// <summary>
    /// Variant lists are indexed with Random.Shared.Next(Count) in GetSoundEffect. With these three
    /// entries Next(3) yields 0, 1 or 2, so each open picks one clip at random. A list must never
    /// be empty: Next(0) returns 0, and indexing an empty list throws.
    /// </summary>
    private static readonly List<AudioStreamWav> _bookOpenSounds = [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/book_open_1.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/book_open_2.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/book_open_3.wav", null, ResourceLoader.CacheMode.Reuse),
    ];
    private static readonly AudioStreamWav _bossDeathSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/boss_death.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly List<AudioStreamWav> _chatBoxSubmitSounds = [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/chat_box_submit_1.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/chat_box_submit_2.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/chat_box_submit_3.wav", null, ResourceLoader.CacheMode.Reuse),
    ];
    /// <summary>
    /// Five typing variants give Next(5) an index from 0 to 4, so consecutive keystrokes need not
    /// repeat the same clip.
    /// </summary>
    private static readonly List<AudioStreamWav> _chatBoxTypingSounds = [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/chat_box_typing_1.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/chat_box_typing_2.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/chat_box_typing_3.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/chat_box_typing_4.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/chat_box_typing_5.wav", null, ResourceLoader.CacheMode.Reuse),
    ];
    private static readonly AudioStreamWav _clickSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/click.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _craftingOpenSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/crafting_open.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _craftingRecipeAddedSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/crafting_recipe_added.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _craftingSuccessSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/crafting_success.wav", null, ResourceLoader.CacheMode.Reuse);
    /// <summary>
    /// Death and death stinger are separate clips, and OnPlayerDied starts both in the same call.
    /// </summary>
    private static readonly AudioStreamWav _deathSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/death.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _deathStingerSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/death_stinger.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _destroyItemSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/destroy_item.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly List<AudioStreamWav> _dialogClickSounds = [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/dialog_click_1.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/dialog_click_2.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/dialog_click_3.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/dialog_click_4.wav", null, ResourceLoader.CacheMode.Reuse),
    ];
    private static readonly AudioStreamWav _dialogCloseSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/dialog_close.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _dialogOpenSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/dialog_open.wav", null, ResourceLoader.CacheMode.Reuse);
    /// <summary>
    /// The equip and unequip clips are shared by the cosmetic and equipment handlers below, so both
    /// kinds of slot sound the same.
    /// </summary>
    private static readonly AudioStreamWav _equipSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/items/equip.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _equipmentEnhancementSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/items/equipment_enhancement.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _expressionWheelClickSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/expression_wheel_click.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly List<AudioStreamWav> _expressionWheelHoverSounds = [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/expression_wheel_hover_1.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/expression_wheel_hover_2.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/expression_wheel_hover_3.wav", null, ResourceLoader.CacheMode.Reuse),
    ];
    private static readonly AudioStreamWav _failureSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/failure.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _hoverSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/hover.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _invitationSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/invitation.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly List<AudioStreamWav> _itemPurchaseSounds = [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/item_purchase_1.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/item_purchase_2.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/item_purchase_3.wav", null, ResourceLoader.CacheMode.Reuse),
    ];
    private static readonly List<AudioStreamWav> _pageFlipSounds = [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/page_flip_1.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/page_flip_2.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/page_flip_3.wav", null, ResourceLoader.CacheMode.Reuse),
    ];
    private static readonly AudioStreamWav _panelCloseSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/panel_close.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _panelOpenSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/panel_open.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _questObjectivesCompletionSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/quest_objectives_completion.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _sliderDragEndSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/slider_drag_end.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly List<AudioStreamWav> _sliderDragSounds = [
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/slider_drag_1.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/slider_drag_2.wav", null, ResourceLoader.CacheMode.Reuse),
        ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/slider_drag_3.wav", null, ResourceLoader.CacheMode.Reuse),
    ];
    private static readonly AudioStreamWav _sliderDragStartSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/slider_drag_start.wav", null, ResourceLoader.CacheMode.Reuse);
    /// <summary>
    /// This clip is reached through EffectName.EnemySpiritSummon, not through a name matching the
    /// field.
    /// </summary>
    private static readonly AudioStreamWav _spiritSummonSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/player/spirit_summon.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _storageCloseSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/storage_close.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _storageOpenSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/storage_open.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _successSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/success.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _tabSlideSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/tab_slide.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _typeSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/user_interface/type.wav", null, ResourceLoader.CacheMode.Reuse);
    private static readonly AudioStreamWav _unequipSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/items/unequip.wav", null, ResourceLoader.CacheMode.Reuse);

    /// <summary>
    /// EffectName is the only public way to pick a sound. GetSoundEffect matches members by name,
    /// so reordering them does not change which clip plays. A new member without a matching switch
    /// arm falls to the default case and plays nothing.
    /// </summary>
    public enum EffectName
    {
        BookClose,
        BookOpen,
        BossDeath,
        ButtonClick,
        ButtonHover,
        ChatBoxSubmit,
        ChatBoxTyping,
        CraftingOpen,
        CraftingRecipeAdded,
        CraftingSuccess,
        Death,
        DeathStinger,
        DestroyItem,
        DialogClick,
        DialogClose,
        DialogOpen,
        EnemySpiritSummon,
        Equip,
        EquipmentEnhancement,
        ExpressionWheelClick,
        ExpressionWheelHover,
        Failure,
        Invitation,
        ItemPurchase,
        PageFlip,
        PanelClose,
        PanelOpen,
        QuestObjectivesCompletion,
        SliderDrag,
        SliderDragEnd,
        SliderDragStart,
        StorageClose,
        StorageOpen,
        Success,
        TabSlide,
        Type,
        Unequip
    }
    #endregion

    /// <summary>
    /// Each player owns its own polyphonic stream. Clips handed to its playback run as separate
    /// voices on it, so a new effect layers over one already sounding instead of cutting it off.
    /// </summary>
    private readonly AudioStreamPolyphonic _stream = new();

    public SoundEffectPlayer()
    {
        // Routing to this bus means any volume or effects set on that bus apply to every clip this
        // player starts.
        Bus = General.SoundEffectsBusName;
        // The stream is attached in the constructor, before the node enters the tree, so it is
        // already in place when _Ready calls Play.
        Stream = _stream;
    }

    public override void _Ready()
    {
        // PlayEffect depends on this call. GetStreamPlayback returns the polyphonic playback only
        // while the player is playing, and the stream stays running with no voices until clips are
        // pushed into it.
        Play();

        // Events exposes static events, so each subscription keeps a reference to this node until
        // it is removed in _ExitTree.
        Events.EnemyBossDied += OnEnemyBossDied;
        Events.QuestObjectivesCompleted += OnQuestObjectivesCompleted;

        Events.PlayerCosmeticEquipped += OnPlayerCosmeticEquipped;
        Events.PlayerCosmeticUnequipped += OnPlayerCosmeticUnequipped;
        Events.PlayerCraftingRecipeAdded += OnPlayerCraftingRecipeAdded;
        Events.PlayerDied += OnPlayerDied;
        Events.PlayerEnemySpiritSummoned += OnPlayerEnemySpiritSummoned;
        Events.PlayerEquipmentEquipped += OnPlayerEquipmentEquipped;
        Events.PlayerEquipmentUnequipped += OnPlayerEquipmentUnequipped;
        Events.PlayerMerchantPurchaseFailed += OnPlayerMerchantPurchaseFailed;
    }

    public override void _ExitTree()
    {
        // This list mirrors the subscriptions in _Ready one for one. Any handler added there needs
        // a matching removal here, or the event would keep calling into a node that has left the
        // tree.
        Events.EnemyBossDied -= OnEnemyBossDied;
        Events.QuestObjectivesCompleted -= OnQuestObjectivesCompleted;

        Events.PlayerCosmeticEquipped -= OnPlayerCosmeticEquipped;
        Events.PlayerCosmeticUnequipped -= OnPlayerCosmeticUnequipped;
        Events.PlayerCraftingRecipeAdded -= OnPlayerCraftingRecipeAdded;
        Events.PlayerDied -= OnPlayerDied;
        Events.PlayerEnemySpiritSummoned -= OnPlayerEnemySpiritSummoned;
        Events.PlayerEquipmentEquipped -= OnPlayerEquipmentEquipped;
        Events.PlayerEquipmentUnequipped -= OnPlayerEquipmentUnequipped;
        Events.PlayerMerchantPurchaseFailed -= OnPlayerMerchantPurchaseFailed;
    }

    /// <summary>
    /// Resolves the clip, then starts it as a new voice on the running stream. Repeated calls in
    /// quick succession stack up rather than restart a single sound.
    /// </summary>
    public void PlayEffect(EffectName effectName)
    {
        AudioStreamWav soundEffect = GetSoundEffect(effectName);

        // A null clip is the switch's default case, reached only by an EffectName value with no
        // arm. It is ignored silently rather than raising an error.
        if (soundEffect == null)
        {
            return;
        }

        // The cast holds because _stream is an AudioStreamPolyphonic, whose playback object is an
        // AudioStreamPlaybackPolyphonic. It also needs the player to be playing, which _Ready
        // ensures.
        AudioStreamPlaybackPolyphonic playback = (AudioStreamPlaybackPolyphonic)GetStreamPlayback();
        // PlayStream returns an id for the new voice, and that id is discarded here. A started
        // effect therefore cannot be stopped or adjusted on its own and simply plays to its end.
        playback.PlayStream(soundEffect);
    }

    /// <summary>
    /// Single-clip effects return their field directly. Variant effects draw a fresh random index
    /// on every call, so two BookOpen requests in a row may return the same or different clips out
    /// of the three.
    /// </summary>
    private static AudioStreamWav GetSoundEffect(EffectName effectName)
    {
        // Arms are matched by enum member, not by declaration order. The discard arm returns null
        // for any value not listed, such as an integer cast to EffectName that names no member.
        return effectName switch
        {
            EffectName.BookClose => _bookCloseSound,
            EffectName.BookOpen => _bookOpenSounds[Random.Shared.Next(_bookOpenSounds.Count)],
            EffectName.BossDeath => _bossDeathSound,
            EffectName.TabSlide => _tabSlideSound,
            EffectName.ButtonClick => _clickSound,
            EffectName.ButtonHover => _hoverSound,
            EffectName.Invitation => _invitationSound,
            EffectName.ChatBoxSubmit => _chatBoxSubmitSounds[Random.Shared.Next(_chatBoxSubmitSounds.Count)],
            EffectName.ChatBoxTyping => _chatBoxTypingSounds[Random.Shared.Next(_chatBoxTypingSounds.Count)],
            EffectName.CraftingOpen => _craftingOpenSound,
            EffectName.CraftingRecipeAdded => _craftingRecipeAddedSound,
            EffectName.CraftingSuccess => _craftingSuccessSound,
            EffectName.Death => _deathSound,
            EffectName.DeathStinger => _deathStingerSound,
            EffectName.DestroyItem => _destroyItemSound,
            EffectName.DialogClick => _dialogClickSounds[Random.Shared.Next(_dialogClickSounds.Count)],
            EffectName.DialogClose => _dialogCloseSound,
            EffectName.DialogOpen => _dialogOpenSound,
            EffectName.EnemySpiritSummon => _spiritSummonSound,
            EffectName.Equip => _equipSound,
            EffectName.EquipmentEnhancement => _equipmentEnhancementSound,
            EffectName.ExpressionWheelClick => _expressionWheelClickSound,
            EffectName.ExpressionWheelHover => _expressionWheelHoverSounds[Random.Shared.Next(_expressionWheelHoverSounds.Count)],
            EffectName.Failure => _failureSound,
            EffectName.ItemPurchase => _itemPurchaseSounds[Random.Shared.Next(_itemPurchaseSounds.Count)],
            EffectName.PageFlip => _pageFlipSounds[Random.Shared.Next(_pageFlipSounds.Count)],
            EffectName.QuestObjectivesCompletion => _questObjectivesCompletionSound,
            EffectName.SliderDrag => _sliderDragSounds[Random.Shared.Next(_sliderDragSounds.Count)],
            EffectName.SliderDragEnd => _sliderDragEndSound,
            EffectName.SliderDragStart => _sliderDragStartSound,
            EffectName.StorageClose => _storageCloseSound,
            EffectName.StorageOpen => _storageOpenSound,
            EffectName.Success => _successSound,
            EffectName.Type => _typeSound,
            EffectName.PanelClose => _panelCloseSound,
            EffectName.PanelOpen => _panelOpenSound,
            EffectName.Unequip => _unequipSound,
            _ => null,
        };
    }

    #region Signal Handling
    /// <summary>
    /// The event's argument is ignored; the parameter exists only so the method matches the event's
    /// delegate signature. The same holds for the other handlers below.
    /// </summary>
    private void OnEnemyBossDied(ulong uniqueIdentifier)
    {
        PlayEffect(EffectName.BossDeath);
    }

    /// <summary>
    /// One completion sound plays per event, however many quests the list holds, including when it
    /// is empty.
    /// </summary>
    private void OnQuestObjectivesCompleted(List<QuestIdentifier> completableQuests)
    {
        PlayEffect(EffectName.QuestObjectivesCompletion);
    }

    /// <summary>
    /// The item identifier is not used, so every recipe that is added sounds the same.
    /// </summary>
    private void OnPlayerCraftingRecipeAdded(ItemIdentifier itemIdentifier)
    {
        PlayEffect(EffectName.CraftingRecipeAdded);
    }

    /// <summary>
    /// Cosmetic equips reuse the generic Equip effect; the slot, item and inventory index do not
    /// affect the sound.
    /// </summary>
    private void OnPlayerCosmeticEquipped(CosmeticSlotType slotType, CosmeticItem cosmeticItem, int inventorySlotIndex)
    {
        PlayEffect(EffectName.Equip);
    }

    /// <summary>
    /// The nullable inventory index is ignored, so unequips play the same clip whether or not the
    /// item went back to a slot.
    /// </summary>
    private void OnPlayerCosmeticUnequipped(CosmeticSlotType slotType, int? inventorySlotIndex)
    {
        PlayEffect(EffectName.Unequip);
    }

    /// <summary>
    /// Every purchase failure reason maps to the single Failure effect.
    /// </summary>
    private void OnPlayerMerchantPurchaseFailed(PurchaseFailureReason failureReason)
    {
        PlayEffect(EffectName.Failure);
    }

    /// <summary>
    /// Both clips start in the same call on separate voices of the polyphonic stream. The stinger
    /// therefore layers over the death sound instead of replacing it.
    /// </summary>
    private void OnPlayerDied()
    {
        PlayEffect(EffectName.Death);
        PlayEffect(EffectName.DeathStinger);
    }

    /// <summary>
    /// Plays the clip stored in _spiritSummonSound; the enemy identifier does not select a
    /// different sound.
    /// </summary>
    private void OnPlayerEnemySpiritSummoned(EnemyIdentifier enemyIdentifier)
    {
        PlayEffect(EffectName.EnemySpiritSummon);
    }

    /// <summary>
    /// Equipment equips share the Equip effect with cosmetic equips, so both paths sound alike.
    /// </summary>
    private void OnPlayerEquipmentEquipped(EquipmentSlotType slotType, EquipmentItem equipmentItem, int inventorySlotIndex)
    {
        PlayEffect(EffectName.Equip);
    }

    /// <summary>
    /// Mirrors the cosmetic unequip handler, using the same Unequip effect for equipment slots.
    /// </summary>
    private void OnPlayerEquipmentUnequipped(EquipmentSlotType slotType, int? inventorySlotIndex)
    {
        PlayEffect(EffectName.Unequip);
    }
    #endregion
}

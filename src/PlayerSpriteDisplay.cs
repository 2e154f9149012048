/*
 * Draws one layered player character from stored appearance data: body features set by
 * UpdatePlayerSkinTone, UpdatePlayerFace and UpdatePlayerHair are applied to the sprites at once,
 * while cosmetic and equipment slot data is only stored and reaches the screen through the Refresh
 * methods. For each wearable slot a cosmetic item takes precedence over the equipment item, a
 * cosmetic of ItemIdentifier.None lets equipment show through, and the Invisible* cosmetic
 * identifiers blank the slot even when equipment is worn. Headwear and weapon sprites are created
 * at runtime under holder nodes, as a Sprite2D or an AnimatedSprite2D depending on the item. Hair
 * visibility is worked out from headwear and accessories together. Only an instance marked as the
 * primary player follows the global Events; any other instance changes only when its public Update
 * and Refresh methods are called.
 */
using Godot;
using System.Collections.Generic;

public partial class PlayerSpriteDisplay : Node2D
{
    #region Nodes

    /// <summary>
    /// Exported scene nodes assigned in the editor; every use of them below is null-conditional or
    /// null-checked, so a display variant may leave any of them unassigned and that layer is simply
    /// skipped.
    /// </summary>
    [Export] private Sprite2D _eyeAccessorySprite;
    [Export] private Sprite2D _earAccessorySprite;
    [Export] private Sprite2D _faceAccessorySprite;
    [Export] private AnimatedSprite2D _backArmSprite;
    [Export] private Sprite2D _backGloveSprite;
    [Export] private Sprite2D _backHandSprite;
    [Export] private Sprite2D _backShoeSprite;
    [Export] private Sprite2D _backSleeveSprite;
    [Export] private Sprite2D _behindTopSprite;
    [Export] private Sprite2D _behindBottomSprite;
    [Export] private AnimationPlayer _bodyAnimationPlayer;
    [Export] private AnimatedSprite2D _bodySprite;
    [Export] private Sprite2D _bottomSprite;
    /// <summary>
    /// Stored body features are kept only so that SpriteData can report them back; the sprites
    /// themselves are updated directly by the Update methods.
    /// </summary>
    private EyeColor _eyeColor;
    [Export] private Sprite2D _eyesBaseSprite;
    [Export] private Sprite2D _eyesHighlightsSprite;
    [Export] private AnimationPlayer _faceAnimationPlayer;
    [Export] private Sprite2D _faceSprite;
    [Export] private Sprite2D _mouthSprite;
    private FaceStyle _faceStyle;
    private MouthStyle _mouthStyle;
    [Export] private AnimatedSprite2D _frontArmSprite;
    [Export] private Sprite2D _frontGloveSprite;
    [Export] private Sprite2D _frontHandSprite;
    [Export] private Sprite2D _frontShoeSprite;
    [Export] private Sprite2D _frontSleeveSprite;
    [Export] private Sprite2D _hairBaseSprite;
    private HairColor _hairColor;
    [Export] private Sprite2D _hairHeadwearSprite;
    [Export] private Sprite2D _hairHighlightsSprite;
    private HairStyle _hairStyle;
    [Export] private Sprite2D _headSprite;
    /// <summary>
    /// Parent for the headwear sprite created at runtime; if it is unassigned the sprite is still
    /// created but never added to the scene.
    /// </summary>
    [Export] private Node2D _headwearNode;
    /// <summary>
    /// At most one of these two headwear sprites is non-null after RefreshHeadwearDisplay runs,
    /// because each branch frees and clears the other kind.
    /// </summary>
    private Sprite2D _headwearSprite;
    private AnimatedSprite2D _headwearAnimatedSprite;
    /// <summary>
    /// Gates the global Events subscriptions in _Ready and _ExitTree, so only the primary display
    /// reacts to inventory and appearance events.
    /// </summary>
    [Export] private bool _isPrimaryPlayer;
    /// <summary>
    /// Notified when a swing animation finishes, after this display has already returned to idle.
    /// </summary>
    [Export] private PlayerSprite _playerSprite;
    [Export] private PlayerName _playerName;
    private SkinTone _skinTone;
    [Export] private Sprite2D _topSprite;
    /// <summary>
    /// Parent for the runtime weapon sprite, handled the same way as the headwear holder.
    /// </summary>
    [Export] private Node2D _weaponNode;
    /// <summary>
    /// As with headwear, at most one of the weapon sprite fields is non-null after
    /// RefreshWeaponDisplay.
    /// </summary>
    private Sprite2D _weaponSprite;
    private AnimatedSprite2D _weaponAnimatedSprite;

    /// <summary>
    /// Charge particles and cast effect are restyled per character class by RefreshEffectDisplay.
    /// </summary>
    [Export] private GpuParticles2D _chargeParticles;
    [Export] private AnimatedSprite2D _castEffect;

    #endregion
    /// <summary>
    /// When true, RefreshParticlesDisplay returns immediately and no particle set is created or
    /// replaced.
    /// </summary>
    [Export] private bool _hideParticles;
    /// <summary>
    /// Mirrors the last PlayBodyAnimation call; the hurt-completion handler compares against it so
    /// that it only acts while Hurt is still active.
    /// </summary>
    public PlayerBodyAnimation ActiveBodyAnimation = PlayerBodyAnimation.Idle;
    public PlayerFaceAnimation ActiveFaceAnimation = PlayerFaceAnimation.Neutral;
    /// <summary>
    /// False means the body animation was started with speed 0, holding its pose instead of
    /// advancing.
    /// </summary>
    public bool AnimationIsPlaying = true;
    /// <summary>
    /// Consumed by OnBodyHurtAnimationCompleted and cleared by every PlayBodyAnimation call.
    /// </summary>
    private PlayerBodyAnimation? _queuedBodyAnimation;
    /// <summary>
    /// The particle node currently added as a child; its identifier is compared with
    /// ParticlesIdentifier so an unchanged selection is not rebuilt.
    /// </summary>
    private PlayerParticles _activeParticles;

    /// <summary>
    /// Each cosmetic slot stores the item and its color; an ItemIdentifier of None marks the slot
    /// empty, which lets the matching equipment item be drawn instead.
    /// </summary>
    public (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) CosmeticAccessoryOneData;
    public (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) CosmeticAccessoryTwoData;
    public (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) CosmeticBottomData;
    public (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) CosmeticGlovesData;
    public (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) CosmeticHeadwearData;
    public (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) CosmeticShoesData;
    public (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) CosmeticTopData;
    public (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) CosmeticWeaponData;
    /// <summary>
    /// Name style and particles are stored here but are not part of SpriteData.
    /// </summary>
    public CosmeticColor NameStyleCosmeticColor;
    public ItemIdentifier ParticlesIdentifier;
    /// <summary>
    /// Equipment identifiers are drawn only while the cosmetic of the same slot is None, and always
    /// untinted.
    /// </summary>
    public ItemIdentifier EquipmentBottomIdentifier;
    public ItemIdentifier EquipmentGlovesIdentifier;
    public ItemIdentifier EquipmentHeadwearIdentifier;
    public ItemIdentifier EquipmentShoesIdentifier;
    public ItemIdentifier EquipmentTopIdentifier;
    public ItemIdentifier EquipmentWeaponIdentifier;
    /// <summary>
    /// Face animation to resume after Hurt ends; any PlayFaceAnimation call clears it.
    /// </summary>
    public PlayerFaceAnimation? QueuedFaceAnimation;

    /// <summary>
    /// Starts the neutral face and playing idle body, hooks swing completion, and, for the primary
    /// player only, subscribes to the static Events that _ExitTree later removes.
    /// </summary>
    public override void _Ready()
    {
        PlayFaceAnimation(PlayerFaceAnimation.Neutral);
        PlayBodyAnimation(PlayerBodyAnimation.Idle, true);

        // A swing completes when its animation ends.
        if (_bodyAnimationPlayer is not null)
            _bodyAnimationPlayer.AnimationFinished += OnBodyAnimationEnded;

        // Non-primary displays stop here and never subscribe, so they depend on explicit Update
        // and Refresh calls.
        if (!_isPrimaryPlayer)
            return;

        // These are static events, so the handlers must be removed in _ExitTree or the freed node
        // would still be invoked.
        Events.PlayerCosmeticsChanged += OnPlayerCosmeticsChanged;
        Events.PlayerCosmeticEquipped += OnPlayerCosmeticEquipped;
        Events.PlayerCosmeticUnequipped += OnPlayerCosmeticUnequipped;
        Events.PlayerEquipmentChanged += OnPlayerEquipmentChanged;
        Events.PlayerEquipmentEquipped += OnPlayerEquipmentEquipped;
        Events.PlayerEquipmentUnequipped += OnPlayerEquipmentUnequipped;
        Events.PlayerSpriteDataChanged += OnPlayerSpriteDataChanged;
    }

    /// <summary>
    /// Removes exactly the Event handlers that _Ready added; the same flag check keeps the two in
    /// step.
    /// </summary>
    public override void _ExitTree()
    {
        if (!_isPrimaryPlayer)
            return;

        Events.PlayerCosmeticsChanged -= OnPlayerCosmeticsChanged;
        Events.PlayerCosmeticEquipped -= OnPlayerCosmeticEquipped;
        Events.PlayerCosmeticUnequipped -= OnPlayerCosmeticUnequipped;
        Events.PlayerEquipmentChanged -= OnPlayerEquipmentChanged;
        Events.PlayerEquipmentEquipped -= OnPlayerEquipmentEquipped;
        Events.PlayerEquipmentUnequipped -= OnPlayerEquipmentUnequipped;
        Events.PlayerSpriteDataChanged -= OnPlayerSpriteDataChanged;
    }

    /// <summary>
    /// Applies one skin color as self-modulate to head, face, mouth, both hands, both arms and
    /// body, and stores the tone for SpriteData.
    /// </summary>
    public void UpdatePlayerSkinTone(SkinTone skinTone)
    {
        _skinTone = skinTone;
        // Self-modulate tints only this sprite and not its children, so clothing layered as
        // children keeps its own colors.
        _headSprite?.SetSelfModulate(PlayerDisplayHandler.GetSkinTone(skinTone));
        _faceSprite?.SetSelfModulate(PlayerDisplayHandler.GetSkinTone(skinTone));
        _mouthSprite?.SetSelfModulate(PlayerDisplayHandler.GetSkinTone(skinTone));
        _frontHandSprite?.SetSelfModulate(PlayerDisplayHandler.GetSkinTone(skinTone));
        _backHandSprite?.SetSelfModulate(PlayerDisplayHandler.GetSkinTone(skinTone));
        _frontArmSprite?.SetSelfModulate(PlayerDisplayHandler.GetSkinTone(skinTone));
        _backArmSprite?.SetSelfModulate(PlayerDisplayHandler.GetSkinTone(skinTone));
        _bodySprite?.SetSelfModulate(PlayerDisplayHandler.GetSkinTone(skinTone));
    }

    /// <summary>
    /// Sets face, mouth and eye textures immediately; both eye textures are chosen by face style,
    /// and eye color only tints the highlights layer.
    /// </summary>
    public void UpdatePlayerFace(FaceStyle faceStyle, MouthStyle mouthStyle, EyeColor eyeColor)
    {
        _faceStyle = faceStyle;
        _mouthStyle = mouthStyle;
        _eyeColor = eyeColor;
        _faceSprite?.SetTexture(PlayerDisplayHandler.GetFaceTexture(faceStyle));
        _mouthSprite?.SetTexture(PlayerDisplayHandler.GetMouthTexture(mouthStyle));
        _eyesBaseSprite?.SetTexture(PlayerDisplayHandler.GetEyesBaseTexture(faceStyle));
        _eyesHighlightsSprite?.SetTexture(PlayerDisplayHandler.GetEyesHighlightsTexture(faceStyle));
        // The eye base layer keeps its own color; only the highlights carry the chosen eye color.
        _eyesHighlightsSprite?.SetSelfModulate(PlayerDisplayHandler.GetEyeColor(eyeColor));
    }

    /// <summary>
    /// Sets all three hair layers for the style and color but not their visibility, which
    /// RefreshHairState controls from headwear and accessories.
    /// </summary>
    public void UpdatePlayerHair(HairStyle hairStyle, HairColor hairColor)
    {
        _hairStyle = hairStyle;
        _hairColor = hairColor;
        _hairBaseSprite?.SetTexture(PlayerDisplayHandler.GetHairBaseTexture(hairStyle));
        _hairBaseSprite?.SetSelfModulate(PlayerDisplayHandler.GetHairBaseColor(hairColor));
        _hairHighlightsSprite?.SetTexture(PlayerDisplayHandler.GetHairHighlightsTexture(hairStyle));
        _hairHighlightsSprite?.SetSelfModulate(PlayerDisplayHandler.GetHairHighlightsColor(hairColor));
        // The covered-hair variant drawn under headwear reuses the base hair color.
        _hairHeadwearSprite?.SetTexture(PlayerDisplayHandler.GetHeadwearHairTexture(hairStyle));
        _hairHeadwearSprite?.SetSelfModulate(PlayerDisplayHandler.GetHairBaseColor(hairColor));
    }

    /// <summary>
    /// Only stores the values; no sprite changes until RefreshSpriteDisplay or a slot's Refresh
    /// method runs. Parameter order puts weapon before gloves, unlike UpdateEquipmentSprites, so
    /// positional callers must follow this order.
    /// </summary>
    public void UpdateCosmeticSprites(
        (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) headwearData,
        (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) accessoryOneData,
        (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) accessoryTwoData,
        (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) topData,
        (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) bottomData,
        (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) shoesData,
        (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) weaponData,
        (ItemIdentifier ItemIdentifier, CosmeticColor CosmeticColor) glovesData,
        CosmeticColor nameStyleCosmeticColor,
        ItemIdentifier particlesItemIdentifier)
    {
        CosmeticHeadwearData = headwearData;
        CosmeticAccessoryOneData = accessoryOneData;
        CosmeticAccessoryTwoData = accessoryTwoData;
        CosmeticTopData = topData;
        CosmeticBottomData = bottomData;
        CosmeticShoesData = shoesData;
        CosmeticWeaponData = weaponData;
        CosmeticGlovesData = glovesData;
        NameStyleCosmeticColor = nameStyleCosmeticColor;
        ParticlesIdentifier = particlesItemIdentifier;
    }

    /// <summary>
    /// Stores the six equipment identifiers without touching sprites; call RefreshSpriteDisplay
    /// afterwards to draw them.
    /// </summary>
    public void UpdateEquipmentSprites(
        ItemIdentifier headwearIdentifier,
        ItemIdentifier topIdentifier,
        ItemIdentifier bottomIdentifier,
        ItemIdentifier weaponIdentifier,
        ItemIdentifier glovesIdentifier,
        ItemIdentifier shoesIdentifier)
    {
        EquipmentHeadwearIdentifier = headwearIdentifier;
        EquipmentTopIdentifier = topIdentifier;
        EquipmentBottomIdentifier = bottomIdentifier;
        EquipmentWeaponIdentifier = weaponIdentifier;
        EquipmentGlovesIdentifier = glovesIdentifier;
        EquipmentShoesIdentifier = shoesIdentifier;
    }

    /// <summary>
    /// Builds a new snapshot on every read: eight cosmetic slots and six equipment slots keyed by
    /// slot type, plus the stored body features. Name style color and particles are not included.
    /// </summary>
    public SpriteData SpriteData => new()
    {
        CosmeticData = new()
        {
            { CosmeticSlotType.Headwear, CosmeticHeadwearData },
            { CosmeticSlotType.AccessoryOne, CosmeticAccessoryOneData },
            { CosmeticSlotType.AccessoryTwo, CosmeticAccessoryTwoData },
            { CosmeticSlotType.Top, CosmeticTopData },
            { CosmeticSlotType.Bottom, CosmeticBottomData },
            { CosmeticSlotType.Gloves, CosmeticGlovesData },
            { CosmeticSlotType.Shoes, CosmeticShoesData },
            { CosmeticSlotType.Weapon, CosmeticWeaponData },
        },
        EquipmentIdentifiers = new()
        {
            { EquipmentSlotType.Headwear, EquipmentHeadwearIdentifier },
            { EquipmentSlotType.Top, EquipmentTopIdentifier },
            { EquipmentSlotType.Bottom, EquipmentBottomIdentifier },
            { EquipmentSlotType.Gloves, EquipmentGlovesIdentifier },
            { EquipmentSlotType.Shoes, EquipmentShoesIdentifier },
            { EquipmentSlotType.Weapon, EquipmentWeaponIdentifier },
        },
        SkinTone = _skinTone,
        FaceStyle = _faceStyle,
        MouthStyle = _mouthStyle,
        EyeColor = _eyeColor,
        HairStyle = _hairStyle,
        HairColor = _hairColor,
    };

    /// <summary>
    /// Records the active face animation, plays its named clip if a face player exists, and drops
    /// any queued face animation.
    /// </summary>
    public void PlayFaceAnimation(PlayerFaceAnimation faceAnimation)
    {
        ActiveFaceAnimation = faceAnimation;
        _faceAnimationPlayer?.Play(PlayerData.GetFaceAnimationName(faceAnimation));
        // Clearing here means a queued animation only survives until the next explicit face
        // animation.
        QueuedFaceAnimation = null;
    }

    /// <summary>
    /// Starts the named body clip, with speed 1 when isPlaying is true or 0 to freeze it, and
    /// clears any queued body animation.
    /// </summary>
    public void PlayBodyAnimation(PlayerBodyAnimation bodyAnimation, bool isPlaying)
    {
        ActiveBodyAnimation = bodyAnimation;
        AnimationIsPlaying = isPlaying;
        // A speed of 0 starts the clip but holds it where it begins instead of advancing, which
        // AnimationIsPlaying records.
        _bodyAnimationPlayer?.Play(PlayerData.GetBodyAnimationName(bodyAnimation), customSpeed: isPlaying ? 1 : 0);
        _queuedBodyAnimation = null;
    }

    /// <summary>
    /// Redraws every slot from the stored fields; used after the bulk Update methods, which only
    /// store data.
    /// </summary>
    public void RefreshSpriteDisplay()
    {
        // Both calls pass false and RefreshHairState runs once right after, so hair state is
        // computed once rather than by each of them.
        RefreshHeadwearDisplay(false);
        RefreshAccessoriesDisplay(false);
        RefreshHairState();
        RefreshTopDisplay();
        RefreshBottomDisplay();
        RefreshGlovesDisplay();
        RefreshShoesDisplay();
        RefreshWeaponDisplay();
        RefreshNameDisplay();
        RefreshParticlesDisplay();
    }

    /// <summary>
    /// Derives hair visibility from the stored slot data, not from sprites, so it can run in any
    /// order relative to sprite updates.
    /// </summary>
    private void RefreshHairState()
    {
        // Each override call receives the state so far, letting the handler decide how items
        // combine. Cosmetic headwear, including InvisibleHeadwear since it is not None, blocks
        // equipment headwear from affecting hair at all.
        var hairState = HairState.Normal;
        // Determine the hair state, if cosmetic headwear exists, defer to the hair state it sets.
        if (CosmeticHeadwearData.ItemIdentifier is not ItemIdentifier.None)
            hairState = PlayerDisplayHandler.GetOverridingHairState(hairState, CosmeticHeadwearData.ItemIdentifier);
        // If no cosmetic headwear exists, defer to equipment.
        else if (EquipmentHeadwearIdentifier is not ItemIdentifier.None)
            hairState = PlayerDisplayHandler.GetOverridingHairState(hairState, EquipmentHeadwearIdentifier);

        // If accessory exists, defer to its setting.
        if(CosmeticAccessoryOneData.ItemIdentifier is not ItemIdentifier.None)
            hairState = PlayerDisplayHandler.GetOverridingHairState(hairState, CosmeticAccessoryOneData.ItemIdentifier);
        if(CosmeticAccessoryTwoData.ItemIdentifier is not ItemIdentifier.None)
            hairState = PlayerDisplayHandler.GetOverridingHairState(hairState, CosmeticAccessoryTwoData.ItemIdentifier);

        // Update sprite display, based on hair state.
        _hairBaseSprite?.SetVisible(hairState is HairState.Normal);
        _hairHighlightsSprite?.SetVisible(hairState is HairState.Normal);
        // Normal shows base and highlights, Covered shows only the under-headwear hair, and any
        // other state hides all three layers. For example, no cosmetic headwear, equipment
        // headwear returning Covered and no accessories gives base and highlights hidden and the
        // covered layer shown.
        _hairHeadwearSprite?.SetVisible(hairState is HairState.Covered);
    }

    /// <summary>
    /// Chooses the headwear to draw: cosmetic first (InvisibleHeadwear removes it, animated items
    /// get an AnimatedSprite2D, others a tinted Sprite2D), then equipment as an untinted Sprite2D,
    /// otherwise nothing. Existing sprites are reused and only the unused kind is freed.
    /// </summary>
    public void RefreshHeadwearDisplay(bool refreshHairState)
    {
        if (CosmeticHeadwearData.ItemIdentifier is not ItemIdentifier.None)
        {
            // Invisible cosmetic headwear hides headwear even when equipment headwear is worn,
            // because the equipment branch below is never reached.
            if (CosmeticHeadwearData.ItemIdentifier is ItemIdentifier.InvisibleHeadwear)
            {
                RemoveHeadwear();
            }
            else
            {
                if (PlayerDisplayHandler.IsAnimated(CosmeticHeadwearData.ItemIdentifier))
                {
                    // The animated sprite is created once and then reused with new frames on later
                    // refreshes.
                    if (_headwearAnimatedSprite is null)
                    {
                        _headwearAnimatedSprite = new()
                        {
                            SpriteFrames = PlayerDisplayHandler.GetHeadwearSpriteFrames(CosmeticHeadwearData.ItemIdentifier)
                        };
                        _headwearNode?.AddChild(_headwearAnimatedSprite);
                    }
                    else
                    {
                        _headwearAnimatedSprite.SetSpriteFrames(PlayerDisplayHandler.GetHeadwearSpriteFrames(CosmeticHeadwearData.ItemIdentifier));
                    }
                    // Play is called on every refresh, so new frames start running right away.
                    _headwearAnimatedSprite.Play();

                    // Freeing the static sprite keeps only one headwear kind under the holder
                    // node.
                    _headwearSprite?.QueueFree();
                    _headwearSprite = null;
                }
                else
                {
                    // Static cosmetic headwear gets both a texture for the item and color and a
                    // display tint for the pair.
                    if (_headwearSprite is null)
                    {
                        _headwearSprite = new()
                        {
                            Texture = PlayerDisplayHandler.GetHeadwearTexture(CosmeticHeadwearData.ItemIdentifier, CosmeticHeadwearData.CosmeticColor),
                            SelfModulate = ItemDisplayHandler.GetItemDisplayColor(CosmeticHeadwearData)
                        };
                        _headwearNode?.AddChild(_headwearSprite);
                    }
                    else
                    {
                        _headwearSprite?.SetTexture(PlayerDisplayHandler.GetHeadwearTexture(CosmeticHeadwearData.ItemIdentifier, CosmeticHeadwearData.CosmeticColor));
                        _headwearSprite?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(CosmeticHeadwearData));
                    }

                    // Switching from animated to static headwear frees the animated sprite.
                    _headwearAnimatedSprite?.QueueFree();
                    _headwearAnimatedSprite = null;
                }
            }
        }
        else if (EquipmentHeadwearIdentifier is not ItemIdentifier.None)
        {
            // Equipment headwear always uses CosmeticColor.None for its texture.
            if (_headwearSprite is null)
            {
                _headwearSprite = new()
                {
                    Texture = PlayerDisplayHandler.GetHeadwearTexture(EquipmentHeadwearIdentifier, CosmeticColor.None)
                };
                _headwearNode?.AddChild(_headwearSprite);
            }
            else
            {
                _headwearSprite?.SetTexture(PlayerDisplayHandler.GetHeadwearTexture(EquipmentHeadwearIdentifier, CosmeticColor.None));
                // A reused sprite may still hold a cosmetic tint from an earlier refresh, so it is
                // reset to white; a newly created Sprite2D starts untinted.
                _headwearSprite?.SetSelfModulate(Colors.White);
            }

            _headwearAnimatedSprite?.QueueFree();
            _headwearAnimatedSprite = null;
        }
        else
        {
            // Neither slot has headwear, so both runtime sprites are freed.
            RemoveHeadwear();
        }

        // Callers that change only headwear pass true so hair is updated too; RefreshSpriteDisplay
        // passes false and does it once itself.
        if (refreshHairState)
            RefreshHairState();
    }

    /// <summary>
    /// QueueFree defers deletion to the end of the frame, and the fields are cleared at once so
    /// later refreshes create fresh sprites.
    /// </summary>
    private void RemoveHeadwear()
    {
        _headwearSprite?.QueueFree();
        _headwearSprite = null;
        _headwearAnimatedSprite?.QueueFree();
        _headwearAnimatedSprite = null;
    }
    
    /// <summary>
    /// Maps the two accessory slots onto the eye, ear and face accessory sprites by each item's
    /// cosmetic type.
    /// </summary>
    public void RefreshAccessoriesDisplay(bool refreshHairState)
    {
        // Identifiers missing from the lookup, such as an empty slot, count as CosmeticType.None
        // and so match no accessory sprite.
        var accessoryOneType = ItemData.CosmeticTypeLookup.GetValueOrDefault(CosmeticAccessoryOneData.ItemIdentifier, CosmeticType.None);
        var accessoryTwoType = ItemData.CosmeticTypeLookup.GetValueOrDefault(CosmeticAccessoryTwoData.ItemIdentifier, CosmeticType.None);

        /*
         * If the accessory type is appropriate, update the display.
         * 
         * The display defaults to the eyes, and gives a preference for eye accessories.
         */
        if (accessoryOneType == CosmeticType.EyeAccessory)
        {
            _eyeAccessorySprite?.SetTexture(PlayerDisplayHandler.GetAccessoryTexture(CosmeticAccessoryOneData.ItemIdentifier, CosmeticAccessoryOneData.CosmeticColor));
            _eyeAccessorySprite?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(CosmeticAccessoryOneData));
        }
        else if(accessoryTwoType == CosmeticType.EyeAccessory)
        {
            _eyeAccessorySprite?.SetTexture(PlayerDisplayHandler.GetAccessoryTexture(CosmeticAccessoryTwoData.ItemIdentifier, CosmeticAccessoryTwoData.CosmeticColor));
            _eyeAccessorySprite?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(CosmeticAccessoryTwoData));
        }
        else
        {
            _eyeAccessorySprite?.SetTexture(null);
        }

        // Each of the three sprites is filled independently: slot one wins when both accessories
        // share a type, and if both are ear accessories only slot one is drawn. A sprite with no
        // matching accessory has its texture cleared.
        if (accessoryOneType == CosmeticType.EarAccessory)
        {
            _earAccessorySprite?.SetTexture(PlayerDisplayHandler.GetAccessoryTexture(CosmeticAccessoryOneData.ItemIdentifier, CosmeticAccessoryOneData.CosmeticColor));
            _earAccessorySprite?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(CosmeticAccessoryOneData));
        }
        else if (accessoryTwoType == CosmeticType.EarAccessory)
        {
            _earAccessorySprite?.SetTexture(PlayerDisplayHandler.GetAccessoryTexture(CosmeticAccessoryTwoData.ItemIdentifier, CosmeticAccessoryTwoData.CosmeticColor));
            _earAccessorySprite?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(CosmeticAccessoryTwoData));
        }
        else
        {
            _earAccessorySprite?.SetTexture(null);
        }

        // Same rule as the eye and ear sprites, using the face accessory type.
        if (accessoryOneType == CosmeticType.FaceAccessory)
        {
            _faceAccessorySprite?.SetTexture(PlayerDisplayHandler.GetAccessoryTexture(CosmeticAccessoryOneData.ItemIdentifier, CosmeticAccessoryOneData.CosmeticColor));
            _faceAccessorySprite?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(CosmeticAccessoryOneData));
        }
        else if (accessoryTwoType == CosmeticType.FaceAccessory)
        {
            _faceAccessorySprite?.SetTexture(PlayerDisplayHandler.GetAccessoryTexture(CosmeticAccessoryTwoData.ItemIdentifier, CosmeticAccessoryTwoData.CosmeticColor));
            _faceAccessorySprite?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(CosmeticAccessoryTwoData));
        }
        else
        {
            _faceAccessorySprite?.SetTexture(null);
        }

        if (refreshHairState)
            RefreshHairState();
    }

    /// <summary>
    /// Draws the top as four parts (torso, front sleeve, back sleeve, behind) from the cosmetic,
    /// the equipment or nothing, in that order of precedence.
    /// </summary>
    public void RefreshTopDisplay()
    {
        if (CosmeticTopData.ItemIdentifier is not ItemIdentifier.None)
        {
            // Remove the top if it's explicitly invisible, and ignore the un-equipped style.
            if (CosmeticTopData.ItemIdentifier is ItemIdentifier.InvisibleTop)
            {
                // InvisibleTop clears all four parts and returns before the equipment branch, so
                // worn equipment stays hidden.
                _topSprite?.SetTexture(null);
                _frontSleeveSprite?.SetTexture(null);
                _backSleeveSprite?.SetTexture(null);
                _behindTopSprite?.SetTexture(null);
                return;
            }

            // Display the cosmetic if it's not looking to use the un-equipped style.
            var topTexture = PlayerDisplayHandler.GetTopTexture(CosmeticTopData.ItemIdentifier, PlayerDisplayHandler.WearableTopPart.Torso, CosmeticTopData.CosmeticColor);
            var frontSleeveTexture = PlayerDisplayHandler.GetTopTexture(CosmeticTopData.ItemIdentifier, PlayerDisplayHandler.WearableTopPart.FrontSleeve, CosmeticTopData.CosmeticColor);
            var backSleeveTexture = PlayerDisplayHandler.GetTopTexture(CosmeticTopData.ItemIdentifier, PlayerDisplayHandler.WearableTopPart.BackSleeve, CosmeticTopData.CosmeticColor);
            var behindTexture = PlayerDisplayHandler.GetTopTexture(CosmeticTopData.ItemIdentifier, PlayerDisplayHandler.WearableTopPart.Behind, CosmeticTopData.CosmeticColor);
            // One tint is computed and shared by all four parts of the cosmetic top.
            var colorModulate = ItemDisplayHandler.GetItemDisplayColor(CosmeticTopData);

            _topSprite?.SetTexture(topTexture);
            _topSprite?.SetSelfModulate(colorModulate);
            _frontSleeveSprite?.SetTexture(frontSleeveTexture);
            _frontSleeveSprite?.SetSelfModulate(colorModulate);
            _backSleeveSprite?.SetTexture(backSleeveTexture);
            _backSleeveSprite?.SetSelfModulate(colorModulate);
            _behindTopSprite?.SetTexture(behindTexture);
            _behindTopSprite?.SetSelfModulate(colorModulate);
        }
        else if (EquipmentTopIdentifier is not ItemIdentifier.None)
        {
            // Display the equipment.
            var topTexture = PlayerDisplayHandler.GetTopTexture(EquipmentTopIdentifier, PlayerDisplayHandler.WearableTopPart.Torso, CosmeticColor.None);
            var frontSleeveTexture = PlayerDisplayHandler.GetTopTexture(EquipmentTopIdentifier, PlayerDisplayHandler.WearableTopPart.FrontSleeve, CosmeticColor.None);
            var backSleeveTexture = PlayerDisplayHandler.GetTopTexture(EquipmentTopIdentifier, PlayerDisplayHandler.WearableTopPart.BackSleeve, CosmeticColor.None);
            var behindTexture = PlayerDisplayHandler.GetTopTexture(EquipmentTopIdentifier, PlayerDisplayHandler.WearableTopPart.Behind, CosmeticColor.None);
            // Equipment is drawn with a white modulate, which also removes a tint left by an
            // earlier cosmetic.
            var colorModulate = Colors.White;

            _topSprite?.SetTexture(topTexture);
            _topSprite?.SetSelfModulate(colorModulate);
            _frontSleeveSprite?.SetTexture(frontSleeveTexture);
            _frontSleeveSprite?.SetSelfModulate(colorModulate);
            _backSleeveSprite?.SetTexture(backSleeveTexture);
            _backSleeveSprite?.SetSelfModulate(colorModulate);
            _behindTopSprite?.SetTexture(behindTexture);
            _behindTopSprite?.SetSelfModulate(colorModulate);
        }
        else
        {
            // Remove the top.
            _topSprite?.SetTexture(null);
            _frontSleeveSprite?.SetTexture(null);
            _backSleeveSprite?.SetTexture(null);
            _behindTopSprite?.SetTexture(null);
        }
    }

    /// <summary>
    /// Same precedence as the top, with two parts: the bottom and the layer behind it.
    /// </summary>
    public void RefreshBottomDisplay()
    {
        if (CosmeticBottomData.ItemIdentifier is not ItemIdentifier.None)
        {
            // Remove the bottom if it's explicitly invisible, and ignore the un-equipped style.
            if (CosmeticBottomData.ItemIdentifier is ItemIdentifier.InvisibleBottom)
            {
                // InvisibleBottom hides any equipment bottom as well, since the equipment branch
                // is skipped.
                _bottomSprite?.SetTexture(null);
                _behindBottomSprite?.SetTexture(null);
            }
            else
            {
                // Display the cosmetic if it's not looking to use the un-equipped style.
                var bottomTexture = PlayerDisplayHandler.GetBottomTexture(CosmeticBottomData.ItemIdentifier, PlayerDisplayHandler.WearableBottomPart.Bottom, CosmeticBottomData.CosmeticColor);
                _bottomSprite?.SetTexture(bottomTexture);
                _bottomSprite?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(CosmeticBottomData));
                var behindTexture = PlayerDisplayHandler.GetBottomTexture(CosmeticBottomData.ItemIdentifier, PlayerDisplayHandler.WearableBottomPart.Behind, CosmeticBottomData.CosmeticColor);
                _behindBottomSprite?.SetTexture(behindTexture);
                _behindBottomSprite?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(CosmeticBottomData));
            }
        }
        else if (EquipmentBottomIdentifier is not ItemIdentifier.None)
        {
            // Display the equipment.
            var bottomTexture = PlayerDisplayHandler.GetBottomTexture(EquipmentBottomIdentifier, PlayerDisplayHandler.WearableBottomPart.Bottom, CosmeticColor.None);
            _bottomSprite?.SetTexture(bottomTexture);
            // White resets a previous cosmetic tint on the reused sprites.
            _bottomSprite?.SetSelfModulate(Colors.White);
            var behindTexture = PlayerDisplayHandler.GetBottomTexture(EquipmentBottomIdentifier, PlayerDisplayHandler.WearableBottomPart.Behind, CosmeticColor.None);
            _behindBottomSprite?.SetTexture(behindTexture);
            _behindBottomSprite?.SetSelfModulate(Colors.White);
        }
        else
        {
            // Remove the bottom.
            _bottomSprite?.SetTexture(null);
            _behindBottomSprite?.SetTexture(null);
        }
    }

    /// <summary>
    /// Same precedence as the top, drawing front and back gloves.
    /// </summary>
    public void RefreshGlovesDisplay()
    {
        if (CosmeticGlovesData.ItemIdentifier is not ItemIdentifier.None)
        {
            // Remove the gloves if they're explicitly invisible, and ignore the un-equipped style.
            if (CosmeticGlovesData.ItemIdentifier is ItemIdentifier.InvisibleGloves)
            {
                _frontGloveSprite?.SetTexture(null);
                _backGloveSprite?.SetTexture(null);
            }
            else
            {
                // Display the cosmetic if it's not looking to use the un-equipped style.
                var frontGloveTexture = PlayerDisplayHandler.GetGloveTexture(CosmeticGlovesData.ItemIdentifier, PlayerDisplayHandler.WearableGlovePart.FrontGlove, CosmeticGlovesData.CosmeticColor);
                _frontGloveSprite?.SetTexture(frontGloveTexture);
                _frontGloveSprite?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(CosmeticGlovesData));
                var backGloveTexture = PlayerDisplayHandler.GetGloveTexture(CosmeticGlovesData.ItemIdentifier, PlayerDisplayHandler.WearableGlovePart.BackGlove, CosmeticGlovesData.CosmeticColor);
                _backGloveSprite?.SetTexture(backGloveTexture);
                _backGloveSprite?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(CosmeticGlovesData));
            }
        }
        else if (EquipmentGlovesIdentifier is not ItemIdentifier.None)
        {
            // Display the equipment.
            var frontGloveTexture = PlayerDisplayHandler.GetGloveTexture(EquipmentGlovesIdentifier, PlayerDisplayHandler.WearableGlovePart.FrontGlove, CosmeticColor.None);
            _frontGloveSprite?.SetTexture(frontGloveTexture);
            // Equipment gloves are untinted, clearing any earlier cosmetic color.
            _frontGloveSprite?.SetSelfModulate(Colors.White);
            var backGloveTexture = PlayerDisplayHandler.GetGloveTexture(EquipmentGlovesIdentifier, PlayerDisplayHandler.WearableGlovePart.BackGlove, CosmeticColor.None);
            _backGloveSprite?.SetTexture(backGloveTexture);
            _backGloveSprite?.SetSelfModulate(Colors.White);
        }
        else
        {
            // Remove the gloves.
            _frontGloveSprite?.SetTexture(null);
            _backGloveSprite?.SetTexture(null);
        }
    }

    /// <summary>
    /// Same precedence as the top, drawing front and back shoes; InvisibleShoes hides equipment
    /// shoes too.
    /// </summary>
    public void RefreshShoesDisplay()
    {
        if (CosmeticShoesData.ItemIdentifier is not ItemIdentifier.None)
        {
            // Remove the shoes if they're explicitly invisible, and ignore the un-equipped style.
            if (CosmeticShoesData.ItemIdentifier is ItemIdentifier.InvisibleShoes)
            {
                _frontShoeSprite?.SetTexture(null);
                _backShoeSprite?.SetTexture(null);
            }
            else
            {
                // Display the cosmetic if it's not looking to use the un-equipped style.
                var frontShoeTexture = PlayerDisplayHandler.GetShoeTexture(CosmeticShoesData.ItemIdentifier, PlayerDisplayHandler.WearableShoePart.FrontShoe, CosmeticShoesData.CosmeticColor);
                var backShoeTexture = PlayerDisplayHandler.GetShoeTexture(CosmeticShoesData.ItemIdentifier, PlayerDisplayHandler.WearableShoePart.BackShoe, CosmeticShoesData.CosmeticColor);
                // One tint is shared by both shoes.
                var colorModulate = ItemDisplayHandler.GetItemDisplayColor(CosmeticShoesData);

                _frontShoeSprite?.SetTexture(frontShoeTexture);
                _frontShoeSprite?.SetSelfModulate(colorModulate);
                _backShoeSprite?.SetTexture(backShoeTexture);
                _backShoeSprite?.SetSelfModulate(colorModulate);
            }
        }
        else if (EquipmentShoesIdentifier is not ItemIdentifier.None)
        {
            // Display the equipment.
            var frontShoeTexture = PlayerDisplayHandler.GetShoeTexture(EquipmentShoesIdentifier, PlayerDisplayHandler.WearableShoePart.FrontShoe, CosmeticColor.None);
            var backShoeTexture = PlayerDisplayHandler.GetShoeTexture(EquipmentShoesIdentifier, PlayerDisplayHandler.WearableShoePart.BackShoe, CosmeticColor.None);
            var colorModulate = Colors.White;

            _frontShoeSprite?.SetTexture(frontShoeTexture);
            _frontShoeSprite?.SetSelfModulate(colorModulate);
            _backShoeSprite?.SetTexture(backShoeTexture);
            _backShoeSprite?.SetSelfModulate(colorModulate);
        }
        else
        {
            // Remove the shoes.
            _frontShoeSprite?.SetTexture(null);
            _backShoeSprite?.SetTexture(null);
        }
    }

    /// <summary>
    /// Weapon follows the headwear pattern: animated cosmetic, static tinted cosmetic, untinted
    /// equipment, or none. There is no invisible weapon case here.
    /// </summary>
    public void RefreshWeaponDisplay()
    {
        if (CosmeticWeaponData.ItemIdentifier is not ItemIdentifier.None)
        {
            // Animated cosmetic weapons reuse or create an AnimatedSprite2D under the weapon node
            // and free the static sprite.
            if (PlayerDisplayHandler.IsAnimated(CosmeticWeaponData.ItemIdentifier))
            {
                if (_weaponAnimatedSprite is null)
                {
                    _weaponAnimatedSprite = new()
                    {
                        SpriteFrames = PlayerDisplayHandler.GetWeaponSpriteFrames(CosmeticWeaponData.ItemIdentifier)
                    };
                    _weaponNode?.AddChild(_weaponAnimatedSprite);
                }
                else
                {
                    _weaponAnimatedSprite.SetSpriteFrames(PlayerDisplayHandler.GetWeaponSpriteFrames(CosmeticWeaponData.ItemIdentifier));
                }
                _weaponAnimatedSprite.Play();

                // Only one weapon sprite kind exists at a time.
                _weaponSprite?.QueueFree();
                _weaponSprite = null;
            }
            else
            {
                if (_weaponSprite is null)
                {
                    _weaponSprite = new()
                    {
                        Texture = PlayerDisplayHandler.GetWeaponTexture(CosmeticWeaponData.ItemIdentifier, CosmeticWeaponData.CosmeticColor),
                        SelfModulate = ItemDisplayHandler.GetItemDisplayColor(CosmeticWeaponData)
                    };
                    _weaponNode?.AddChild(_weaponSprite);
                }
                else
                {
                    _weaponSprite?.SetTexture(PlayerDisplayHandler.GetWeaponTexture(CosmeticWeaponData.ItemIdentifier, CosmeticWeaponData.CosmeticColor));
                    _weaponSprite?.SetSelfModulate(ItemDisplayHandler.GetItemDisplayColor(CosmeticWeaponData));
                }

                _weaponAnimatedSprite?.QueueFree();
                _weaponAnimatedSprite = null;
            }
        }
        else if (EquipmentWeaponIdentifier is not ItemIdentifier.None)
        {
            // Equipment weapons use a Sprite2D with CosmeticColor.None, and a reused sprite is
            // reset to white.
            if (_weaponSprite is null)
            {
                _weaponSprite = new()
                {
                    Texture = PlayerDisplayHandler.GetWeaponTexture(EquipmentWeaponIdentifier, CosmeticColor.None)
                };
                _weaponNode?.AddChild(_weaponSprite);
            }
            else
            {
                _weaponSprite?.SetTexture(PlayerDisplayHandler.GetWeaponTexture(EquipmentWeaponIdentifier, CosmeticColor.None));
                _weaponSprite?.SetSelfModulate(Colors.White);
            }

            _weaponAnimatedSprite?.QueueFree();
            _weaponAnimatedSprite = null;
        }
        else
        {
            // With no weapon in either slot both runtime sprites are freed and cleared.
            _weaponSprite?.QueueFree();
            _weaponSprite = null;

            _weaponAnimatedSprite?.QueueFree();
            _weaponAnimatedSprite = null;
        }
    }

    /// <summary>
    /// Hands the stored name style color to the name label; it has no equipment fallback.
    /// </summary>
    public void RefreshNameDisplay()
    {
        _playerName?.SetStyle(NameStyleCosmeticColor);
    }

    /// <summary>
    /// Replaces the particle child only when the selected identifier differs from the active one.
    /// </summary>
    public void RefreshParticlesDisplay()
    {
        // When no particles are active the null comparison is false, so the first call always goes
        // on to look up a particle set.
        if(_hideParticles || ParticlesIdentifier == _activeParticles?.ItemIdentifier)
            return;

        // The old set is queued for deletion before the new one is fetched; if the lookup returns
        // null, no particles remain.
        _activeParticles?.QueueFree();
        _activeParticles = PlayerParticles.GetPlayerParticles(ParticlesIdentifier);

        // Set the particles the appropriate scale, and add as child
        if (_activeParticles is not null)
        {
            // Copies this node's scale onto the particle material so the emitted particles match
            // the display's size.
            if (_activeParticles.ProcessMaterial is ParticleProcessMaterial processMaterial)
                processMaterial.Scale = GetScale();

            // Particles become a child of this display and follow it.
            AddChild(_activeParticles);
        }
    }

    /// <summary>
    /// Styles the charge particles and cast effect for a class and starts the cast animation;
    /// visibility is left to DisplayCastEffect.
    /// </summary>
    public void RefreshEffectDisplay(CharacterClass characterClass)
    {
        _chargeParticles?.SetTexture(PlayerDisplayHandler.GetChargeParticles(characterClass));
        _castEffect?.SetSpriteFrames(PlayerDisplayHandler.GetCastEffect(characterClass));
        _castEffect?.Play();
    }

    /// <summary>
    /// Only shows the cast effect; its frames and playback are set by RefreshEffectDisplay.
    /// </summary>
    public void DisplayCastEffect()
    {
        _castEffect?.Show();
    }

    /// <summary>
    /// Positions the cast effect in global coordinates, independent of where this display sits.
    /// </summary>
    public void SetCastEffectGlobalPosition(Vector2 globalPosition)
    {
        _castEffect?.SetGlobalPosition(globalPosition);
    }

    /// <summary>
    /// Wired to the body AnimationPlayer in _Ready; only the end of the swing clip has an effect,
    /// and all other clips finishing are ignored.
    /// </summary>
    private void OnBodyAnimationEnded(StringName animationName)
    {
        // The finished clip is matched by name against the swing clip name from PlayerData.
        if (animationName == PlayerData.GetBodyAnimationName(PlayerBodyAnimation.Swing))
            OnBasicAttackCompleted();
    }

    /// <summary>
    /// Returns the face and body to neutral and idle before notifying the player sprite, so the
    /// notified code already sees the idle state.
    /// </summary>
    private void OnBasicAttackCompleted()
    {
        PlayFaceAnimation(PlayerFaceAnimation.Neutral);
        PlayBodyAnimation(PlayerBodyAnimation.Idle, true);
        _playerSprite?.OnBasicAttackCompleted();
    }

    /// <summary>
    /// Acts only if Hurt is still the active face animation, so an animation started in the
    /// meantime is not overridden; resumes the queued face animation or Neutral.
    /// </summary>
    private void OnFaceHurtAnimationCompleted()
    {
        if (ActiveFaceAnimation == PlayerFaceAnimation.Hurt)
            PlayFaceAnimation(QueuedFaceAnimation ?? PlayerFaceAnimation.Neutral);
    }

    /// <summary>
    /// Same rule as the face: only while Hurt is active, resuming the queued body animation or a
    /// playing Idle.
    /// </summary>
    private void OnBodyHurtAnimationCompleted()
    {
        if (ActiveBodyAnimation == PlayerBodyAnimation.Hurt)
            PlayBodyAnimation(_queuedBodyAnimation ?? PlayerBodyAnimation.Idle, true);
    }

    /// <summary>
    /// Rebuilds all cosmetic data from a full slot dictionary; any missing slot becomes None, then
    /// every layer is redrawn.
    /// </summary>
    private void OnPlayerCosmeticsChanged(Dictionary<CosmeticSlotType, CosmeticItem> cosmetics)
    {
        // Arguments follow UpdateCosmeticSprites' order, with weapon before gloves. A missing name
        // style slot falls back to the zero value of CosmeticColor.
        UpdateCosmeticSprites(
            cosmetics.TryGetValue(CosmeticSlotType.Headwear, out var headwear) ? (headwear.Identifier, headwear.CosmeticColor) : (ItemIdentifier.None, CosmeticColor.None),
            cosmetics.TryGetValue(CosmeticSlotType.AccessoryOne, out var accessoryOne) ? (accessoryOne.Identifier, accessoryOne.CosmeticColor) : (ItemIdentifier.None, CosmeticColor.None),
            cosmetics.TryGetValue(CosmeticSlotType.AccessoryTwo, out var accessoryTwo) ? (accessoryTwo.Identifier, accessoryTwo.CosmeticColor) : (ItemIdentifier.None, CosmeticColor.None),
            cosmetics.TryGetValue(CosmeticSlotType.Top, out var top) ? (top.Identifier, top.CosmeticColor) : (ItemIdentifier.None, CosmeticColor.None),
            cosmetics.TryGetValue(CosmeticSlotType.Bottom, out var bottom) ? (bottom.Identifier, bottom.CosmeticColor) : (ItemIdentifier.None, CosmeticColor.None),
            cosmetics.TryGetValue(CosmeticSlotType.Shoes, out var shoes) ? (shoes.Identifier, shoes.CosmeticColor) : (ItemIdentifier.None, CosmeticColor.None),
            cosmetics.TryGetValue(CosmeticSlotType.Weapon, out var weapon) ? (weapon.Identifier, weapon.CosmeticColor) : (ItemIdentifier.None, CosmeticColor.None),
            cosmetics.TryGetValue(CosmeticSlotType.Gloves, out var gloves) ? (gloves.Identifier, gloves.CosmeticColor) : (ItemIdentifier.None, CosmeticColor.None),
            cosmetics.TryGetValue(CosmeticSlotType.NameStyle, out var nameStyle) ? nameStyle.CosmeticColor : 0,
            cosmetics.TryGetValue(CosmeticSlotType.Particles, out var particles) ? particles.Identifier : ItemIdentifier.None
            );

        RefreshSpriteDisplay();
    }

    /// <summary>
    /// Updates one cosmetic slot and redraws only that layer; the inventory slot index is not used
    /// here.
    /// </summary>
    private void OnPlayerCosmeticEquipped(CosmeticSlotType slotType, CosmeticItem item, int inventorySlotIndex)
    {
        // Slot types not listed in this switch are ignored.
        switch (slotType)
        {
            case CosmeticSlotType.Headwear:
                CosmeticHeadwearData = (item.Identifier, item.CosmeticColor);
                // Headwear and accessory changes pass true so hair visibility is recomputed along
                // with them.
                RefreshHeadwearDisplay(true);
                break;
            case CosmeticSlotType.AccessoryOne:
                CosmeticAccessoryOneData = (item.Identifier, item.CosmeticColor);
                RefreshAccessoriesDisplay(true);
                break;
            case CosmeticSlotType.AccessoryTwo:
                CosmeticAccessoryTwoData = (item.Identifier, item.CosmeticColor);
                RefreshAccessoriesDisplay(true);
                break;
            case CosmeticSlotType.Top:
                CosmeticTopData = (item.Identifier, item.CosmeticColor);
                RefreshTopDisplay();
                break;
            case CosmeticSlotType.Bottom:
                CosmeticBottomData = (item.Identifier, item.CosmeticColor);
                RefreshBottomDisplay();
                break;
            case CosmeticSlotType.Weapon:
                CosmeticWeaponData = (item.Identifier, item.CosmeticColor);
                RefreshWeaponDisplay();
                break;
            case CosmeticSlotType.Gloves:
                CosmeticGlovesData = (item.Identifier, item.CosmeticColor);
                RefreshGlovesDisplay();
                break;
            case CosmeticSlotType.Shoes:
                CosmeticShoesData = (item.Identifier, item.CosmeticColor);
                RefreshShoesDisplay();
                break;
            case CosmeticSlotType.NameStyle:
                NameStyleCosmeticColor = item.CosmeticColor;
                RefreshNameDisplay();
                break;
            case CosmeticSlotType.Particles:
                // RefreshParticlesDisplay skips the rebuild if the same particle item is already
                // shown.
                ParticlesIdentifier = item.Identifier;
                RefreshParticlesDisplay();
                break;
        }
    }

    /// <summary>
    /// Clears one cosmetic slot to None and redraws that layer, so the matching equipment item
    /// reappears where one is worn.
    /// </summary>
    private void OnPlayerCosmeticUnequipped(CosmeticSlotType slotType, int? inventorySlotIndex)
    {
        switch (slotType)
        {
            case CosmeticSlotType.Headwear:
                CosmeticHeadwearData = (ItemIdentifier.None, CosmeticColor.None);
                RefreshHeadwearDisplay(true);
                break;
            case CosmeticSlotType.AccessoryOne:
                CosmeticAccessoryOneData = (ItemIdentifier.None, CosmeticColor.None);
                RefreshAccessoriesDisplay(true);
                break;
            case CosmeticSlotType.AccessoryTwo:
                CosmeticAccessoryTwoData = (ItemIdentifier.None, CosmeticColor.None);
                RefreshAccessoriesDisplay(true);
                break;
            case CosmeticSlotType.Top:
                CosmeticTopData = (ItemIdentifier.None, CosmeticColor.None);
                RefreshTopDisplay();
                break;
            case CosmeticSlotType.Bottom:
                CosmeticBottomData = (ItemIdentifier.None, CosmeticColor.None);
                RefreshBottomDisplay();
                break;
            case CosmeticSlotType.Weapon:
                CosmeticWeaponData = (ItemIdentifier.None, CosmeticColor.None);
                RefreshWeaponDisplay();
                break;
            case CosmeticSlotType.Gloves:
                CosmeticGlovesData = (ItemIdentifier.None, CosmeticColor.None);
                RefreshGlovesDisplay();
                break;
            case CosmeticSlotType.Shoes:
                CosmeticShoesData = (ItemIdentifier.None, CosmeticColor.None);
                RefreshShoesDisplay();
                break;
            case CosmeticSlotType.NameStyle:
                // Name style is reset to CosmeticColor.None here, while the bulk handler falls
                // back to the zero value.
                NameStyleCosmeticColor = CosmeticColor.None;
                RefreshNameDisplay();
                break;
            case CosmeticSlotType.Particles:
                ParticlesIdentifier = ItemIdentifier.None;
                RefreshParticlesDisplay();
                break;
        }
    }

    /// <summary>
    /// Rebuilds all six equipment identifiers from a full dictionary, with missing slots as None,
    /// then redraws everything.
    /// </summary>
    private void OnPlayerEquipmentChanged(Dictionary<EquipmentSlotType, EquipmentItem> equipment)
    {
        UpdateEquipmentSprites(
            equipment.TryGetValue(EquipmentSlotType.Headwear, out var headwear) ? headwear.Identifier : ItemIdentifier.None,
            equipment.TryGetValue(EquipmentSlotType.Top, out var top) ? top.Identifier : ItemIdentifier.None,
            equipment.TryGetValue(EquipmentSlotType.Bottom, out var bottom) ? bottom.Identifier : ItemIdentifier.None,
            equipment.TryGetValue(EquipmentSlotType.Weapon, out var weapon) ? weapon.Identifier : ItemIdentifier.None,
            equipment.TryGetValue(EquipmentSlotType.Gloves, out var gloves) ? gloves.Identifier : ItemIdentifier.None,
            equipment.TryGetValue(EquipmentSlotType.Shoes, out var shoes) ? shoes.Identifier : ItemIdentifier.None
            );

        // A full redraw also recomputes hair state once.
        RefreshSpriteDisplay();
    }

    /// <summary>
    /// Stores one equipment item and redraws its layer; if a cosmetic occupies that slot, the
    /// refresh still draws the cosmetic and the equipment only appears once it is removed.
    /// </summary>
    private void OnPlayerEquipmentEquipped(EquipmentSlotType slotType, EquipmentItem item, int inventorySlotIndex)
    {
        switch (slotType)
        {
            case EquipmentSlotType.Headwear:
                EquipmentHeadwearIdentifier = item.Identifier;
                // Headwear refreshes hair too, as the equipment can decide hair state when no
                // cosmetic headwear is set.
                RefreshHeadwearDisplay(true);
                break;
            case EquipmentSlotType.Top:
                EquipmentTopIdentifier = item.Identifier;
                RefreshTopDisplay();
                break;
            case EquipmentSlotType.Bottom:
                EquipmentBottomIdentifier = item.Identifier;
                RefreshBottomDisplay();
                break;
            case EquipmentSlotType.Weapon:
                EquipmentWeaponIdentifier = item.Identifier;
                RefreshWeaponDisplay();
                break;
            case EquipmentSlotType.Gloves:
                EquipmentGlovesIdentifier = item.Identifier;
                RefreshGlovesDisplay();
                break;
            case EquipmentSlotType.Shoes:
                EquipmentShoesIdentifier = item.Identifier;
                RefreshShoesDisplay();
                break;
        }
    }
    /// <summary>
    /// Clears one equipment slot to None and redraws that layer; unlisted slot types are ignored.
    /// </summary>
    private void OnPlayerEquipmentUnequipped(EquipmentSlotType slotType, int? inventorySlotIndex)
    {
        switch (slotType)
        {
            case EquipmentSlotType.Headwear:
                EquipmentHeadwearIdentifier = ItemIdentifier.None;
                RefreshHeadwearDisplay(true);
                break;
            case EquipmentSlotType.Top:
                EquipmentTopIdentifier = ItemIdentifier.None;
                RefreshTopDisplay();
                break;
            case EquipmentSlotType.Bottom:
                EquipmentBottomIdentifier = ItemIdentifier.None;
                RefreshBottomDisplay();
                break;
            case EquipmentSlotType.Weapon:
                EquipmentWeaponIdentifier = ItemIdentifier.None;
                RefreshWeaponDisplay();
                break;
            case EquipmentSlotType.Gloves:
                EquipmentGlovesIdentifier = ItemIdentifier.None;
                RefreshGlovesDisplay();
                break;
            case EquipmentSlotType.Shoes:
                EquipmentShoesIdentifier = ItemIdentifier.None;
                RefreshShoesDisplay();
                break;
        }
    }

    /// <summary>
    /// Applies the new skin tone, face and hair at once; the hair layers' visibility still comes
    /// from the last RefreshHairState.
    /// </summary>
    private void OnPlayerSpriteDataChanged(SkinTone skinTone, FaceStyle faceStyle, MouthStyle mouthStyle, EyeColor eyeColor, HairStyle hairStyle, HairColor hairColor)
    {
        UpdatePlayerSkinTone(skinTone);
        UpdatePlayerFace(faceStyle, mouthStyle, eyeColor);
        UpdatePlayerHair(hairStyle, hairColor);
    }
}

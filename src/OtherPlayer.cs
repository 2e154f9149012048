/*
 * Represents another networked player in the world. It keeps their id, class and facing, and
 * drives an OtherPlayerSprite from a full snapshot or from small updates. InitializePlayerData
 * applies the snapshot and only then shows the node, which _Ready hides. Later calls each patch
 * one part (animation, body look, one equipment or cosmetic slot) and refresh only that layer.
 * Death state and summoned spirits are passed to the shared EnemySpirits node keyed by PlayerId,
 * party events from Events toggle the name's party banner, and spell release and death are raised
 * again as C# events.
 */
using Godot;

public partial class OtherPlayer : Node2D, ISpellCaster
{
	// Offset for positioning relative to the sprite center -- required for casting
	private static readonly Vector2 _positionOffset = new Vector2(0, -25);

	/// <summary>
	/// Last death state sent to EnemySpirits, so SetOtherPlayerSpiritDead runs only when the state
	/// flips, not on every animation update.
	/// </summary>
	private bool _isSpiritDead;

	/// <summary>
	/// Key for EnemySpirits and party lookups; it keeps its default of 0 until InitializePlayerData
	/// gets past its display check.
	/// </summary>
	public long PlayerId;
	public CharacterClass CharacterClass { get; private set; }
	public PlayerOrientation Orientation { get; private set; }

	private EnemySpirits _enemySpirits;
	private Player _player;

	[Export] public OtherPlayerSprite Sprite;
	[Export] private PlayerName _playerName;

	public delegate void PlayerDiedEventHandler();
	public delegate void SpellReleasedEventHandler(SpellIdentifier spellIdentifier);

	public event PlayerDiedEventHandler PlayerDied;
	public event SpellReleasedEventHandler SpellReleased;

	public override void _Ready()
	{
		_playerName?.SetZIndex((int)EntityZIndex.OtherPlayerNames);
		// Stays hidden until InitializePlayerData has set position and appearance, so a half-built
		// player is never drawn.
		Hide();
		Sprite?.PlayFaceAnimation(PlayerFaceAnimation.Neutral);
		Sprite?.PlayBodyAnimation(PlayerBodyAnimation.Idle, true);
		_enemySpirits = GetNode<EnemySpirits>(NodePaths.EnemySpirits);
		_player = GetNode<Player>(NodePaths.Player);
		// These handlers on the static Events hub must be removed in _ExitTree, or the hub would
		// keep calling into a node that has left the tree.
		Events.PartyCreated += OnPartyCreated;
		Events.PartyMemberChanged += OnPartyMemberChanged;
		Events.PartyWithdrawn += OnPartyWithdrawn;
	}

	public override void _ExitTree()
	{
		Events.PartyCreated -= OnPartyCreated;
		Events.PartyMemberChanged -= OnPartyMemberChanged;
		Events.PartyWithdrawn -= OnPartyWithdrawn;
	}

	public void InitializePlayerData(PlayerDisplayData displayData)
	{
		// With no display, nothing is applied: PlayerId stays unset and the node stays hidden.
		if (Sprite?.Display == null) return;
		PlayerId = displayData.PlayerId;
		CharacterClass = displayData.CharacterClass;

		if (displayData.CharacterName != null)
			_playerName?.SetText(displayData.CharacterName);

		// Set initial position
		SetEffectiveGlobalPosition(new Vector2(displayData.GlobalPositionX, displayData.GlobalPositionY));

		// Set initial animations
		Sprite.Display.PlayFaceAnimation(displayData.InitialFaceAnimation);
		// The flag tells the body animation whether to play or hold, as sent in the snapshot.
		Sprite.Display.PlayBodyAnimation(displayData.InitialBodyAnimation, displayData.InitialBodyAnimationIsPlaying);

		// Set initial sprite data
		Sprite.Display.UpdatePlayerSkinTone(displayData.SkinTone);
		Sprite.Display.UpdatePlayerFace(displayData.FaceStyle, displayData.MouthStyle, displayData.EyeColor);
		Sprite.Display.UpdatePlayerHair(displayData.HairStyle, displayData.HairColor);

		// Set initial equipment
		Sprite.Display.UpdateEquipmentSprites(
			displayData.EquipmentHeadwearIdentifier,
			displayData.EquipmentTopIdentifier,
			displayData.EquipmentBottomIdentifier,
			displayData.EquipmentWeaponIdentifier,
			displayData.EquipmentGlovesIdentifier,
			displayData.EquipmentShoesIdentifier);

		// Set initial cosmetics
		Sprite.Display.UpdateCosmeticSprites(
			displayData.CosmeticHeadwearData,
			displayData.CosmeticAccessoryOneData,
			displayData.CosmeticAccessoryTwoData,
			displayData.CosmeticTopData,
			displayData.CosmeticBottomData,
			displayData.CosmeticShoesData,
			displayData.CosmeticWeaponData,
			displayData.CosmeticGlovesData,
			displayData.NameCosmeticColor,
			displayData.ParticlesItemIdentifier);

		// Runs after every skin, face, hair, equipment and cosmetic value is set, so one redraw
		// uses the whole new state.
		Sprite.Display.RefreshSpriteDisplay();

		// Set initial enemy spirit
		if (displayData.ActiveEnemySpirit.Item1 != EnemyIdentifier.None)
			UpdateSummonedSpirit(displayData.ActiveEnemySpirit.Item1, displayData.ActiveEnemySpirit.Item2);

		// The banner shows only if the local player's party state exists and lists this id; a null
		// anywhere in the chain gives false.
		_playerName?.DisplayPartyBanner(_player?.PartyHandler.PartyState?.ActivePlayers.ContainsKey(displayData.PlayerId) ?? false);
		Show();
	}

	public void SetCharacterClass(CharacterClass characterClass)
	{
		CharacterClass = characterClass;
		// Only the class effect layer is redrawn; body and equipment sprites are left as they are.
		Sprite?.Display?.RefreshEffectDisplay(characterClass);
	}

	public void UpdateAnimation(PlayerFaceAnimation faceAnimation, PlayerBodyAnimation bodyAnimation, PlayerOrientation orientation, bool isActive)
	{
		Orientation = orientation;
		Sprite?.PlayFaceAnimation(faceAnimation);
		Sprite?.PlayBodyAnimation(bodyAnimation, isActive);

		// Set spirit animation if player is dead
		var isSpiritDead = bodyAnimation == PlayerBodyAnimation.Death;
		// Only changes are forwarded: going from Death to Idle turns true into false and tells
		// EnemySpirits once, while repeated Death updates send nothing more.
		if (isSpiritDead != _isSpiritDead)
		{
			_isSpiritDead = isSpiritDead;
			_enemySpirits?.SetOtherPlayerSpiritDead(PlayerId, isSpiritDead);
		}

		// Facing left mirrors the sprite; every other orientation draws it unflipped.
		Sprite?.FlipSprite(Orientation == PlayerOrientation.Left);

		Sprite?.Shadow?.Update();
	}

	// Sprite changes (Race, Hair, Face)
	public void ProcessSpriteDataChanged(SkinTone skinTone, FaceStyle faceStyle, MouthStyle mouthStyle, EyeColor eyeColor, HairStyle hairStyle, HairColor hairColor)
	{
		Sprite?.Display?.UpdatePlayerSkinTone(skinTone);
		Sprite?.Display?.UpdatePlayerFace(faceStyle, mouthStyle, eyeColor);
		Sprite?.Display?.UpdatePlayerHair(hairStyle, hairColor);

		Sprite?.Display?.RefreshSpriteDisplay();
	}

	// Any change related to a specific equipment item (new item or remove item)
	public void ProcessEquipmentSlotChanged(EquipmentSlotType slotType, ItemIdentifier itemIdentifier)
	{
		if (Sprite?.Display == null) return;
		// Each slot stores the new item on the display and redraws only that layer. An equipment
		// slot and the cosmetic slot of the same kind share one refresh call, so either change
		// redraws the combined layer. A slot type not listed changes nothing.
		switch (slotType)
		{
			case EquipmentSlotType.Headwear:
				Sprite.Display.EquipmentHeadwearIdentifier = itemIdentifier;
				Sprite.Display.RefreshHeadwearDisplay(true);
				break;
			case EquipmentSlotType.Top:
				Sprite.Display.EquipmentTopIdentifier = itemIdentifier;
				Sprite.Display.RefreshTopDisplay();
				break;
			case EquipmentSlotType.Bottom:
				Sprite.Display.EquipmentBottomIdentifier = itemIdentifier;
				Sprite.Display.RefreshBottomDisplay();
				break;
			case EquipmentSlotType.Weapon:
				Sprite.Display.EquipmentWeaponIdentifier = itemIdentifier;
				Sprite.Display.RefreshWeaponDisplay();
				break;
			case EquipmentSlotType.Gloves:
				Sprite.Display.EquipmentGlovesIdentifier = itemIdentifier;
				Sprite.Display.RefreshGlovesDisplay();
				break;
			case EquipmentSlotType.Shoes:
				Sprite.Display.EquipmentShoesIdentifier = itemIdentifier;
				Sprite.Display.RefreshShoesDisplay();
				break;
		}
	}

	// Any change related to a specific cosmetic item (new item, remove item or color change)
	public void ProcessCosmeticSlotChanged(CosmeticSlotType slotType, ItemIdentifier itemIdentifier, CosmeticColor cosmeticColor)
	{
		if (Sprite?.Display == null) return;
		// NameStyle uses only the colour and Particles only the item id. Accessory one and two
		// both redraw the accessories layer together.
		switch (slotType)
		{
			case CosmeticSlotType.Headwear:
				Sprite.Display.CosmeticHeadwearData = new(itemIdentifier, cosmeticColor);
				Sprite.Display.RefreshHeadwearDisplay(true);
				break;
			case CosmeticSlotType.AccessoryOne:
				Sprite.Display.CosmeticAccessoryOneData = new(itemIdentifier, cosmeticColor);
				Sprite.Display.RefreshAccessoriesDisplay(true);
				break;
			case CosmeticSlotType.AccessoryTwo:
				Sprite.Display.CosmeticAccessoryTwoData = new(itemIdentifier, cosmeticColor);
				Sprite.Display.RefreshAccessoriesDisplay(true);
				break;
			case CosmeticSlotType.Top:
				Sprite.Display.CosmeticTopData = new(itemIdentifier, cosmeticColor);
				Sprite.Display.RefreshTopDisplay();
				break;
			case CosmeticSlotType.Bottom:
				Sprite.Display.CosmeticBottomData = new(itemIdentifier, cosmeticColor);
				Sprite.Display.RefreshBottomDisplay();
				break;
			case CosmeticSlotType.Weapon:
				Sprite.Display.CosmeticWeaponData = new(itemIdentifier, cosmeticColor);
				Sprite.Display.RefreshWeaponDisplay();
				break;
			case CosmeticSlotType.Gloves:
				Sprite.Display.CosmeticGlovesData = new(itemIdentifier, cosmeticColor);
				Sprite.Display.RefreshGlovesDisplay();
				break;
			case CosmeticSlotType.Shoes:
				Sprite.Display.CosmeticShoesData = new(itemIdentifier, cosmeticColor);
				Sprite.Display.RefreshShoesDisplay();
				break;
			case CosmeticSlotType.NameStyle:
				Sprite.Display.NameStyleCosmeticColor = cosmeticColor;
				Sprite.Display.RefreshNameDisplay();
				break;
			case CosmeticSlotType.Particles:
				Sprite.Display.ParticlesIdentifier = itemIdentifier;
				Sprite.Display.RefreshParticlesDisplay();
				break;
		}
	}

	// PROCESSING

	public Vector2 SpellCastGlobalPosition => GetGlobalPosition() + PlayerData.GetCastingOffset(Orientation) + _positionOffset;

	// Used to set the effective global position of the player, accounting for the spell cast offset.
	public void SetEffectiveGlobalPosition(Vector2 position) =>
		SetGlobalPosition(position - _positionOffset);

	public void ReleaseSpell(SpellIdentifier spellIdentifier)
	{
		// Raised with no check; listeners decide what a released spell does.
		SpellReleased?.Invoke(spellIdentifier);
	}

	public void ProcessDeath()
	{
		PlayerDied?.Invoke();
	}

	public void UpdateSummonedSpirit(EnemyIdentifier enemyIdentifier, int movementSpeed)
	{
		// Passes this node together with the enemy and speed, so EnemySpirits can link the spirit
		// to this player.
		_enemySpirits?.SetOtherPlayerSpirit(this, enemyIdentifier, movementSpeed);
	}
	
	private void OnPartyCreated(PartyState partyState)
	{
		// Ignored unless the new party lists this player.
		if (!partyState.ActivePlayers.ContainsKey(PlayerId)) return;
		_playerName?.DisplayPartyBanner(true);
	}
	
	private void OnPartyMemberChanged(PartyChangeType partyChangeType, long partyMemberId, string characterName)
	{
		if (partyMemberId != PlayerId) return;
		// Only changes for this player's id count: PlayerJoined shows the banner, and any other
		// change type hides it.
		_playerName?.DisplayPartyBanner(partyChangeType == PartyChangeType.PlayerJoined);
	}
	
	private void OnPartyWithdrawn()
	{
		// A withdrawn party hides the banner on every other player, whatever their id.
		_playerName?.DisplayPartyBanner(false);
	}
	
	// Show / hide OtherPlayer sprites (Think off-screen or via Camera2D)

	private void OnVisibleOnScreenNotifier2DScreenEntered()
	{
		// Only the sprite child is shown or hidden here; the node itself and its name label are
		// left alone.
		Sprite?.Show();
	}

	private void OnVisibleOnScreenNotifier2DScreenExited()
	{
		// Hides the sprite once this player leaves the screen, so it is not drawn while
		// off-screen.
		Sprite?.Hide();
	}
}

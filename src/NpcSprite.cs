/*
 * Drives an NPC's animated sprite: it sizes the click area, collision circle, shadow, name label
 * and floating icon row from the first idle frame, then keeps quest and merchant icons in step
 * with the player's quests. Initialize must run first, because until it sets the template the
 * interaction and quest handlers return early. Global Events feed quest changes into two cached
 * quest collections, and UpdateNpcIcons turns those into an expected icon set that it diffs
 * against the icons already shown. A click on the area or a double click on an icon calls
 * Interact, which raises an interaction event with the cached quests. The matching end event
 * returns the sprite to idle.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class NpcSprite : AnimatedSprite2D
{
	#region variables
	public const string NodeName = nameof(NpcSprite);
	/// <summary>
	/// Subtracted from both frame dimensions before the collision radius and the click-area, icon
	/// and label offsets are derived.
	/// </summary>
	private const int SpritePadding = 2;
	
	/// <summary>
	/// Loaded once and shared by every NpcSprite, with cache reuse.
	/// </summary>
	private static readonly PackedScene _npcIconScene =
		ResourceLoader.Load<PackedScene>("res://entities/interactables/npc_sprite/npc_icon/npc_icon.tscn", null, ResourceLoader.CacheMode.Reuse);
	private static readonly StringName _idleAnimationName = new("Idle");
	private static readonly StringName _interactAnimationName = new("Interact");
	private static readonly StringName _shaderEnabledParameterName = new("enabled");
	
	[Export]
	private Control _clickableArea;
	[Export]
	private CollisionShape2D _collisionShape;
	[Export]
	private HBoxContainer _iconContainer;
	[Export]
	private Label _nameLabel;
	/// <summary>
	/// Base Y of the icon row, set in Initialize. _PhysicsProcess bobs the row around it.
	/// </summary>
	private float _iconYOffset;
	/// <summary>
	/// Icon types currently added as children. Each icon node is named after its enum value so
	/// RemoveIcon can find it.
	/// </summary>
	private HashSet<NpcIcon.IconType> _activeIcons = new();
	private NpcTemplate _npcTemplate;
	private Player _player;
	[Export]
	private StaticShadow _shadow;
	private double _time;
	private List<QuestIdentifier> _availableQuests = new();
	private HashSet<QuestIdentifier> _completableQuests = new();
	#endregion

	#region setup
	public override void _Ready()
	{
		_nameLabel?.SetZIndex((int)EntityZIndex.NpcNames);
		ZIndex = (int)EntityZIndex.Npcs;
		SetName(NodeName);
		_clickableArea?.SetZIndex((int)EntityZIndex.NpcClickableArea);
		_player = GetNode<Player>(NodePaths.Player);
		// These handlers are static-event subscriptions, so _ExitTree must remove them or a freed
		// node would keep receiving calls.
		Events.NpcInteractionEnded += OnNpcInteractionEnded;
		Events.PlayerQuestsChanged += OnPlayerQuestsChanged;
		Events.PlayerActiveQuestsChanged += OnPlayerActiveQuestsChanged;
	}

	public override void _ExitTree() {
		Events.NpcInteractionEnded -= OnNpcInteractionEnded;
		Events.PlayerQuestsChanged -= OnPlayerQuestsChanged;
		Events.PlayerActiveQuestsChanged -= OnPlayerActiveQuestsChanged;
	}

	public override void _PhysicsProcess(double delta)
	{
		_time += delta;
		// Sin(4 * t) moves the row up to 1 pixel either side of the base offset, with a period of
		// about 1.57 seconds.
		_iconContainer?.SetPosition(_iconContainer.Position with { Y = _iconYOffset + (float)Math.Sin(4 * _time) + 0 });
	}

	/// <summary>
	/// Returns false and hides the sprite when no frames exist. The template then stays null, so
	/// the quest and interaction code stays inactive.
	/// </summary>
	public bool Initialize(NpcIdentifier npcIdentifier)
	{
		var spriteFrames = NpcDisplayHandler.GetNpcSpriteFrames(npcIdentifier);
		if (spriteFrames == null)
		{
			Hide();
			return false;
		}
		SpriteFrames = spriteFrames;
		FlipH = NpcDisplayHandler.GetNpcSpriteIsFlipped(npcIdentifier);
		Play(_idleAnimationName);
		
		var firstFrameTexture = spriteFrames.HasAnimation(_idleAnimationName) ? spriteFrames.GetFrameTexture(_idleAnimationName, 0) : null;
		if (firstFrameTexture != null)
		{
			// Example with a 34x34 frame: the width and height become 32, the click area is 34x34
			// at (-16, -16), the circle radius is 16, the icon offset is -16 - 35 = -51, and the
			// label Y is 16 + 6 = 22.
			var spriteWidth = firstFrameTexture.GetWidth() - SpritePadding;
			var spriteHeight = firstFrameTexture.GetHeight() - SpritePadding;
			_clickableArea?.SetSize(firstFrameTexture.GetSize());
			_clickableArea?.SetPosition(new Vector2(-spriteWidth / 2.0f, -spriteHeight / 2.0f));
			((CircleShape2D)_collisionShape?.GetShape())?.SetRadius(Math.Max(spriteHeight, spriteWidth) / 2.0f);
			var iconYOffset = Mathf.RoundToInt(spriteHeight / 2.0f);
			_iconYOffset = (-iconYOffset) - 35;
			_iconContainer?.SetPosition(_iconContainer.Position with { Y = _iconYOffset });
			_shadow?.AdjustToSprite(firstFrameTexture);
			_nameLabel?.SetPosition(_nameLabel.GetPosition() with { Y = Mathf.RoundToInt(spriteHeight / 2.0f) + 6 });
		}
		
		_npcTemplate = NpcData.GetNpcTemplate(npcIdentifier);
		
		var displayName = NpcDisplayHandler.GetNpcName(npcIdentifier);

		if (!string.IsNullOrEmpty(displayName))
		{
			_nameLabel?.SetText(displayName);
			_nameLabel?.Show();
		}
		else
		{
			_nameLabel?.Hide();
		}
		return true;
	}
	#endregion
	
	#region icons
	private void DisplayIcon(NpcIcon.IconType iconType)
	{
		// Named after the enum value so that RemoveIcon can look it up by the same string.
		var icon = _npcIconScene.Instantiate<NpcIcon>();
		icon.SetName(iconType.ToString());
		icon.GuiInput += OnQuestIconGuiInput;
		_iconContainer?.AddChild(icon);
		icon.Display(iconType);
	}
	private void RemoveIcon(NpcIcon.IconType iconType)
	{
		// QueueFree is deferred, so the node stays in the container until the end of the frame.
		_iconContainer?.GetNodeOrNull<NpcIcon>(iconType.ToString())?.QueueFree();
	}
	#endregion
	
	#region interaction
	public void Interact()
	{
		if (_npcTemplate == null) return;
		// A null player compares as not true, so it also blocks interaction.
		if (_player?.CanInteract != true) return;
		
		// Passes the cached collections themselves. The available list is replaced on each full
		// update, while the completable set may be changed in place.
		Events.InvokeNpcInteractionInitiated(_npcTemplate, _availableQuests, _completableQuests);
		DisplayInteract();
	}
	public void DisplayInteract()
	{
		// If the frames have no Interact animation, the current animation keeps playing.
		if (SpriteFrames.HasAnimation(_interactAnimationName))
			Play(_interactAnimationName);
	}
	public void DisplayIdle() => Play(_idleAnimationName);
	#endregion

	#region process quests
	/// <summary>
	/// Lets a caller push the current quest state at once instead of waiting for the next event.
	/// </summary>
	public void ProcessPlayerQuests(PlayerQuestHandler questHandler) =>
		OnPlayerQuestsChanged(questHandler.AvailableQuests, questHandler.ActiveQuests, questHandler.CompletedQuests);
	#endregion

	#region ui
	public void SetIconsVisible(bool visible = true)
	{
		_iconContainer?.SetVisible(visible);
	}
	#endregion
	
	#region events
	private void OnPlayerQuestsChanged(
		HashSet<QuestIdentifier> availableQuests,
		Dictionary<QuestIdentifier, List<QuestObjective>> activeQuests,
		HashSet<QuestIdentifier> completedQuests)
	{
		if (_npcTemplate == null) return;
		
		// Available quests keep the template's order. An active quest with no objectives counts as
		// completable, because All on an empty list is true.
		_availableQuests = _npcTemplate.InitiableQuests.Where(availableQuests.Contains).ToList();
		_completableQuests = _npcTemplate.CompletableQuests.Where(quest => activeQuests.ContainsKey(quest) && activeQuests[quest].All(objective => objective.Completed)).ToHashSet();
		
		UpdateNpcIcons();
	}
	private void OnPlayerActiveQuestsChanged(Dictionary<QuestIdentifier, List<QuestObjective>> activeQuests)
	{
		if (_npcTemplate == null) return;
		
		// Only quests present in the dictionary are changed. A quest that is no longer active
		// stays in the set until the next full quest update.
		foreach (var activeQuest in activeQuests.Where(activeQuest => _npcTemplate.CompletableQuests.Contains(activeQuest.Key)))
			if (activeQuest.Value.All(objective => objective.Completed))
				_completableQuests.Add(activeQuest.Key);
			else
				_completableQuests.Remove(activeQuest.Key);
		
		UpdateNpcIcons();
	}
	private void OnClickableAreaGuiInput(InputEvent inputEvent)
	{
		// Marking the input handled stops the click from also reaching nodes behind the NPC.
		if (inputEvent is not InputEventMouseButton { ButtonIndex: MouseButton.Left }) return;
		Interact();
		GetViewport().SetInputAsHandled();
	}
	private void OnClickableAreaMouseEntered()
	{
		// Hover toggles the shader's enabled parameter. Without a ShaderMaterial this does
		// nothing.
		if (Material is not ShaderMaterial shaderMaterial) return;
		shaderMaterial.SetShaderParameter(_shaderEnabledParameterName, true);
	}
	private void OnClickableAreaMouseExited()
	{
		if (Material is not ShaderMaterial shaderMaterial) return;
		shaderMaterial.SetShaderParameter(_shaderEnabledParameterName, false);
	}
	private void OnNpcInteractionEnded(NpcIdentifier npcIdentifier)
	{
		// The end event reaches every NPC, so only the one whose identifier matches reacts.
		if (_npcTemplate?.NpcIdentifier != npcIdentifier) return;

		// Storage chests play the interact animation in reverse instead of switching straight to
		// idle.
		if (_npcTemplate.NpcType == NpcType.StorageChest)
			PlayBackwards(_interactAnimationName);
		else
			Play(_idleAnimationName);
	}
	private void UpdateNpcIcons()
	{
		var expectedIcons = new HashSet<NpcIcon.IconType>();
		
		if (_npcTemplate == null) return;
		
		// At most one quest icon is chosen, by priority: completable, then available, then
		// general. One type icon may be added after it.
		if (_completableQuests.Count > 0)
			expectedIcons.Add(NpcIcon.IconType.QuestCompletable);
		else if (_availableQuests.Count > 0)
			expectedIcons.Add(NpcIcon.IconType.QuestAvailable);
		else if (_npcTemplate.InitiableQuests.Count > 0 || _npcTemplate.CompletableQuests.Count > 0)
			expectedIcons.Add(NpcIcon.IconType.GeneralQuest);

		switch (_npcTemplate.NpcType)
		{
			case NpcType.CosmeticsMerchant:
				expectedIcons.Add(NpcIcon.IconType.CosmeticsMerchant);
				break;
			case NpcType.FurnitureMerchant:
				expectedIcons.Add(NpcIcon.IconType.FurnitureMerchant);
				break;
			case NpcType.StorageChest:
				expectedIcons.Add(NpcIcon.IconType.StorageChest);
				break;
			default:
				if (MerchantHandler.GetMerchantInventory(_npcTemplate.NpcIdentifier)?.Count > 0)
					expectedIcons.Add(NpcIcon.IconType.GeneralMerchant);
				break;
		}
		
		// Example: the active icons are {QuestAvailable, GeneralMerchant} and the expected icons
		// are {QuestCompletable, GeneralMerchant}. QuestAvailable is removed, QuestCompletable is
		// added, and the merchant icon is left untouched.
		var obsoleteIcons = _activeIcons.Except(expectedIcons).ToHashSet();
		var iconsToDisplay = expectedIcons.Except(_activeIcons).ToHashSet();
		
		foreach (var iconType in obsoleteIcons)
			RemoveIcon(iconType);
		foreach (var iconType in iconsToDisplay)
			DisplayIcon(iconType);
		
		_activeIcons = expectedIcons;
	}
	private void OnQuestIconGuiInput(InputEvent inputEvent)
	{
		// Quest icons react only to a double click, unlike the clickable area.
		if (inputEvent is not InputEventMouseButton { DoubleClick: true }) return;
		Interact();
		GetViewport().SetInputAsHandled();
	}
	#endregion
}

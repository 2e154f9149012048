/*
 * Applies server-driven world state to the Godot scene and relays some of it to other nodes. A map
 * change runs through the map container, area effects, ambience, player spawn and visual layers,
 * then announces the new map. Furniture messages are passed on through C# events. A set of
 * completed dungeon stages decides when a map gets activated. Handlers on the global Events hub
 * are added in _Ready and removed in _ExitTree; they play or queue cutscenes and show or remove
 * key prompts named by trigger identifier.
 */
using Godot;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.Json;

public partial class GameWorld : Node
{
	/// <summary>
	/// The furniture Process methods below only raise these events; the null-conditional invoke
	/// makes each one a no-op when nothing has subscribed.
	/// </summary>
	public delegate void FurnitureItemsLoadedEventHandler(Dictionary<string, FurnitureItem> furnitureItems);
	public delegate void FurnitureItemPlacementFailedEventHandler(string uniqueIdentifier);
	public delegate void OtherPlayerFurnitureItemAddedEventHandler(string uniqueIdentifier, FurnitureItem furnitureItem);
	public delegate void OtherPlayerFurnitureItemRemovedEventHandler(string uniqueIdentifier);
	public delegate void FurnitureItemRemovalConfirmedEventHandler(string uniqueIdentifier, bool success);
	public event FurnitureItemsLoadedEventHandler FurnitureItemsLoaded;
	public event FurnitureItemPlacementFailedEventHandler FurnitureItemPlacementFailed;
	public event FurnitureItemRemovalConfirmedEventHandler FurnitureItemRemovalConfirmed;
	public event OtherPlayerFurnitureItemAddedEventHandler OtherPlayerFurnitureItemAdded;
	public event OtherPlayerFurnitureItemRemovedEventHandler OtherPlayerFurnitureItemRemoved;

	[Export] public AmbientAudioPlayer AmbientAudioPlayer;
    /// <summary>
    /// Static, so it is shared by every GameWorld; _Ready fills it only while it is still null, and
    /// later instances reuse the first node found.
    /// </summary>
    public static BackgroundMusic BackgroundMusic;
    [Export] private AreaEffects _areaEffects;
    [Export] private BackgroundContainer _backgroundContainer;
    [Export] private DamageNumbers _damageNumbers;
    [Export] private Enemies _enemies;
    [Export] private EnvironmentCritters _environmentCritters;
    [Export] private WorldBrightness _worldBrightness;
    [Export] private WorldLighting _worldLighting;
    /// <summary>
    /// Holds at most one pending cutscene; a second trigger during the same transition overwrites
    /// the first.
    /// </summary>
    private Cutscene? _queuedCutscene;
	[Export] private SkyLayer _skyLayer;
	[Export] public required CanvasLayer CutsceneLayer;
	/// <summary>
	/// Dungeon maps whose stage is done, used to activate a map on entry; cleared whenever a
	/// non-dungeon map loads.
	/// </summary>
	private readonly HashSet<MapIdentifier> _completedDungeonMaps = [];
	public bool IsMapOwner;
    [Export] public required MapContainer MapContainer;
	public MapIdentifier MapIdentifier;
	[Export] public CanvasLayer MinimapLayer;
	[Export] public required Player Player;
    [Export] public required PlayerCamera PlayerCamera;
    [Export] public required UserInterface UserInterface;

	/// <summary>
	/// These are properties, so each access calls ResourceLoader again; Reuse returns the already
	/// cached scene instead of reloading it.
	/// </summary>
	private static PackedScene _keyDisplayScene => ResourceLoader.Load<PackedScene>("res://user_interface/key_display/key_display.tscn", cacheMode: ResourceLoader.CacheMode.Reuse);
	private static PackedScene _movementKeysDisplayScene => ResourceLoader.Load<PackedScene>("res://user_interface/key_display/movement_keys_display/movement_keys_display.tscn", cacheMode: ResourceLoader.CacheMode.Reuse);
	private static PackedScene _jumpDownKeysDisplayScene => ResourceLoader.Load<PackedScene>("res://user_interface/key_display/jump_down_keys_display/jump_down_keys_display.tscn", cacheMode: ResourceLoader.CacheMode.Reuse);

	public override void _Ready()
    {
	    Events.CutsceneTriggered += OnCutsceneTriggered;
	    Events.EventTriggerEntered += OnEventTriggerEntered;
	    Events.EventTriggerExited += OnEventTriggerExited;
	    Events.SceneTransitionCompleted += OnSceneTransitionCompleted;

		// Resolved once per process because the field is static.
		BackgroundMusic ??= GetNode<BackgroundMusic>(NodePaths.BackgroundMusic);
    }

    public override void _ExitTree()
    {
	    Events.CutsceneTriggered -= OnCutsceneTriggered;
	    Events.EventTriggerEntered -= OnEventTriggerEntered;
	    Events.EventTriggerExited -= OnEventTriggerExited;
	    Events.SceneTransitionCompleted -= OnSceneTransitionCompleted;
    }

    /// <summary>
    /// Skipped silently when the enemies node is unset or no enemy has that id.
    /// </summary>
    public void DisplayPlayerDamageOnEnemy(ulong enemyUniqueIdentifier, (int, bool)[] damage)
    {
	    var enemy = _enemies?.GetEnemyById(enemyUniqueIdentifier);
	    if (enemy is null) return;

        _damageNumbers?.DisplayEnemyDamage(damage, enemy.GetGlobalPosition());
    }

    /// <summary>
    /// If MapContainer rejects the map it returns null, and the method exits before MapIdentifier,
    /// IsMapOwner or any other system changes.
    /// </summary>
    public void ProcessMapChange(MapIdentifier mapIdentifier, Vector2 mapPosition, Vector2 spawnPosition, bool isMapOwner, List<AreaEffectProperties> areaEffects, HashSet<string> openChests, DungeonIdentifier dungeonIdentifier)
    {
	    var map = MapContainer.ProcessNewMap(mapIdentifier, mapPosition, openChests);
	    if (map is null) return;

	    MapIdentifier = mapIdentifier;
	    IsMapOwner = isMapOwner;

	    // For a dungeon map, a stage already marked complete is activated at once, so re-entering
	    // a cleared map doesn't lock it again.
	    if (dungeonIdentifier is DungeonIdentifier.None) _completedDungeonMaps.Clear();
	    else if (_completedDungeonMaps.Contains(mapIdentifier)) MapContainer.ActivateMap();

	    _areaEffects?.ProcessNewMap(areaEffects);
	    AmbientAudioPlayer?.PlayMapAmbience(mapIdentifier, false);

	    Player.SpawnInNewMap(spawnPosition);

	    _backgroundContainer?.ProcessNewMap(mapIdentifier);
	    _skyLayer?.ProcessNewMap(mapIdentifier);
        _worldBrightness?.SetBrightness(MapDisplayHandler.GetMapBrightness(mapIdentifier));
        _worldLighting?.SetLighting(MapDisplayHandler.GetMapLighting(mapIdentifier));
        _environmentCritters?.ProcessNewMap(map);

        // Forces a blocking collection of every generation here, so garbage left over from the
        // previous map is reclaimed during the map change.
        GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, blocking: true);

	    // Raised last, so listeners see every world system already updated for the new map.
	    Events.InvokeNewMapLoaded(map);
    }

    public void ProcessPlayerHouseFurnitureItems(Dictionary<string, FurnitureItem> furnitureItems)
    {
	    FurnitureItemsLoaded?.Invoke(furnitureItems);
    }

    public void ProcessPlayerFurnitureItemPlacementFailed(string uniqueIdentifier)
    {
	    FurnitureItemPlacementFailed?.Invoke(uniqueIdentifier);
    }

    public void ProcessOtherPlayerFurnitureItemAdded(string uniqueIdentifier, FurnitureItem furnitureItem)
    {
	    OtherPlayerFurnitureItemAdded?.Invoke(uniqueIdentifier, furnitureItem);
    }

    public void ProcessOtherPlayerFurnitureItemRemoved(string uniqueIdentifier)
    {
	    OtherPlayerFurnitureItemRemoved?.Invoke(uniqueIdentifier);
    }

    public void ProcessPlayerFurnitureItemRemovalConfirmed(string uniqueIdentifier, bool success)
    {
	    FurnitureItemRemovalConfirmed?.Invoke(uniqueIdentifier, success);
    }

    /// <summary>
    /// Restarts progress: after activation from entrance map E, the set is exactly {E}, and the map
    /// activates now if the player is standing on E.
    /// </summary>
    public void ProcessDungeonActivated(MapIdentifier entranceMapIdentifier, DungeonStatAdjustment dungeonStatAdjustment)
    {
	    _completedDungeonMaps.Clear();
	    _completedDungeonMaps.Add(entranceMapIdentifier);
	    UpdateStatAdjustments(dungeonStatAdjustment);

	    if (MapIdentifier == entranceMapIdentifier) MapContainer.ActivateMap();
    }

    /// <summary>
    /// A null adjustment resets both multipliers to 1; they are static on EnemyLookup, so the
    /// values affect every enemy lookup afterwards.
    /// </summary>
    public static void UpdateStatAdjustments(DungeonStatAdjustment dungeonStatAdjustment)
    {
	    EnemyLookup.DungeonEnemyLifeMultiplier = dungeonStatAdjustment?.EnemyLifeMultiplier ?? 1F;
	    EnemyLookup.DungeonBossLifeMultiplier = dungeonStatAdjustment?.BossLifeMultiplier ?? 1F;
    }

    public void ProcessDungeonStageCompleted(MapIdentifier mapIdentifier)
    {
	    // Adding a map twice is harmless because the set ignores duplicates.
	    _completedDungeonMaps.Add(mapIdentifier);
	    if (MapIdentifier == mapIdentifier) MapContainer.ActivateMap();
    }

    private void OnSceneTransitionCompleted()
    {
	    // The queue is cleared inside PlayCutscene, and only once a controller exists for the
	    // cutscene.
	    if (_queuedCutscene.HasValue) PlayCutscene(_queuedCutscene.Value);
    }

    private void OnCutsceneTriggered(Cutscene cutscene)
    {
	    if (SceneController.IsTransitioning) _queuedCutscene = cutscene;
	    else PlayCutscene(cutscene);
    }

    /// <summary>
    /// The identifier becomes the node name, and the when guards stop a second prompt from being
    /// created for the same identifier. The interact key sits 60 units above the trigger:
    /// Vector2.Up is (0, -1), so a trigger at (100, 200) gives (100, 140).
    /// </summary>
    private void OnEventTriggerEntered(EventTrigger trigger, Vector2 globalPosition, string identifier)
    {
	    switch (trigger)
	    {
		    case EventTrigger.DisplayInteractKey when !HasNode(identifier):
			    var keyDisplay = _keyDisplayScene.Instantiate<KeyDisplay>();
			    keyDisplay.SetGlobalPosition(globalPosition + (60F * Vector2.Up));
			    keyDisplay.SetAction(Actions.Interact);
			    keyDisplay.SetName(identifier);
			    keyDisplay.SetZIndex(5);
			    AddChild(keyDisplay);
			    break;
		    // Movement keys go under the UserInterface node rather than the world, so no position
		    // or z-index is set.
		    case EventTrigger.DisplayMovementKeys when !UserInterface.HasNode(identifier):
				var movementKeysDisplay = _movementKeysDisplayScene.Instantiate<MovementKeysDisplay>();
				movementKeysDisplay.SetName(identifier);
				UserInterface.AddChild(movementKeysDisplay);
				break;
		    case EventTrigger.DisplayJumpDownKeys when !HasNode(identifier):
			    var jumpDownKeysDisplay = _jumpDownKeysDisplayScene.Instantiate<JumpDownKeysDisplay>();
			    jumpDownKeysDisplay.SetGlobalPosition(globalPosition);
			    jumpDownKeysDisplay.SetName(identifier);
			    jumpDownKeysDisplay.SetZIndex(5);
			    AddChild(jumpDownKeysDisplay);
			    break;
	    }
    }

    private void OnEventTriggerExited(EventTrigger trigger, string identifier)
    {
	    switch (trigger)
	    {
		    // Looks up the node by the same name and parent used on entry; if nothing matches,
		    // nothing happens. QueueFree defers deletion until the end of the frame.
		    case EventTrigger.DisplayInteractKey when GetNodeOrNull<KeyDisplay>(identifier) is { } keyDisplay: 
			    keyDisplay.QueueFree();
			    break;
		    case EventTrigger.DisplayMovementKeys when UserInterface.GetNodeOrNull<MovementKeysDisplay>(identifier) is { } movementKeysDisplay: 
			    movementKeysDisplay.QueueFree();
			    break;
		    case EventTrigger.DisplayJumpDownKeys when GetNodeOrNull<JumpDownKeysDisplay>(identifier) is { } jumpDownKeysDisplay:
			    jumpDownKeysDisplay.QueueFree();
			    break;
	    }
    }

    private async void PlayCutscene(Cutscene cutscene)
    {
	    var cutsceneController = GetCutsceneController(cutscene);
	    if (cutsceneController is null) return;

	    // Cleared before awaiting, so a transition that completes while the cutscene plays doesn't
	    // start it a second time.
	    _queuedCutscene = null;
	    var success = await cutsceneController.Display();
	    if (!success) return;

	    // Only a display that reports success is saved as viewed.
	    Settings.SaveCutsceneViewed(cutscene);
    }

	/// <summary>
	/// Unmapped cutscenes give null, which PlayCutscene treats as nothing to play.
	/// </summary>
	private CutsceneController GetCutsceneController(Cutscene cutscene) => cutscene switch
    {
        Cutscene.GameWorldEntry => new GameWorldEntryCutsceneController(this),
        Cutscene.ForestGuideIntroduction => new ForestIntroductionCutsceneController(this),
        Cutscene.CaveDungeonIntroduction => new CaveDungeonIntroductionCutsceneController(this),
        _ => null
    };
}

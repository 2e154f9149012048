/*
 * Runs a full-screen fade overlay that covers scene changes and server round trips. Each public
 * Start/Process method or event handler sets up the label, enemy sprite and background colour,
 * records a pending Transition, and calls DisplayLoadingScreen. When its fade-in ends,
 * TransitionScene either swaps the Godot scene or sends a request through Nodes.RpcHandler. The
 * overlay fades out through HideLoadingScreen, called after a scene swap, a response handler, a
 * map-load event or a failed teleport, and CompleteTransition then clears the pending transition
 * and raises the completion event. Event subscriptions are added in _EnterTree and removed in
 * _ExitTree.
 */
using System.Collections.Generic;
using Godot;

public partial class SceneController : CanvasLayer
{
    private const string EnteringGameWorldMessage = "Entering Animus";
    /// <summary>
    /// Colours are packed RGBA32 values with full alpha; the default is used for menu-side
    /// transitions, the other two are picked per region after a map loads.
    /// </summary>
    private static readonly Color _defaultTransitionColor = new(0x170029ffu);
    private static readonly Color _forestTransitionColor = new(0xad5015ffu);
    private static readonly Color _caveTransitionColor = new(0x25102effu);
    /// <summary>
    /// Targets the alpha channel of the background's modulate, which the fade tweens move between 0
    /// and 1.
    /// </summary>
    private static readonly NodePath _alphaNodePath = new("modulate:a");

    private static readonly List<EnemyIdentifier> _enemyIdentifiers =
    [
        EnemyIdentifier.BabySnail,
        EnemyIdentifier.Snail,
        EnemyIdentifier.Skunk,
        EnemyIdentifier.Fox,
        EnemyIdentifier.BabyDeer,
        EnemyIdentifier.Deer,
        EnemyIdentifier.Boar,
    ];

    /// <summary>
    /// Static, so IsTransitioning reflects it globally; null means nothing pending, and
    /// CompleteTransition or CancelTransition resets it to null.
    /// </summary>
    private static Transition? _currentTransition;
    /// <summary>
    /// Only meaningful for Transition.Portal; TransitionScene consumes and clears it.
    /// </summary>
    private static PortalIdentifier? _portalIdentifier;

    [Export]
    private AnimatedSprite2D _enemySprite;
    [Export]
    private Label _loadingLabel;
    [Export]
    private ColorRect _transitionBackground;

    public static bool IsTransitioning =>
        _currentTransition is not null;

    /// <summary>
    /// Next(Count) returns 0 to 6 for the seven entries, so each enemy is equally likely.
    /// </summary>
    private static EnemyIdentifier RandomEnemyIdentifier =>
        _enemyIdentifiers[System.Random.Shared.Next(_enemyIdentifiers.Count)];

    public Scene ActiveScene { get; private set; } = Scene.MainMenu;

    public override void _EnterTree()
    {
        Layer = (int)Global.CanvasLayerIndex.SceneController;
        // Stays hidden until DisplayLoadingScreen shows it; CompleteTransition hides it again.
        Hide();
        Events.NewMapLoaded += OnNewMapLoaded;
        Events.PlayerTeleportInitiated += OnPlayerTeleportInitiated;
        Events.PortalEntered += OnPortalEntered;
    }

    public override void _ExitTree()
    {
        Events.NewMapLoaded -= OnNewMapLoaded;
        Events.PlayerTeleportInitiated -= OnPlayerTeleportInitiated;
        Events.PortalEntered -= OnPortalEntered;
    }

    public void StartTransitionToCharacterSelection()
    {
        // Label and sprite are hidden because a game-world transition may have left them visible;
        // the overlay stays up until ProcessAccountCharactersResponse fades it out.
        _loadingLabel?.Hide();
        _enemySprite?.Hide();
        _transitionBackground?.SetColor(_defaultTransitionColor);
        _currentTransition = Transition.CharacterSelection;
        DisplayLoadingScreen();
    }

    private void TransitionToCharacterSelection()
    {
        GetTree().ChangeSceneToFile("res://scenes/character_selection_screen/character_selection_screen.tscn");
        ActiveScene = Scene.CharacterSelection;
    }

    public void ProcessAccountCharactersResponse(AccountData? accountData)
    {
        var characterSelectionScreen =
            GetNodeOrNull<CharacterSelectionScreen>(NodePaths.CharacterSelectionScreen);

        // If the screen node is missing, the data is dropped but the overlay still fades out.
        characterSelectionScreen?.SetCharacterData(accountData);
        HideLoadingScreen();
    }

    public void ProcessCharacterDeletionResponse(bool success, string characterId)
    {
        var characterSelectionScreen =
            GetNodeOrNull<CharacterSelectionScreen>(NodePaths.CharacterSelectionScreen);

        characterSelectionScreen?.ProcessCharacterDeletionResponse(success, characterId);
    }

    public void StartTransitionToCharacterCreation()
    {
        _loadingLabel?.Hide();
        _enemySprite?.Hide();
        _transitionBackground?.SetColor(_defaultTransitionColor);
        _currentTransition = Transition.CharacterCreation;
        DisplayLoadingScreen();
    }

    private void TransitionToCharacterCreation()
    {
        GetTree().ChangeSceneToFile("res://scenes/character_creation_screen/character_creation_screen.tscn");
        ActiveScene = Scene.CharacterCreation;
        // Fades out right away, because no server response is awaited for this screen.
        HideLoadingScreen();
    }

    public void StartTransitionToGameWorld()
    {
        var randomEnemyIdentifier = RandomEnemyIdentifier;
        var spriteFrames = EnemyData.GetSpriteFramesByIdentifier(randomEnemyIdentifier);

        _enemySprite?.SetSpriteFrames(spriteFrames);
        _enemySprite?.Play(EnemyData.GetAnimationName(EnemyAnimation.Walk));
        _enemySprite?.Show();
        _loadingLabel?.Show();
        _loadingLabel?.SetText(EnteringGameWorldMessage);
        _transitionBackground?.SetColor(_defaultTransitionColor);
        _currentTransition = Transition.GameWorld;
        // The 2-second delay runs after the 0.4-second fade-in, so the scene changes about 2.4
        // seconds after this call; the overlay then stays until ProcessCharacterSelectionResponse.
        DisplayLoadingScreen(2);
    }

    public void ProcessActionFailed(PlayerAction action)
    {
        // Only a failed teleport lifts the overlay, returning the player to the current view.
        if (action is PlayerAction.Teleport)
        {
            HideLoadingScreen();
        }
    }

    private void OnNewMapLoaded(Map map)
    {
        // The chosen colour is applied after the fade-out, so it tints the next transition. For
        // example, a Cave or CaveDungeon map gives the cave colour, and every other region gives
        // the forest colour.
        var regionIdentifier = MapData.GetRegionIdentifierByMapIdentifier(map.MapIdentifier);
        var transitionColor = GetTransitionColorByRegion(regionIdentifier);

        HideLoadingScreen(transitionColor);
    }

    private void TransitionToGameWorld()
    {
        GetTree().ChangeSceneToFile("res://scenes/game_world/game_world.tscn");
        ActiveScene = Scene.GameWorld;
    }

    public void ProcessCharacterSelectionResponse(long playerId, string characterName, CharacterClass characterClass)
    {
        var player = GetNodeOrNull<Player>(NodePaths.Player);
        player?.Initialize(playerId, characterName, characterClass);
        HideLoadingScreen();
    }

    public void StartTransitionToMainMenu()
    {
        _enemySprite?.Hide();
        _loadingLabel?.Hide();
        _transitionBackground?.SetColor(_defaultTransitionColor);
        _currentTransition = Transition.MainMenu;
        DisplayLoadingScreen();
    }

    public void HandleSessionExpired()
    {
        // Keeps the current label, sprite and colour; TransitionScene sets the expired flag before
        // the main menu loads.
        _currentTransition = Transition.Unauthorized;
        DisplayLoadingScreen();
    }

    private void TransitionToMainMenu()
    {
        GetTree().ChangeSceneToFile("res://scenes/main_menu/main_menu.tscn");
        HideLoadingScreen();
        ActiveScene = Scene.MainMenu;
    }

    /// <summary>
    /// Reads _currentTransition only after the optional wait, so a CancelTransition during the wait
    /// leaves null, which matches no case and does nothing.
    /// </summary>
    private async void TransitionScene(float extraDelay = 0)
    {
        if (extraDelay > 0)
        {
            await ToSignal(GetTree().CreateTimer(extraDelay), SceneTreeTimer.SignalName.Timeout);
        }
        
        switch (_currentTransition)
        {
            case Transition.CharacterSelection:
                TransitionToCharacterSelection();
                break;
            case Transition.CharacterCreation:
                TransitionToCharacterCreation();
                break;
            case Transition.GameWorld:
                TransitionToGameWorld();
                break;
            case Transition.Teleport:
                Nodes.RpcHandler?.SendPlayerTeleportRequested();
                break;
            case Transition.MainMenu:
                TransitionToMainMenu();
                break;
            case Transition.Portal:
                // With no stored portal, no request is sent and the overlay stays up.
                if (!_portalIdentifier.HasValue)
                {
                    break;
                }

                Nodes.RpcHandler?.SendPortalEntryRequest(_portalIdentifier.Value);
                // Cleared so a later Portal transition cannot resend a stale identifier.
                _portalIdentifier = null;
                break;
            case Transition.PlayerRespawn:
                Nodes.RpcHandler?.SendPlayerRespawnRequest();
                break;
            case Transition.Unauthorized:
                Global.SessionExpired = true;
                TransitionToMainMenu();
                break;
        }
    }

    private void CompleteTransition(Color? transitionColor)
    {
        Hide();
        _currentTransition = null;
        // The pending transition is already null here, so listeners see IsTransitioning as false.
        Events.InvokeSceneTransitionCompleted();

        // The colour changes while alpha is 0, so it only shows on the next fade-in.
        if (transitionColor.HasValue)
        {
            _transitionBackground?.SetColor(transitionColor.Value);
        }
    }

    private void DisplayLoadingScreen(float extraDelay = 0)
    {
        Show();

        var tween = CreateTween();
        // From(0) restarts the fade from transparent each time, whatever the current alpha is.
        var fadeInTweener = tween
            .TweenProperty(_transitionBackground, _alphaNodePath, 1f, 0.4)
            .From(0)
            .SetEase(Tween.EaseType.In);

        // The closure captures extraDelay, so the scene-specific wait starts only after the
        // overlay is fully opaque.
        fadeInTweener.Finished += () => TransitionScene(extraDelay);
    }

    private void HideLoadingScreen(Color? transitionColor = null)
    {
        var tween = CreateTween();
        // FromCurrent lets a fade-out begin mid-fade; the 0.6-second delay plus the 0.4-second
        // fade means CompleteTransition runs about 1 second after the call.
        var fadeOutTweener = tween
            .TweenProperty(_transitionBackground, _alphaNodePath, 0f, 0.4)
            .FromCurrent()
            .SetDelay(0.6)
            .SetEase(Tween.EaseType.In);

        fadeOutTweener.Finished += () => CompleteTransition(transitionColor);
    }

    public void CancelTransition()
    {
        // Clearing first means a fade-in still in progress reaches TransitionScene with null and
        // triggers nothing.
        _currentTransition = null;
        HideLoadingScreen();
    }

    /// <summary>
    /// The overlay stays up until a map-load event or another hide call fades it out.
    /// </summary>
    public void ProcessPlayerRespawnRequest()
    {
        _loadingLabel?.Hide();
        _enemySprite?.Hide();
        _currentTransition = Transition.PlayerRespawn;
        DisplayLoadingScreen();
    }

    private void OnPlayerTeleportInitiated()
    {
        _loadingLabel?.Hide();
        _enemySprite?.Hide();
        _currentTransition = Transition.Teleport;
        DisplayLoadingScreen();
    }

    private void OnPortalEntered(PortalIdentifier portalIdentifier)
    {
        _loadingLabel?.Hide();
        _enemySprite?.Hide();
        _currentTransition = Transition.Portal;
        _portalIdentifier = portalIdentifier;
        DisplayLoadingScreen();
    }

    /// <summary>
    /// The default arm maps any unlisted region to the forest colour.
    /// </summary>
    private static Color GetTransitionColorByRegion(RegionIdentifier regionIdentifier) =>
        regionIdentifier switch
        {
            RegionIdentifier.Forest => _forestTransitionColor,
            RegionIdentifier.Cave or RegionIdentifier.CaveDungeon => _caveTransitionColor,
            _ => _forestTransitionColor
        };
}

/*
 * Hosts the scenery behind a map: ProcessNewMap frees the current children, then adds a background
 * scene. The scene is chosen first by specific map identifier and then by the map's region. Its
 * vertical position follows the visible viewport height through the SizeChanged signal, which is
 * subscribed on entering the tree and unsubscribed on exit.
 */
using Godot;


public partial class BackgroundContainer : Node2D
{
    /// <summary>
    /// Cached on entering the tree so the exit handler unsubscribes from the same viewport and the
    /// resize handler can read its visible rect.
    /// </summary>
    private Viewport _viewport;


    public override void _EnterTree()
    {
        ZIndex = (int)EntityZIndex.WorldBackground;

        _viewport = GetViewport();

        _viewport.SizeChanged += OnViewportSizeChanged;

        // Called once directly so the position is correct before any resize happens.
        OnViewportSizeChanged();
    }


    public override void _ExitTree()
    {
        if (_viewport is null)
        {
            return;
        }

        _viewport.SizeChanged -= OnViewportSizeChanged;
    }


    public void ProcessNewMap(MapIdentifier mapIdentifier)
    {
        var childrenCount = GetChildCount();

        // QueueFree defers removal to the end of the frame, so the child count and indices stay
        // valid for the whole loop.
        for (var i  = 0; i < childrenCount; i++)
        {
            GetChild<Node2D>(i).QueueFree();
        }

        var background = GetBackground(mapIdentifier);

        if (background is null)
        {
            return;
        }

        AddChild(background);
    }


    /// <summary>
    /// Named maps are matched first, and any other map picks a scene by its region. A region with
    /// no scene yields null, which leaves the container empty. Each call loads and instantiates a
    /// fresh node that the caller must add to the tree.
    /// </summary>
    private static Node2D GetBackground(MapIdentifier mapIdentifier)
    {
        return mapIdentifier switch
        {
            MapIdentifier.EasternForest1 or
            MapIdentifier.EasternForest2 or
            MapIdentifier.EasternForest3 or
            MapIdentifier.EasternForest4 or
            MapIdentifier.EasternCaveEntrance or
            MapIdentifier.FoxDen =>
                ResourceLoader.Load<PackedScene>("res://scenes/game_world/backgrounds/forest_3_background.tscn").Instantiate<Node2D>(),

            MapIdentifier.WesternEntrance1 or
            MapIdentifier.WesternForest1 or
            MapIdentifier.WesternForest2 or
            MapIdentifier.WesternForest3 or
            MapIdentifier.WesternCaveEntrance or
            MapIdentifier.ToadPond or
            MapIdentifier.BoarBeach =>
                ResourceLoader.Load<PackedScene>("res://scenes/game_world/backgrounds/forest_2_background.tscn").Instantiate<Node2D>(),

            _ => MapData.GetRegionIdentifierByMapIdentifier(mapIdentifier) switch
            {
                RegionIdentifier.Forest =>
                    ResourceLoader.Load<PackedScene>("res://scenes/game_world/backgrounds/forest_1_background.tscn").Instantiate<Node2D>(),

                RegionIdentifier.Cave =>
                    ResourceLoader.Load<PackedScene>("res://scenes/game_world/backgrounds/cave_background.tscn").Instantiate<Node2D>(),

                RegionIdentifier.CaveDungeon =>
                    ResourceLoader.Load<PackedScene>("res://scenes/game_world/backgrounds/cave_dungeon_background.tscn").Instantiate<Node2D>(),

                RegionIdentifier.Mountain =>
                    ResourceLoader.Load<PackedScene>("res://scenes/game_world/backgrounds/mountain_background.tscn").Instantiate<Node2D>(),

                _ => null

            }
        };
    }


    private void OnViewportSizeChanged()
    {
        if (_viewport is null)
        {
            return;
        }

        // Example: a visible height of 1080 gives 1080 / 1.3333334 ≈ 810, minus 700, so the
        // container sits at y ≈ 110; taller windows move it further down.
        Position = new Vector2(0, _viewport.GetVisibleRect().Size.Y / 1.3333334f - 700);
    }
}

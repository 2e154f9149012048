/*
 * Owns the enemy nodes of the current map and indexes them by unique identifier in a dictionary
 * kept alongside the child list. Spawning decodes an enemy's packed data into its identifier,
 * animation, facing, status and phase. Deaths remove single entries, and a map load clears them
 * all. Two static flags mirror the graphics settings for enemy life and name display; they are
 * read once from settings and then updated by events.
 */
using Godot;
using System.Collections.Generic;


public partial class Enemies : Node2D
{
    private readonly Dictionary<ulong, Enemy> _enemyLookup = new ();

    private static readonly PackedScene _enemyScene = ResourceLoader.Load<PackedScene>("res://entities/enemy/enemy.tscn");

    /// <summary>
    /// Static, so one value is shared by every enemy and survives map changes.
    /// </summary>
    public static bool EnemyLifeVisible { get; private set; } = Settings.GetGraphicsSetting<bool>("enemy_life_visible", true);
    public static bool EnemyNamesVisible { get; private set; } = Settings.GetGraphicsSetting<bool>("enemy_names_visible", false);


    public override void _Ready()
    {
        ZIndex = 0;

        Events.EnemyLifeVisibleChanged += OnEnemyLifeVisibleChanged;
        Events.EnemyNamesVisibleChanged += OnEnemyNamesVisibleChanged;
        Events.NewMapLoaded += OnNewMapLoaded;
    }


    public override void _ExitTree()
    {
        Events.EnemyLifeVisibleChanged -= OnEnemyLifeVisibleChanged;
        Events.EnemyNamesVisibleChanged -= OnEnemyNamesVisibleChanged;
        Events.NewMapLoaded -= OnNewMapLoaded;
    }


    /// <summary>
    /// A live view of the dictionary keys; spawning, a death or a map load while it is being
    /// enumerated invalidates the enumeration.
    /// </summary>
    public Dictionary<ulong, Enemy>.KeyCollection EnemyUniqueIdentifiers => _enemyLookup.Keys;


    public Enemy GetEnemyById(ulong enemyUniqueIdentifier)
    {
        // Returns null for an unknown identifier.
        return _enemyLookup.GetValueOrDefault(enemyUniqueIdentifier); 
    }


    public void SpawnNewEnemy(ulong enemyUniqueIdentifier, EnemyProperties enemyProperties)
    {
        // A repeated spawn for a known identifier is ignored, so each identifier keeps one node.
        if (_enemyLookup.ContainsKey(enemyUniqueIdentifier))
        {
            return;
        }

        var enemy = _enemyScene.Instantiate<Enemy>();
        var enemyIdentifier = EnemyData.GetDecodedEnemyIdentifier(enemyProperties.EncodedEnemyData);

        AddChild(enemy);

        // The node is already in the tree when Initialize receives its decoded state.
        enemy.Initialize(enemyUniqueIdentifier, enemyProperties.Life, enemyProperties.GlobalPositionX, enemyProperties.GlobalPositionY, enemyIdentifier,
            EnemyData.GetDecodedEnemyAnimation(enemyProperties.EncodedEnemyData),
            EnemyData.GetDecodedEnemyIsFlippedH(enemyProperties.EncodedEnemyData),
            EnemyData.GetDecodedEnemyStatus(enemyProperties.EncodedEnemyData),
            EnemyData.GetDecodedPhase(enemyProperties.EncodedEnemyData));

        _enemyLookup[enemyUniqueIdentifier] = enemy;
    }


    public void ProcessEnemyDeath(ulong enemyUniqueIdentifier)
    {
        var enemy = GetEnemyById(enemyUniqueIdentifier);
        enemy?.ProcessDeath();
        // Removing an absent key does nothing, so an unknown identifier passes through without
        // effect.
        _enemyLookup.Remove(enemyUniqueIdentifier);
    }


    private static void OnEnemyLifeVisibleChanged(bool visible)
    {
        EnemyLifeVisible = visible;
    }


    private static void OnEnemyNamesVisibleChanged(bool visible)
    {
        EnemyNamesVisible = visible;
    }


    private void OnNewMapLoaded(Map map)
    {
        var childrenCount = GetChildCount();

        for (var i = 0; i < childrenCount; i++)
        {
            GetChild<Enemy>(i).QueueFree();
        }

        // Clearing the lookup lets the same identifiers be spawned again on the new map.
        _enemyLookup.Clear();
    }
}

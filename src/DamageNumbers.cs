/*
 * Spawns floating damage labels as children of this node. Enemy hits arrive through
 * DisplayEnemyDamage and player hits through the PlayerDamaged event. Every label is freed when a
 * new map loads. Event handlers are attached in _Ready and detached on exiting the tree.
 */
using Godot;
using System;


public partial class DamageNumbers : Node
{
    private readonly Vector2 _damageNumberOffset = new (0, -40);
    private readonly Vector2 _damageNumberLineOffset = new (0, -20);
    private readonly Vector2 _playerDamageDisplayOffset = new (0, -20);

    private static readonly Color _criticalInitialColor = new (0xF6C13500);
    private static readonly Color _regularInitialColor = new (0xFFFFFF00);
    private static readonly Color _playerInitialColor = new (0xFF000000);

    private readonly PackedScene _damageNumberScene = ResourceLoader.Load<PackedScene>("res://entities/visuals/damage_number/damage_number.tscn");

    private const int Spread = 15;


    public override void _Ready()
    {
        Events.NewMapLoaded += OnNewMapLoaded;
        Events.PlayerDamaged += OnPlayerDamaged;
    }


    public override void _ExitTree()
    {
        Events.NewMapLoaded -= OnNewMapLoaded;
        Events.PlayerDamaged -= OnPlayerDamaged;
    }


    public void DisplayEnemyDamage((int value, bool isCritical)[] damage, Vector2 damagePosition)
    {
        // Drawn once per call, so every line of one hit shares the same horizontal spread, from
        // -15 to 15 inclusive because Next excludes its upper bound.
        var spread = Random.Shared.Next(-Spread, Spread + 1);

        for (var i = 0; i < damage.Length; i++)
        {
            var damageNumber = _damageNumberScene.Instantiate<DamageNumber>();

            AddChild(damageNumber);
            // Each further line sits 20 higher and starts 0.1 later: three values appear at y
            // offsets -40, -60 and -80 with delays 0, 0.1 and 0.2.
            damageNumber.SetValueAndAnimate(damage[i].value.ToString(), damage[i].isCritical ? _criticalInitialColor : _regularInitialColor, damagePosition + _damageNumberOffset + _damageNumberLineOffset * i, spread, i * 0.1f);
        }
    }


    private void OnNewMapLoaded(Map map)
    {
        var childrenCount = GetChildCount();

        for (var i = 0; i < childrenCount; i++)
        {
            // Freeing is deferred, so indices stay valid while the loop runs.
            GetChild<DamageNumber>(i).QueueFree();
        }
    }


    private void OnPlayerDamaged(int damage, Vector2 playerGlobalPosition)
    {
        var damageNumber = _damageNumberScene.Instantiate<DamageNumber>();

        AddChild(damageNumber);
        // Player hits use no spread and no delay.
        damageNumber.SetValueAndAnimate(damage.ToString(), _playerInitialColor, playerGlobalPosition + _playerDamageDisplayOffset, 0, 0);
    }
}

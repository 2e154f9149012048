/*
 * Keeps the spirits that follow players. The local player has one spirit, created on first use at
 * the player's position. Each other player has one, keyed by PlayerId. Death and respawn events
 * toggle the local spirit's dead state, while remote spirits change only through explicit calls. A
 * remote spirit is despawned and removed when its player leaves the tree.
 */
using System.Collections.Generic;
using Godot;

public partial class EnemySpirits : Node2D
{
    private static readonly PackedScene _enemySpiritScene =
        ResourceLoader.Load<PackedScene>("res://entities/enemy_spirit/enemy_spirit.tscn", null, ResourceLoader.CacheMode.Reuse);
    
    private EnemySpirit? _playerSpirit = null;
    public EnemyIdentifier? PlayerSpiritIdentifier => _playerSpirit?.Identifier;
    
    private Dictionary<long, EnemySpirit> _otherPlayerEnemySpirits = new();
    
    public override void _Ready()
    {
        ZIndex = 0;
        // These subscriptions are undone in _ExitTree; without that, the handlers would still run
        // after this node has left the tree.
        Events.PlayerDied += OnPlayerDied;
        Events.PlayerRespawned += OnPlayerRespawned;
    }

    public override void _ExitTree()
    {
        Events.PlayerDied -= OnPlayerDied;
        Events.PlayerRespawned -= OnPlayerRespawned;
    }
    
    public void SetPlayerSpirit(EnemyIdentifier enemyIdentifier, int movementSpeed)
    {
        var player = GetNode<Player>(NodePaths.Player);
        if (_playerSpirit == null)
        {
            _playerSpirit = _enemySpiritScene.Instantiate<EnemySpirit>();
            _playerSpirit.GlobalPosition = player.EffectiveGlobalPosition;
            AddChild(_playerSpirit);
        }
        
        // This runs on every call, so an existing spirit is retargeted and switched to the new
        // enemy, and listeners are notified each time.
        _playerSpirit.SetEnemy(enemyIdentifier, movementSpeed);
        _playerSpirit.SetTarget(player);
        Events.InvokePlayerActiveEnemySpiritChanged(enemyIdentifier);
    }
    
    public void SetOtherPlayerSpirit(OtherPlayer otherPlayer, EnemyIdentifier enemyIdentifier, int movementSpeed)
    {
        // When there is no spirit yet and EnemyIdentifier.None is requested, there is nothing to
        // show, so no spirit is created just to be cleared.
        if (!_otherPlayerEnemySpirits.TryGetValue(otherPlayer.PlayerId, out var enemySpirit) && enemyIdentifier == EnemyIdentifier.None)
        {
            return;
        }

        if (enemySpirit == null)
        {
            enemySpirit = _enemySpiritScene.Instantiate<EnemySpirit>();
            AddChild(enemySpirit);
            enemySpirit.SetTarget(otherPlayer);

            _otherPlayerEnemySpirits.Add(otherPlayer.PlayerId, enemySpirit);
            // The handler is attached only when the spirit is created, so a player's departure
            // triggers a single cleanup.
            otherPlayer.TreeExiting += () => OnOtherPlayerTreeExiting(otherPlayer.PlayerId);
        }
        _otherPlayerEnemySpirits[otherPlayer.PlayerId].SetEnemy(enemyIdentifier, movementSpeed);
    }

    public void SetOtherPlayerSpiritDead(long playerId, bool dead)
    {
        if (_otherPlayerEnemySpirits.ContainsKey(playerId))
        {
            _otherPlayerEnemySpirits[playerId].SetDead(dead);
        }
    }
    
    private void OnPlayerDied() => _playerSpirit?.SetDead(true);
    private void OnPlayerRespawned() => _playerSpirit?.SetDead(false);

    private void OnOtherPlayerTreeExiting(long playerId)
    {
        if (!_otherPlayerEnemySpirits.ContainsKey(playerId))
        {
            return;
        }
        
        _otherPlayerEnemySpirits[playerId].Despawn();
        _otherPlayerEnemySpirits.Remove(playerId);
    }
}

/*
 * Renders other players and enemies from server snapshots, drawn a fixed offset behind server
 * time. The network side pushes snapshots in through UpdateWorldState, which appends them to the
 * buffer. Each physics tick drops snapshots until the first two bracket the render time and match
 * the current map. It then interpolates positions between them, spawns enemies it has no node for
 * yet, and removes enemies the newer snapshot no longer lists.
 */
using System.Collections.Generic;
using Godot;

public partial class WorldStateProcessor : Node
{
    /// <summary>
    /// This is subtracted from server time so the render time usually falls between two received
    /// snapshots rather than past the newest one.
    /// </summary>
    private const int InterpolationOffset = 200000;
    [Export] private Enemies _enemies;

    [Export] private GameWorld _gameWorld;

    [Export] private OtherPlayers _otherPlayers;

    private readonly WorldStateBuffer _worldStateBuffer = new();

    private long _playerId;

    public override void _Ready()
    {
        // The local peer id is stored so the player's own character is excluded from
        // interpolation.
        _playerId = Multiplayer.GetUniqueId();
        Nodes.GameServer?.ConnectGameWorldReferences();

        if (Global.CharacterId != null)
        {
            Nodes.RpcHandler?.SendCharacterSelectionRequest((string)Global.CharacterId);
        }
    }

    public override void _PhysicsProcess(double delta)
    {
        long? serverTime = Nodes.GameServer?.GetServerTime();
        if (serverTime == null)
        {
            return;
        }

        var renderTime = serverTime.Value - InterpolationOffset;

        // && binds tighter than ||. The oldest snapshot is dropped either when render time has
        // passed the second snapshot or when it belongs to a map other than the game world's. For
        // example, with snapshots at 100, 300 and 500 and render time 350, 100 is dropped and then
        // the loop stops at the 300/500 pair.
        while (_worldStateBuffer.GetNumStates() > 1 && renderTime > _worldStateBuffer.GetInstance(1).Time ||
               _worldStateBuffer.GetNumStates() > 0 && _worldStateBuffer.GetInstance(0).Map != _gameWorld?.MapIdentifier)
        {
            _worldStateBuffer.AdvanceBuffer();
        }

        // Insufficient data optimally means that we have the most recent. Return.
        if (_worldStateBuffer.GetNumStates() < 2)
        {
            // If the loop did not leave at least two snapshots, nothing is moved and entities keep
            // their last values.
            return;
        }

        // After the loop, render time is no later than snapshot 1, so the factor is at most 1. For
        // example, render time 350 between 300 and 500 gives (350-300)/200 = 0.25.
        float interpolationFactor = GetInterpolationFactor(renderTime);

        foreach (long playerId in _worldStateBuffer.GetInstance(1).PlayerStates.Keys)
        {
            // A player only in the newer snapshot has no start point, so it is skipped and not
            // spawned here.
            if (!_worldStateBuffer.GetInstance(0).PlayerStates.ContainsKey(playerId))
            {
                continue;
            }

            if (IsValidPlayerKey(playerId))
            {
                InterpolatePlayerState(interpolationFactor, playerId);
            }
        }

        // * Enemy logic
        Dictionary<ulong, EnemyProperties> olderEnemyStates = _worldStateBuffer.GetInstance(0).EnemyStates;
        Dictionary<ulong, EnemyProperties> newerEnemyStates = _worldStateBuffer.GetInstance(1).EnemyStates;
        foreach (ulong enemyUniqueIdentifier in newerEnemyStates.Keys)
        {
            // Skip: no current base/comparison state against request
            if (!olderEnemyStates.ContainsKey(enemyUniqueIdentifier))
            {
                continue;
            }

            Enemy? enemy = _enemies?.GetEnemyById(enemyUniqueIdentifier);
            // Attributes and any spawn use the newer snapshot only. Only the position is blended.
            EnemyProperties enemyState = _worldStateBuffer.GetInstance(1).EnemyStates[enemyUniqueIdentifier];

            // Edge case: enemy doesn't exist client-side despite world state existence
            if (enemy == null)
            {
                // A newly spawned enemy takes its state straight from the snapshot and is not
                // interpolated until the next tick.
                _enemies?.SpawnNewEnemy(enemyUniqueIdentifier, enemyState);
                continue;
            }

            int encodedEnemyData = enemyState.EncodedEnemyData;
            InterpolateEnemyPosition(interpolationFactor, enemyUniqueIdentifier, enemy);
            // One packed integer carries animation, flip, status and phase, and each is decoded
            // separately.
            enemy.UpdateAttributes(enemyState.Life, EnemyData.GetDecodedEnemyAnimation(encodedEnemyData),
                EnemyData.GetDecodedEnemyIsFlippedH(encodedEnemyData),
                EnemyData.GetDecodedEnemyStatus(encodedEnemyData), EnemyData.GetDecodedPhase(encodedEnemyData));
        }

        // Enemy death logic: remove identified dead enemies
        if (_enemies == null)
        {
            return;
        }

        // Any enemy the client holds that the newer snapshot omits is handed to the death
        // handling.
        foreach (ulong enemyUniqueIdentifier in _enemies.EnemyUniqueIdentifiers)
        {
            if (!newerEnemyStates.ContainsKey(enemyUniqueIdentifier))
            {
                _enemies?.ProcessEnemyDeath(enemyUniqueIdentifier);
            }
        }
    }

    public void UpdateWorldState(long time, MapIdentifier mapIdentifier, Dictionary<long, PlayerProperties> playerStates,
        Dictionary<ulong, EnemyProperties> enemyStates)
    {
        // Snapshots that arrive before server time is known are discarded.
        long? serverTime = Nodes.GameServer?.GetServerTime();
        if (serverTime == null)
        {
            return;
        }

        // Snapshots are appended at the end without sorting, so the tick logic depends on them
        // arriving in time order.
        _worldStateBuffer.AddNewWorldState(time, mapIdentifier, playerStates, enemyStates);
    }

    private float GetInterpolationFactor(long renderTime)
    {
        long olderStateTime = _worldStateBuffer.GetInstance(0).Time;
        long newerStateTime = _worldStateBuffer.GetInstance(1).Time;

        // Equal or reversed times would divide by zero or invert the blend, so the older snapshot
        // is used instead.
        if (olderStateTime >= newerStateTime)
        {
            return 0;
        }

        return (float)(renderTime - olderStateTime) / (newerStateTime - olderStateTime);
    }

    private bool IsValidPlayerKey(long playerId)
    {
        return playerId != _playerId;
    }

    private void InterpolatePlayerState(float interpolationFactor, long playerId)
    {
        // The caller has already checked that both snapshots contain this id, so the indexing
        // cannot miss.
        PlayerProperties firstWorldState = _worldStateBuffer.GetInstance(0).PlayerStates[playerId];
        PlayerProperties secondWorldState = _worldStateBuffer.GetInstance(1).PlayerStates[playerId];

        OtherPlayer? player = _otherPlayers?.GetPlayer(playerId);

        if (player == null)
        {
            return;
        }

        player.SetEffectiveGlobalPosition(new Vector2(
            float.Lerp(firstWorldState.PositionX,
                secondWorldState.PositionX, interpolationFactor),
            float.Lerp(firstWorldState.PositionY, secondWorldState.PositionY, interpolationFactor)));
        // Animation, orientation and activity come from the newer snapshot rather than being
        // blended.
        player.UpdateAnimation(secondWorldState.FaceAnimation, secondWorldState.BodyAnimation,
            secondWorldState.Orientation, secondWorldState.IsActive);
    }

    private void InterpolateEnemyPosition(float interpolationFactor, ulong enemyUniqueIdentifier, Enemy enemy)
    {
        EnemyProperties firstEnemyState = _worldStateBuffer.GetInstance(0).EnemyStates[enemyUniqueIdentifier];
        EnemyProperties secondEnemyState = _worldStateBuffer.GetInstance(1).EnemyStates[enemyUniqueIdentifier];

        Vector2 updatedGlobalPosition = new(
            float.Lerp(firstEnemyState.GlobalPositionX, secondEnemyState.GlobalPositionX, interpolationFactor),
            float.Lerp(firstEnemyState.GlobalPositionY, secondEnemyState.GlobalPositionY, interpolationFactor));

        // The blended position is passed to the enemy's MoveIfAlive method rather than being
        // assigned to its position directly.
        enemy.MoveIfAlive(updatedGlobalPosition);
    }
}

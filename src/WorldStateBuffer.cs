using System.Collections.Generic;

/// <summary>
/// Holds world states in arrival order; index 0 is the state being rendered from and index 1 the
/// one being moved towards.
/// </summary>
public class WorldStateBuffer
{
    private readonly List<WorldStateInstance> _buffer = [];
    private ulong _bufferCounter;

    public int GetNumStates()
    {
        return _buffer.Count;
    }

    // We should only ever examine the precise index we want to given
    // our WorldStateProcessor _PhysicsProcess() loop.
    public WorldStateInstance GetInstance(int index)
    {
        // Out-of-range reads return a default instance instead of throwing, so callers must check
        // GetNumStates first.
        if (index < 0 || index > _buffer.Count - 1)
        {
            return new WorldStateInstance();
        }

        return _buffer[index];
    }

    public ulong GetBufferCounter()
    {
        return _bufferCounter;
    }

    // This should only ever remove the first buffered state given
    // the fact that we advance up to WorldState[1] and no more.
    public void AdvanceBuffer()
    {
        // Throws on an empty buffer; the caller only advances while at least one state remains.
        _buffer.RemoveAt(0);
        // Counts every discarded state and is never reset.
        _bufferCounter++;
    }

    // Our only insertion point is via WorldStateProcessor::UpdateWorldState().
    public void AddNewWorldState(long time, MapIdentifier mapIdentifier,
        Dictionary<long, PlayerProperties> playerStates, Dictionary<ulong, EnemyProperties> enemyStates)
    {
        _buffer.Add(new WorldStateInstance
        {
            Time = time,
            Map = mapIdentifier,
            PlayerStates = playerStates,
            EnemyStates = enemyStates
        });
    }
}

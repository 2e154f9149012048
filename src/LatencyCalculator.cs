/*
 * Keeps up to ten latency samples, overwriting the oldest in ring-buffer order once full, and
 * reports their integer mean.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class LatencyCalculator
{
    private const long DefaultLatency = 50000;
    private const int MaxLatencyCount = 10;
    private readonly List<long> _latencies = [];
    private int _index;

    /// <summary>
    /// True once ten samples are held, and stays true until ResetLatency clears them.
    /// </summary>
    public bool IsInitialized => _latencies.Count >= MaxLatencyCount;

    public void UpdateLatency(long latency)
    {
        if (_latencies.Count < MaxLatencyCount)
        {
            _latencies.Add(latency);
        }
        else
        {
            _latencies[_index] = latency;
            // Wraps after slot 9, the last of MaxLatencyCount slots, so the next write replaces
            // the oldest sample.
            _index = _index >= 9 ? 0 : _index + 1;
        }
    }

    public void ResetLatency()
    {
        _latencies.Clear();
        _index = 0;
    }

    public long GetLatency()
    {
        // Integer mean truncates, e.g. 10 samples summing to 537 give 53; with no samples, returns
        // 50000 (50 ms in microseconds).
        return _latencies.Count == 0 ? DefaultLatency : _latencies.Sum() / _latencies.Count;
    }
}

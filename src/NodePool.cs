/*
 * Keeps a capped stack of reusable Godot nodes of one type, made by a supplied factory. Initialize
 * fills the pool to capacity and returns the pool's own list. GetOrGenerate pops the last node, or
 * makes a new one when the pool is empty. ReturnOrDestroy pushes a node back, or frees it when the
 * pool is full.
 */
using Godot;
using System;
using System.Collections.Generic;

public class NodePool<T> where T : Node
{
    private int _capacity;
    private Func<T> _nodeInstantiator;

    private List<T> _pool;

    public NodePool(int capacity, Func<T> nodeInstantiator)
    {
        _capacity = capacity;
        _nodeInstantiator = nodeInstantiator;
        _pool = new List<T>(_capacity);
    }

    public List<T> Initialize()
    {
        for (int i = 0; i < _capacity; i++)
        {
            _pool.Add(_nodeInstantiator());
        }
        return _pool;
    }

    public (T node, bool wasInPool) GetOrGenerate()
    {
        // The false flag tells the caller the node is newly made rather than taken from the pool.
        if (_pool.Count == 0)
            return new(_nodeInstantiator(), false);

        T node = _pool[^1];
        _pool.RemoveAt(_pool.Count - 1);
        return (node, true);
    }

    public void ReturnOrDestroy(T node)
    {
        if (_pool.Count >= _capacity)
        {
            node.QueueFree();
            return;
        }

        _pool.Add(node);

        if (node is IResettable resettableNode)
            resettableNode.Reset();
    }
}

// Stand-in for the Godot engine: Godot.Collections.Array<T>, a typed list that can travel in a Variant.
using System.Collections;
using System.Collections.Generic;

namespace Godot.Collections;

public sealed class Array<T> : IEnumerable<T>
{
    private readonly List<T> _items;

    public Array() => _items = [];

    public Array(IEnumerable<T> collection) => _items = [.. collection];

    public int Count => _items.Count;

    public T this[int index] { get => _items[index]; set => _items[index] = value; }

    public void Add(T item) => _items.Add(item);

    public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();

    public static implicit operator Variant(Array<T> from) => Variant.From(from);
}

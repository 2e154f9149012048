// Stand-in for the Godot engine: Rect2 and Rect2I, axis-aligned rectangles.
namespace Godot;

/// <summary>
/// Rect2I has no HasPoint or other methods here, unlike Godot.
/// </summary>
public struct Rect2
{
    public Rect2(Vector2 position, Vector2 size)
    {
        Position = position;
        Size = size;
    }

    public Vector2 Position { get; set; }

    public Vector2 Size { get; set; }

    public readonly bool HasPoint(Vector2 point) =>
        point.X >= Position.X && point.Y >= Position.Y && point.X < Position.X + Size.X && point.Y < Position.Y + Size.Y;
}

public struct Rect2I
{
    public Rect2I(Vector2I position, Vector2I size)
    {
        Position = position;
        Size = size;
    }

    public Vector2I Position { get; set; }

    public Vector2I Size { get; set; }
}

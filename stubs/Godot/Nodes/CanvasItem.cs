// Stand-in for the Godot engine: canvas items and 2D nodes. Nothing is drawn; visibility,
// colours and positions are kept. A 2D node's global position is its parent 2D node's global
// position plus its own (rotation and scale of parents are not applied).
using System;

namespace Godot;

public class CanvasItem : Node
{
    public Material Material { get; set; }

    public Color Modulate { get; set; } = Colors.White;

    public Color SelfModulate { get; set; } = Colors.White;

    public bool Visible { get; set; } = true;

    public bool YSortEnabled { get; set; }

    public bool ZAsRelative { get; set; } = true;

    public int ZIndex { get; set; }

    public void Show() => Visible = true;

    public void Hide() => Visible = false;

    public bool IsVisible() => Visible;

    public void SetVisible(bool visible) => Visible = visible;

    public void SetModulate(Color modulate) => Modulate = modulate;

    public void SetSelfModulate(Color selfModulate) => SelfModulate = selfModulate;

    public Color GetSelfModulate() => SelfModulate;

    public void SetYSortEnabled(bool enabled) => YSortEnabled = enabled;

    public void SetZAsRelative(bool enable) => ZAsRelative = enable;

    public void SetZIndex(int zIndex) => ZIndex = zIndex;

    /// <summary>Positions are always current here, so there is nothing to update.</summary>
    public void ForceUpdateTransform() { }

    public Vector2 GetGlobalMousePosition() => GetViewport()?.MousePosition ?? Vector2.Zero;

    public new class PropertyName : Node.PropertyName
    {
    }
}

public class Node2D : CanvasItem
{
    private Vector2 _position;

    public Vector2 Position
    {
        get => _position;
        set
        {
            _position = value;
            OnPlaced();
        }
    }

    /// <summary>Moves the node without counting as placing it (a body moving itself).</summary>
    internal void MoveTo(Vector2 globalPosition) => _position = globalPosition - (ParentNode2D?.GlobalPosition ?? Vector2.Zero);

    /// <summary>Called when code places the node.</summary>
    private protected virtual void OnPlaced() { }

    public float Rotation { get; set; }

    public float RotationDegrees
    {
        get => Rotation * 180f / MathF.PI;
        set => Rotation = value * MathF.PI / 180f;
    }

    public Vector2 Scale { get; set; } = Vector2.One;

    public Vector2 GlobalPosition
    {
        get => (ParentNode2D?.GlobalPosition ?? Vector2.Zero) + Position;
        set => Position = value - (ParentNode2D?.GlobalPosition ?? Vector2.Zero);
    }

    public Transform2D GlobalTransform
    {
        // The node's own scale is left out, and the setter keeps only the origin. In Godot the
        // global transform carries rotation and scale, and setting it changes both.
        get => new(Rotation, GlobalPosition);
        set => GlobalPosition = value.Origin;
    }

    private Node2D ParentNode2D
    {
        get
        {
            // Parents that are not Node2D are skipped, so the search continues up to a Node2D
            // grandparent. In Godot the transform chain stops at a parent that is not a
            // CanvasItem, and a Control parent also counts.
            for (var parent = ParentNode; parent != null; parent = parent.ParentNode)
                if (parent is Node2D node2D) return node2D;
            return null;
        }
    }

    public Vector2 GetPosition() => Position;

    public void SetPosition(Vector2 position) => Position = position;

    public Vector2 GetGlobalPosition() => GlobalPosition;

    public void SetGlobalPosition(Vector2 position) => GlobalPosition = position;

    public void SetGlobalTransform(Transform2D xform) => GlobalTransform = xform;

    public float GetRotationDegrees() => RotationDegrees;

    public void SetRotationDegrees(float degrees) => RotationDegrees = degrees;

    public Vector2 GetScale() => Scale;

    public void SetScale(Vector2 scale) => Scale = scale;

    public void Translate(Vector2 offset) => Position += offset;

    public new class PropertyName : CanvasItem.PropertyName
    {
        public new static readonly StringName GlobalPosition = "global_position";
        public new static readonly StringName Position = "position";
        public new static readonly StringName Scale = "scale";
    }
}

public class CanvasLayer : Node
{
    public int Layer { get; set; } = 1;

    public bool Visible { get; set; } = true;

    public void Show() => Visible = true;

    public void Hide() => Visible = false;

    public bool IsVisible() => Visible;
}

public class CanvasModulate : Node2D
{
    public Color Color { get; set; } = Colors.White;

    public void SetColor(Color color) => Color = color;
}

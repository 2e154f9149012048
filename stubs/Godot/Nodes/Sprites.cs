// Stand-in for the Godot engine: sprites, animations, camera, particles, lights and paths. There
// is no art, so sprite frames are blank: an animation with no frames known finishes on the next
// frame; one with frames finishes after its length unless it loops. An animation player has no
// animations either: what it plays finishes on the next frame (a speed of 0 pauses it); the few
// animations that show or hide the node holding the player are listed in SceneContent.
using System;
using System.Collections.Generic;

namespace Godot;

public class SpriteFrames : Resource
{
    private readonly Dictionary<string, (List<Texture2D> Frames, double Speed, bool Loop)> _animations = new();

    public bool HasAnimation(StringName anim) => _animations.ContainsKey(anim);

    public int GetFrameCount(StringName anim) => _animations.TryGetValue(anim, out var animation) ? animation.Frames.Count : 0;

    /// <summary>
    /// An unknown animation gives 5 here, whereas Godot reports an error and returns 0.
    /// </summary>
    public double GetAnimationSpeed(StringName anim) => _animations.TryGetValue(anim, out var animation) ? animation.Speed : 5;

    /// <summary>
    /// This is always 1, whatever duration a frame was given, whereas Godot returns that frame's
    /// own relative duration.
    /// </summary>
    public float GetFrameDuration(StringName anim, int idx) => 1f;

    public Texture2D GetFrameTexture(StringName anim, int idx) =>
        _animations.TryGetValue(anim, out var animation) && idx < animation.Frames.Count ? animation.Frames[idx] : null;

    internal bool GetAnimationLoop(StringName anim) => _animations.TryGetValue(anim, out var animation) && animation.Loop;
}

public class AnimatedSprite2D : Node2D, IEngineProcess
{
    private double _timeLeft = -1;

    public event Action AnimationFinished;
    public event Action AnimationLooped;

    public SpriteFrames SpriteFrames { get; set; }

    public StringName Animation { get; set; } = "default";

    public int Frame { get; set; }

    public bool FlipH { get; set; }

    public Vector2 Offset { get; set; }

    public Vector2 GetOffset() => Offset;

    public void SetOffset(Vector2 offset) => Offset = offset;

    public void SetFlipH(bool flipH) => FlipH = flipH;

    public void SetFrame(int frame) => Frame = frame;

    public void SetSpriteFrames(SpriteFrames spriteFrames) => SpriteFrames = spriteFrames;

    public void Play(StringName name = null, float customSpeed = 1f, bool fromEnd = false)
    {
        if (name != null) Animation = name;
        var frames = SpriteFrames?.GetFrameCount(Animation) ?? 0;
        // The run time is frames / (speed × |customSpeed|); for example, 10 frames at 5 fps and
        // speed 1 last 2 seconds. Frame never advances, per-frame durations and fromEnd are
        // ignored, and a negative speed plays forward. Godot steps Frame through the animation and
        // can play it in reverse.
        _timeLeft = frames == 0 ? 0 : frames / Math.Max(0.001, SpriteFrames.GetAnimationSpeed(Animation) * Math.Abs(customSpeed));
    }

    public void PlayBackwards(StringName name = null) => Play(name, -1, true);

    void IEngineProcess.EngineProcess(double delta)
    {
        if (_timeLeft < 0) return;

        _timeLeft -= delta;
        if (_timeLeft > 0) return;

        if (SpriteFrames?.GetAnimationLoop(Animation) == true)
        {
            Play();
            AnimationLooped?.Invoke();
            return;
        }

        _timeLeft = -1;
        AnimationFinished?.Invoke();
    }
}

public class Sprite2D : Node2D
{
    public Texture2D Texture { get; set; }

    public bool FlipH { get; set; }

    public Vector2 Offset { get; set; }

    public Texture2D GetTexture() => Texture;

    public void SetTexture(Texture2D texture) => Texture = texture;

    public void SetFlipH(bool flipH) => FlipH = flipH;

    public void SetOffset(Vector2 offset) => Offset = offset;
}

public class AnimationMixer : Node
{
    public event AnimationFinishedEventHandler AnimationFinished;

    public delegate void AnimationFinishedEventHandler(StringName animName);

    private protected void RaiseAnimationFinished(StringName animName) => AnimationFinished?.Invoke(animName);
}

public class AnimationPlayer : AnimationMixer, IEngineProcess
{
    private bool _finishing;

    public StringName CurrentAnimation { get; private set; } = string.Empty;

    public void Play(StringName name = null, double customBlend = -1.0, float customSpeed = 1f, bool fromEnd = false)
    {
        if (name != null) CurrentAnimation = name;
        _finishing = customSpeed != 0;
        if (GetParent() is CanvasItem holder && SceneContent.Shows.TryGetValue((holder.GetType().Name, CurrentAnimation.ToString()), out var shown)) holder.Visible = shown;
    }

    void IEngineProcess.EngineProcess(double delta)
    {
        if (!_finishing) return;

        _finishing = false;
        RaiseAnimationFinished(CurrentAnimation);
    }
}

public class Camera2D : Node2D
{
    private readonly Dictionary<Side, int> _limits = new() { [Side.Left] = -10000000, [Side.Top] = -10000000, [Side.Right] = 10000000, [Side.Bottom] = 10000000 };

    public Vector2 Zoom { get; set; } = Vector2.One;

    public Vector2 Offset { get; set; }

    public bool PositionSmoothingEnabled { get; set; }

    public float PositionSmoothingSpeed { get; set; } = 5;

    public Vector2 GetZoom() => Zoom;

    public void SetOffset(Vector2 offset) => Offset = offset;

    public void SetPositionSmoothingEnabled(bool positionSmoothingSpeed) => PositionSmoothingEnabled = positionSmoothingSpeed;

    public void SetPositionSmoothingSpeed(float positionSmoothingSpeed) => PositionSmoothingSpeed = positionSmoothingSpeed;

    public int GetLimit(Side margin) => _limits[margin];

    public void SetLimit(Side margin, int limit) => _limits[margin] = limit;

    public new class PropertyName : Node2D.PropertyName
    {
        public new static readonly StringName Zoom = "zoom";
    }
}

public enum Side : long
{
    Left = 0,
    Top = 1,
    Right = 2,
    Bottom = 3,
}

public class GpuParticles2D : Node2D
{
    /// <summary>
    /// This starts false, whereas Godot's emitting defaults to true.
    /// </summary>
    public bool Emitting { get; set; }

    public double Lifetime { get; set; } = 1;

    public Material ProcessMaterial { get; set; }

    public Texture2D Texture { get; set; }

    public void SetEmitting(bool emitting) => Emitting = emitting;

    public void SetTexture(Texture2D texture) => Texture = texture;
}

public class Light2D : Node2D
{
    public float Energy { get; set; } = 1;

    public void SetEnergy(float energy) => Energy = energy;
}

public class PointLight2D : Light2D
{
}

public class Marker2D : Node2D
{
}

public class Parallax2D : Node2D
{
}

public class Polygon2D : Node2D
{
    public Color Color { get; set; } = Colors.White;

    public Vector2[] Polygon { get; set; } = [];

    public void SetColor(Color color) => Color = color;

    public void SetPolygon(Vector2[] polygon) => Polygon = polygon;
}

public class Path2D : Node2D
{
    public Curve2D Curve { get; set; } = new();

    public Curve2D GetCurve() => Curve;
}

/// <summary>A follower's place on its path, by distance and by ratio of the path's length.</summary>
public class PathFollow2D : Node2D
{
    private float _progress;

    public float Progress
    {
        get => _progress;
        // The value is stored as given. Godot wraps progress into the path's length when Loop is
        // on, which is the default, and clamps it when Loop is off.
        set => _progress = value;
    }

    public float ProgressRatio
    {
        // The ratio uses the straight-line length between points. For points (0,0) and (3,4) the
        // length is 5, so a progress of 2.5 gives 0.5. Godot measures the baked curve instead.
        get => (GetParent() as Path2D)?.Curve.GetBakedLength() is > 0 and var length ? _progress / length : 0;
        set => _progress = value * ((GetParent() as Path2D)?.Curve.GetBakedLength() ?? 0);
    }

    public float GetProgressRatio() => ProgressRatio;
}

public class Curve2D : Resource
{
    private readonly List<Vector2> _points = new();

    public int PointCount => _points.Count;

    public int GetPointCount() => PointCount;

    public Vector2 GetPointPosition(int idx) => idx < _points.Count ? _points[idx] : Vector2.Zero;

    /// <summary>The length along the points, in straight lines.</summary>
    public float GetBakedLength()
    {
        float length = 0;
        for (var i = 1; i < _points.Count; i++) length += _points[i - 1].DistanceTo(_points[i]);
        return length;
    }
}

public class Material : Resource
{
}

public class ShaderMaterial : Material
{
    private readonly Dictionary<string, object> _parameters = new();

    public void SetShaderParameter(StringName param, Variant value) => _parameters[param] = value.Obj;
}

public class ParticleProcessMaterial : Material
{
    public Vector3 Direction { get; set; }

    public Vector2 Scale { get; set; } = Vector2.One;
}

public struct Vector3
{
    public float X;
    public float Y;
    public float Z;

    public Vector3(float x, float y, float z)
    {
        X = x;
        Y = y;
        Z = z;
    }
}

public class Gradient : Resource
{
}

public class GradientTexture2D : Texture2D
{
    public Gradient Gradient { get; set; }

    public void SetGradient(Gradient gradient) => Gradient = gradient;
}

public class Node3D : Node
{
}

public class VisualInstance3D : Node3D
{
}

public class GeometryInstance3D : VisualInstance3D
{
}

/// <summary>A mesh node (the fog water's); its surfaces' materials are kept.</summary>
public class MeshInstance3D : GeometryInstance3D
{
    public Mesh Mesh { get; set; } = new ArrayMesh();
}

public class Mesh : Resource
{
    private readonly Dictionary<int, Material> _materials = new();

    public Material SurfaceGetMaterial(int surfIdx) => _materials.GetValueOrDefault(surfIdx);

    public void SurfaceSetMaterial(int surfIdx, Material material) => _materials[surfIdx] = material;
}

public class ArrayMesh : Mesh
{
}

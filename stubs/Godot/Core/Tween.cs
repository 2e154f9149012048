// Stand-in for the Godot engine: tweens, advanced with frame time. A tween's steps run one after
// another; a property step sets the named property (or a field of it, "modulate:a") from its
// start value to its final value over its duration, in a straight line (ease and transition are
// kept but not drawn as curves).
using System;
using System.Collections.Generic;

namespace Godot;

/// <summary>
/// The steps run in order, and the frame time one step leaves over goes on into the next step.
/// </summary>
public class Tween : RefCounted
{
    private readonly Node _boundNode;
    private readonly List<Tweener> _steps = new();
    private int _current;
    private bool _killed;

    internal Tween(Node boundNode)
    {
        _boundNode = boundNode;
        (boundNode.GetTree() ?? SceneTree.Current)?.AddTween(this);
    }

    public event Action Finished;

    public PropertyTweener TweenProperty(GodotObject @object, NodePath property, Variant finalVal, double duration) =>
        Add(new PropertyTweener(@object, property, finalVal, duration));

    public IntervalTweener TweenInterval(double time) => Add(new IntervalTweener(time));

    public void Kill() => _killed = true;

    private T Add<T>(T tweener) where T : Tweener
    {
        _steps.Add(tweener);
        return tweener;
    }

    /// <summary>Runs one frame; returns false once the tween has ended.</summary>
    internal bool Advance(double delta)
    {
        if (_killed || _boundNode.IsFreed) return false;
        if (!_boundNode.IsInsideTree) return true;

        while (_current < _steps.Count && delta >= 0)
        {
            delta = _steps[_current].Advance(delta);
            if (delta < 0) return true;
            _current++;
        }

        Finished?.Invoke();
        return false;
    }

    public enum EaseType : long
    {
        In = 0,
        Out = 1,
        InOut = 2,
    }

    public enum TransitionType : long
    {
        Sine = 1,
        Quad = 4,
        Expo = 5,
        Spring = 11,
    }
}

public class Tweener : RefCounted
{
    private double _elapsed;

    internal Tweener(double duration) => Duration = duration;

    public event Action Finished;

    internal double Duration { get; }

    internal double Delay { get; set; }

    /// <summary>Runs for delta seconds; returns the time left over once done, or -1 while running.</summary>
    internal double Advance(double delta)
    {
        if (_elapsed == 0 && delta > 0) Start();

        _elapsed += delta;
        var active = _elapsed - Delay;
        if (active < Duration)
        {
            if (active >= 0) Step(Duration <= 0 ? 1 : active / Duration);
            return -1;
        }

        Step(1);
        Finished?.Invoke();
        return active - Duration;
    }

    private protected virtual void Start() { }

    private protected virtual void Step(double weight) { }

    public new class SignalName : RefCounted.SignalName
    {
        public new static readonly StringName Finished = "finished";
    }
}

public class IntervalTweener : Tweener
{
    internal IntervalTweener(double time) : base(time) { }
}

public class PropertyTweener : Tweener
{
    private readonly GodotObject _target;
    private readonly string _property;
    private readonly object _final;
    private object _from;
    private object _start;

    internal PropertyTweener(GodotObject target, NodePath property, Variant finalVal, double duration) : base(duration)
    {
        _target = target;
        _property = property;
        _final = finalVal.Obj;
    }

    internal Tween.EaseType Ease { get; private set; }
    internal Tween.TransitionType Transition { get; private set; }

    public PropertyTweener From(Variant value)
    {
        _from = value.Obj;
        return this;
    }

    public PropertyTweener FromCurrent()
    {
        _from = null;
        return this;
    }

    public PropertyTweener SetDelay(double delay)
    {
        Delay = delay;
        return this;
    }

    public PropertyTweener SetEase(Tween.EaseType ease)
    {
        Ease = ease;
        return this;
    }

    public PropertyTweener SetTrans(Tween.TransitionType trans)
    {
        Transition = trans;
        return this;
    }

    /// <summary>
    /// Without From, the start value is read on the first frame, before any delay. Godot reads it
    /// when the delay ends.
    /// </summary>
    private protected override void Start() => _start = _from ?? _target?.GetPath(_property);

    private protected override void Step(double weight)
    {
        if (_target == null || _target.IsFreed) return;

        var start = Variant.Convert(_start, _final.GetType());
        // Types not listed here keep the start value until the step ends and then jump to the
        // final value. Godot interpolates more types, such as Vector3 and Rect2.
        object value = (start, _final) switch
        {
            (double a, double b) => a + (b - a) * weight,
            (long a, long b) => (long)Math.Round(a + (b - a) * weight),
            (float a, float b) => (float)(a + (b - a) * weight),
            (int a, int b) => (int)Math.Round(a + (b - a) * weight),
            (Vector2 a, Vector2 b) => a + (b - a) * (float)weight,
            (Color a, Color b) => new Color(Lerp(a.R, b.R), Lerp(a.G, b.G), Lerp(a.B, b.B), Lerp(a.A, b.A)),
            _ => weight >= 1 ? _final : start,
        };
        _target.SetPath(_property, value);

        float Lerp(float a, float b) => (float)(a + (b - a) * weight);
    }
}

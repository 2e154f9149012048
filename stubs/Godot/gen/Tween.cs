// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Tween : RefCounted
{
    public event Action Finished;
    public void Kill() => throw new NotImplementedException();
    public IntervalTweener TweenInterval(double time) => throw new NotImplementedException();
    public PropertyTweener TweenProperty(GodotObject @object, NodePath property, Variant finalVal, double duration) => throw new NotImplementedException();

    public enum EaseType : long
    {
        In = 0,
        InOut = 2,
        Out = 1,
    }

    public enum TransitionType : long
    {
        Expo = 5,
        Quad = 4,
        Sine = 1,
        Spring = 11,
    }
}

// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class PropertyTweener : Tweener
{
    public PropertyTweener From(Variant value) => throw new NotImplementedException();
    public PropertyTweener FromCurrent() => throw new NotImplementedException();
    public PropertyTweener SetDelay(double delay) => throw new NotImplementedException();
    public PropertyTweener SetEase(Tween.EaseType ease) => throw new NotImplementedException();
    public PropertyTweener SetTrans(Tween.TransitionType trans) => throw new NotImplementedException();
}

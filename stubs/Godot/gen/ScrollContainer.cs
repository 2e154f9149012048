// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class ScrollContainer : Container
{
    public void SetVScroll(int value) => throw new NotImplementedException();
}

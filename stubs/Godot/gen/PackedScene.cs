// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class PackedScene : Resource
{
    public T Instantiate<T>(PackedScene.GenEditState editState = PackedScene.GenEditState.Disabled) where T : class => throw new NotImplementedException();
    public Node Instantiate(PackedScene.GenEditState editState = PackedScene.GenEditState.Disabled) => throw new NotImplementedException();

    public enum GenEditState : long
    {
        Disabled = 0,
    }
}

// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Label : Control
{
    public TextServer.AutowrapMode AutowrapMode { get; set; }
    public string Text { get; set; }
    public string GetText() => Text;
    public void SetText(string text) => Text = text;
}

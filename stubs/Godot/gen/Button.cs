// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class Button : BaseButton
{
    public string Text { get; set; }
    public void SetButtonIcon(Texture2D texture) => throw new NotImplementedException();
    public void SetText(string text) => Text = text;
}

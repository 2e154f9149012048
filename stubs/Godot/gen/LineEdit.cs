// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class LineEdit : Control
{
    public int CaretColumn { get; set; }
    public string Text { get; set; }
    public void Clear() => throw new NotImplementedException();
    public string GetText() => throw new NotImplementedException();
    public void SetCaretColumn(int position) => throw new NotImplementedException();
    public void SetEditable(bool enabled) => throw new NotImplementedException();
    public void SetMaxLength(int chars) => throw new NotImplementedException();
    public void SetSecret(bool enabled) => throw new NotImplementedException();
    public void SetText(string text) => throw new NotImplementedException();
}

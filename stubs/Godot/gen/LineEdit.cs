// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class LineEdit : Control
{
    public int CaretColumn { get; set; }
    public bool Editable { get; set; }
    public int MaxLength { get; set; }
    public bool Secret { get; set; }
    public string Text { get; set; }
    public void Clear() => throw new NotImplementedException();
    public string GetText() => Text;
    public void SetCaretColumn(int position) => CaretColumn = position;
    public void SetEditable(bool enabled) => Editable = enabled;
    public void SetMaxLength(int chars) => MaxLength = chars;
    public void SetSecret(bool enabled) => Secret = enabled;
    public void SetText(string text) => Text = text;
}

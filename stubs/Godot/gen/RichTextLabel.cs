// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class RichTextLabel : Control
{
    public string Text { get; set; }
    public void AddText(string text) => throw new NotImplementedException();
    public void AppendText(string bbcode) => throw new NotImplementedException();
    public int GetParagraphCount() => throw new NotImplementedException();
    public VScrollBar GetVScrollBar() => throw new NotImplementedException();
    public void Newline() => throw new NotImplementedException();
    public void PopAll() => throw new NotImplementedException();
    public void PushMeta(Variant data, RichTextLabel.MetaUnderline underlineMode = RichTextLabel.MetaUnderline.Always, string tooltip = "") => throw new NotImplementedException();
    public void PushMeta(Variant data) => throw new NotImplementedException();
    public void PushMeta(Variant data, RichTextLabel.MetaUnderline underlineMode) => throw new NotImplementedException();
    public void PushUnderline() => throw new NotImplementedException();
    public bool RemoveParagraph(int paragraph, bool noInvalidate = false) => throw new NotImplementedException();
    public bool RemoveParagraph(int paragraph) => throw new NotImplementedException();
    public void ScrollToLine(int line) => throw new NotImplementedException();
    public void ScrollToParagraph(int paragraph) => throw new NotImplementedException();
    public void SetText(string text) => Text = text;

    public enum MetaUnderline : long
    {
        Always = 1,
    }
}

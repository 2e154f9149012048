// Stand-in for the Godot engine: labels and text input. Typing from the host goes into a line
// edit as a user's typing would (focus, TextChanged); submitting raises TextSubmitted. A rich text
// label keeps its BBCode by paragraph; clicking it clicks its newest meta link.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Godot;

public class Label : Control
{
    public string Text { get; set; } = string.Empty;

    public TextServer.AutowrapMode AutowrapMode { get; set; }

    public string GetText() => Text;

    public void SetText(string text) => Text = text;
}

public class TextServer : RefCounted
{
    public enum AutowrapMode : long
    {
        WordSmart = 3,
    }
}

public class LineEdit : Control
{
    public event TextChangedEventHandler TextChanged;
    public event TextSubmittedEventHandler TextSubmitted;

    public delegate void TextChangedEventHandler(string newText);
    public delegate void TextSubmittedEventHandler(string newText);

    public LineEdit() => FocusMode = FocusModeEnum.All;

    public string Text { get; set; } = string.Empty;

    public int CaretColumn { get; set; }

    public bool Editable { get; set; } = true;

    public int MaxLength { get; set; }

    public bool Secret { get; set; }

    public string GetText() => Text;

    public void SetText(string text) => Text = text ?? string.Empty;

    public void Clear() => Text = string.Empty;

    public void SetCaretColumn(int position) => CaretColumn = position;

    public void SetEditable(bool enabled) => Editable = enabled;

    public void SetMaxLength(int chars) => MaxLength = chars;

    public void SetSecret(bool enabled) => Secret = enabled;

    /// <summary>The host's typing: the edit takes focus and the text is added at the end.</summary>
    internal void InsertTextTyped(string text)
    {
        GrabFocus();
        if (!Editable) return;

        var newText = Text + text;
        if (MaxLength > 0 && newText.Length > MaxLength) newText = newText[..MaxLength];
        Text = newText;
        CaretColumn = Text.Length;
        TextChanged?.Invoke(Text);
    }

    internal void Submit() => TextSubmitted?.Invoke(Text);
}

public class RichTextLabel : Control
{
    private readonly List<string> _paragraphs = [string.Empty];
    private readonly Stack<string> _open = new();
    private Variant? _lastMeta;

    public event MetaClickedEventHandler MetaClicked;

    public delegate void MetaClickedEventHandler(Variant meta);

    /// <summary>The BBCode of every paragraph, one a line.</summary>
    public string Text
    {
        get => string.Join("\n", _paragraphs);
        set
        {
            _paragraphs.Clear();
            _paragraphs.AddRange((value ?? string.Empty).Split('\n'));
        }
    }

    /// <summary>The text without its BBCode tags.</summary>
    internal string ParsedText => Regex.Replace(Text, "\\[/?[a-z_]+(=[^\\]]*)?\\]", string.Empty);

    private VScrollBar _scrollBar;

    public void SetText(string text) => Text = text;

    public void AppendText(string bbcode)
    {
        var lines = bbcode.Split('\n');
        _paragraphs[^1] += lines[0];
        for (var i = 1; i < lines.Length; i++) _paragraphs.Add(lines[i]);
    }

    /// <summary>
    /// Godot's AddText takes the text literally, but here it goes through AppendText as BBCode.
    /// Brackets in it become tags that ParsedText then drops.
    /// </summary>
    public void AddText(string text) => AppendText(text);

    public void Newline() => _paragraphs.Add(string.Empty);

    /// <summary>
    /// underlineMode and tooltip are ignored, and only the opening url tag is written.
    /// </summary>
    public void PushMeta(Variant data, MetaUnderline underlineMode = MetaUnderline.Always, string tooltip = "")
    {
        _lastMeta = data;
        AppendText($"[url={data}]");
        _open.Push("url");
    }

    public void PushUnderline()
    {
        AppendText("[u]");
        _open.Push("u");
    }

    public void PopAll()
    {
        while (_open.Count > 0) AppendText($"[/{_open.Pop()}]");
    }

    public int GetParagraphCount() => _paragraphs.Count;

    public bool RemoveParagraph(int paragraph, bool noInvalidate = false)
    {
        if (paragraph < 0 || paragraph >= _paragraphs.Count) return false;

        _paragraphs.RemoveAt(paragraph);
        if (_paragraphs.Count == 0) _paragraphs.Add(string.Empty);
        return true;
    }

    public VScrollBar GetVScrollBar()
    {
        if (_scrollBar == null)
        {
            _scrollBar = new VScrollBar { Name = "VScrollBar" };
            AddChild(_scrollBar);
        }

        return _scrollBar;
    }

    /// <summary>
    /// Sets the scroll bar's Value to the line or paragraph index itself, where Godot scrolls to
    /// that line's pixel offset.
    /// </summary>
    public void ScrollToLine(int line) => GetVScrollBar().Value = line;

    public void ScrollToParagraph(int paragraph) => GetVScrollBar().Value = paragraph;

    private protected override void OnGuiInputInternal(InputEvent inputEvent)
    {
        if (_lastMeta.HasValue && inputEvent is InputEventMouseButton { ButtonIndex: MouseButton.Left, Pressed: false })
            MetaClicked?.Invoke(_lastMeta.Value);
    }

    public enum MetaUnderline : long
    {
        Always = 1,
    }
}

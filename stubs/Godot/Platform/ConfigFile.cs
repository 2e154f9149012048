// Stand-in for the Godot engine: ConfigFile, reading and writing real files in Godot's text form:
// [section] lines, then key=value with values written as Godot writes them (true, 42, 1.5,
// "text", Vector2i(1280, 720), [1, 2]).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Godot;

public class ConfigFile : RefCounted
{
    private readonly Dictionary<string, Dictionary<string, object>> _sections = new();

    public Variant GetValue(string section, string key, Variant @default = default) =>
        _sections.TryGetValue(section, out var values) && values.TryGetValue(key, out var value) ? Variant.From(value) : @default;

    public void SetValue(string section, string key, Variant value)
    {
        if (value.Obj == null)
        {
            EraseSectionKey(section, key);
            return;
        }

        if (!_sections.TryGetValue(section, out var values)) _sections[section] = values = new Dictionary<string, object>();
        values[key] = value.Obj;
    }

    public bool HasSection(string section) => _sections.ContainsKey(section);

    public bool HasSectionKey(string section, string key) => _sections.TryGetValue(section, out var values) && values.ContainsKey(key);

    public void EraseSectionKey(string section, string key)
    {
        if (!_sections.TryGetValue(section, out var values)) return;

        values.Remove(key);
        if (values.Count == 0) _sections.Remove(section);
    }

    public Error Load(string path)
    {
        var file = ProjectSettings.GlobalizePath(path);
        if (!File.Exists(file)) return Error.FileNotFound;

        _sections.Clear();
        Dictionary<string, object> values = null;
        foreach (var raw in File.ReadAllLines(file))
        {
            var line = raw.Trim();
            if (line.Length == 0 || line.StartsWith(';')) continue;
            if (line.StartsWith('[') && line.EndsWith(']'))
            {
                _sections[line[1..^1]] = values = new Dictionary<string, object>();
                continue;
            }

            var equals = line.IndexOf('=');
            // Each value must fit on its own line, and dictionaries ({...}) cannot be parsed.
            // Godot's ConfigFile reads values that span several lines and reads dictionaries.
            if (equals > 0 && values != null) values[line[..equals]] = Parse(line[(equals + 1)..]);
        }

        return Error.Ok;
    }

    public Error Save(string path)
    {
        var file = ProjectSettings.GlobalizePath(path);
        // Missing folders are created here, whereas Godot's Save fails with an error when the
        // folder does not exist.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file))!);

        var text = new StringBuilder();
        foreach (var (section, values) in _sections)
        {
            if (text.Length > 0) text.Append('\n');
            text.Append('[').Append(section).Append("]\n\n");
            foreach (var (key, value) in values) text.Append(key).Append('=').Append(Write(value)).Append('\n');
        }

        File.WriteAllText(file, text.ToString());
        return Error.Ok;
    }

    private static string Write(object value) => value switch
    {
        bool b => b ? "true" : "false",
        double d => Number(d),
        float f => Number(f),
        string s => "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"",
        StringName n => "&" + Write(n.ToString()),
        Vector2 v => $"Vector2({Number(v.X)}, {Number(v.Y)})",
        Vector2I v => $"Vector2i({v.X}, {v.Y})",
        Color c => $"Color({Number(c.R)}, {Number(c.G)}, {Number(c.B)}, {Number(c.A)})",
        System.Collections.IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Write)) + "]",
        _ => Convert.ToString(value, CultureInfo.InvariantCulture),
    };

    private static string Number(double value)
    {
        var text = value.ToString("R", CultureInfo.InvariantCulture);
        return text.Contains('.') || text.Contains('E') ? text : text + ".0";
    }

    private static object Parse(string text)
    {
        text = text.Trim();
        if (text == "true" || text == "false") return text == "true";
        if (text == "null") return null;
        if (text.StartsWith('&')) return new StringName((string)Parse(text[1..]));
        if (text.StartsWith('"')) return text[1..^1].Replace("\\n", "\n").Replace("\\\"", "\"").Replace("\\\\", "\\");
        if (text.StartsWith('['))
        {
            var inner = text[1..^1].Trim();
            return inner.Length == 0 ? new List<object>() : Split(inner).Select(Parse).ToList();
        }

        var open = text.IndexOf('(');
        if (open > 0)
        {
            var numbers = Split(text[(open + 1)..^1]).Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray();
            return text[..open] switch
            {
                "Vector2" => new Vector2((float)numbers[0], (float)numbers[1]),
                "Vector2i" => new Vector2I((int)numbers[0], (int)numbers[1]),
                "Color" => new Color((float)numbers[0], (float)numbers[1], (float)numbers[2], (float)numbers[3]),
                var type => throw new InvalidDataException($"Unknown value type {type}"),
            };
        }

        return text.Contains('.') || text.Contains('e') || text.Contains("inf") || text.Contains("nan")
            ? double.Parse(text, CultureInfo.InvariantCulture)
            : (object)long.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>Splits a list at its top-level commas.</summary>
    private static IEnumerable<string> Split(string text)
    {
        var depth = 0;
        var quoted = false;
        var start = 0;
        for (var i = 0; i < text.Length; i++)
        {
            var c = text[i];
            if (c == '"' && (i == 0 || text[i - 1] != '\\')) quoted = !quoted;
            else if (!quoted && c is '(' or '[') depth++;
            else if (!quoted && c is ')' or ']') depth--;
            else if (!quoted && depth == 0 && c == ',')
            {
                yield return text[start..i].Trim();
                start = i + 1;
            }
        }

        yield return text[start..].Trim();
    }
}

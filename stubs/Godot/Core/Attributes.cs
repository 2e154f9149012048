// Stand-in for the Godot engine: the attributes that scripts carry.
using System;

namespace Godot;

/// <summary>Marks a member that a scene sets; the stand-in fills node and resource members itself (SceneBuilder).</summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class ExportAttribute : Attribute
{
    public ExportAttribute(PropertyHint hint = PropertyHint.None, string hintString = "") { }
}

public enum PropertyHint : long
{
    None = 0,
}

[AttributeUsage(AttributeTargets.Class)]
public class ScriptPathAttribute : Attribute
{
    public ScriptPathAttribute(string path) { }
}

[AttributeUsage(AttributeTargets.Class)]
public class GlobalClassAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Class)]
public class ToolAttribute : Attribute
{
}

// Stand-in for the Godot engine: GodotObject, the base of every engine object. Properties are the
// C# properties of the stand-in's classes; a snake_case property path ("self_modulate:a") names
// the PascalCase property and, after a colon, a field of its value.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Godot;

public class GodotObject
{
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>Properties that have no C# member, such as theme overrides.</summary>
    private readonly Dictionary<string, object> _otherProperties = new();

    internal bool IsFreed;

    public virtual void _Notification(int what) { }

    public Variant CallDeferred(StringName method, params Variant[] args)
    {
        SceneTree.Current?.Defer(() => Call(method, args));
        return default;
    }

    /// <summary>Calls a method by its Godot (snake_case) or C# name.</summary>
    internal void Call(string method, Variant[] args)
    {
        if (IsFreed) return;

        var name = ToPascalCase(method);
        var candidates = GetType().GetMethods(Members).Where(m => m.Name == name && m.GetParameters().Length >= args.Length).ToList();
        if (candidates.Count == 0)
        {
            GD.PrintErr($"{GetType().Name} has no method {method}");
            return;
        }

        var target = candidates.OrderBy(m => m.GetParameters().Length).First();
        var parameters = target.GetParameters();
        var values = new object[parameters.Length];
        for (var i = 0; i < parameters.Length; i++)
            values[i] = i < args.Length ? Variant.Convert(args[i].Obj, parameters[i].ParameterType) : parameters[i].DefaultValue;

        target.Invoke(this, values);
    }

    public static bool IsInstanceValid(GodotObject instance) => instance != null && !instance.IsFreed;

    public void Set(StringName property, Variant value) => SetPath(property, value.Obj);

    public SignalAwaiter ToSignal(GodotObject source, StringName signal) => new(source, signal, this);

    /// <summary>Sets a property path such as "position" or "modulate:a".</summary>
    internal void SetPath(string path, object value)
    {
        var parts = path.Split(':');
        var property = FindProperty(parts[0]);
        if (property == null)
        {
            _otherProperties[parts[0]] = value;
            return;
        }

        if (parts.Length == 1)
        {
            property.SetValue(this, Variant.Convert(value, property.PropertyType));
            return;
        }

        // A component of a struct value: read it, change the field, write it back.
        object whole = property.GetValue(this);
        var field = whole!.GetType().GetField(parts[1].ToUpperInvariant()) ?? whole.GetType().GetField(ToPascalCase(parts[1]));
        field!.SetValue(whole, Variant.Convert(value, field.FieldType));
        property.SetValue(this, whole);
    }

    /// <summary>Reads a property path such as "position" or "modulate:a".</summary>
    internal object GetPath(string path)
    {
        var parts = path.Split(':');
        var property = FindProperty(parts[0]);
        if (property == null) return _otherProperties.GetValueOrDefault(parts[0]);

        object value = property.GetValue(this);
        if (parts.Length == 1) return value;

        var field = value!.GetType().GetField(parts[1].ToUpperInvariant()) ?? value.GetType().GetField(ToPascalCase(parts[1]));
        return field!.GetValue(value);
    }

    private PropertyInfo FindProperty(string name) => GetType().GetProperty(ToPascalCase(name), Members);

    /// <summary>"self_modulate" becomes "SelfModulate"; a name that is already PascalCase stays.</summary>
    internal static string ToPascalCase(string name) =>
        string.Concat(name.Split('_', StringSplitOptions.RemoveEmptyEntries).Select(part => char.ToUpperInvariant(part[0]) + part[1..]));

    public class PropertyName
    {
    }

    public class SignalName
    {
    }
}

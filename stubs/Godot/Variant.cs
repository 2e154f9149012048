// Stand-in for the Godot engine: Variant, the value type that engine calls pass around. It holds
// the boxed C# value; As<T> converts it the way Godot converts between variant types.
using System.Collections.Generic;

namespace Godot;

public readonly struct Variant
{
    private readonly object _value;

    private Variant(object value) => _value = value;

    /// <summary>The held value (null for nil).</summary>
    public object Obj => _value;

    public static Variant From<[MustBeVariant] T>(in T from) => new(from);

    public GodotObject AsGodotObject() => _value as GodotObject;

    public int AsInt32() => As<int>();

    public long AsInt64() => As<long>();

    public T As<[MustBeVariant] T>() => (T)Convert(_value, typeof(T));

    public override string ToString() => _value switch { null => "<null>", bool b => b ? "true" : "false", _ => System.Convert.ToString(_value, System.Globalization.CultureInfo.InvariantCulture) };

    /// <summary>
    /// Converts a held value to the asked type as Godot would: numbers between each other and
    /// enums, strings and names between each other, anything to its own type or a base type.
    /// </summary>
    internal static object Convert(object value, System.Type type)
    {
        if (type == typeof(Variant)) return new Variant(value);
        if (value is Variant variant) value = variant._value;
        if (value == null) return type.IsValueType ? System.Activator.CreateInstance(type) : null;
        if (type.IsInstanceOfType(value)) return value;

        System.Type target = System.Nullable.GetUnderlyingType(type) ?? type;
        if (target == typeof(ulong) && value is long signed) return unchecked((ulong)signed);
        if (target.IsEnum) return System.Enum.ToObject(target, System.Convert.ToInt64(value));
        if (target == typeof(string) || target == typeof(StringName) || target == typeof(NodePath))
        {
            string text = value.ToString();
            return target == typeof(string) ? text : target == typeof(StringName) ? new StringName(text) : new NodePath(text);
        }
        if (value is System.IConvertible && typeof(System.IConvertible).IsAssignableFrom(target))
            return System.Convert.ChangeType(value is System.Enum ? System.Convert.ToInt64(value) : value, target, System.Globalization.CultureInfo.InvariantCulture);
        if (target == typeof(Vector2) && value is Vector2I vector2I) return new Vector2(vector2I.X, vector2I.Y);
        if (target == typeof(Vector2I) && value is Vector2 vector2) return new Vector2I((int)vector2.X, (int)vector2.Y);
        if (target.IsGenericType && target.GetGenericTypeDefinition() == typeof(Collections.Array<>) && value is System.Collections.IEnumerable items)
        {
            var elementType = target.GetGenericArguments()[0];
            var array = System.Activator.CreateInstance(target);
            var add = target.GetMethod("Add");
            foreach (var item in items) add.Invoke(array, [Convert(item, elementType)]);
            return array;
        }
        return type.IsValueType ? System.Activator.CreateInstance(type) : null;
    }

    public static implicit operator Variant(bool from) => new(from);
    public static implicit operator Variant(int from) => new((long)from);
    public static implicit operator Variant(long from) => new(from);
    public static implicit operator Variant(uint from) => new((long)from);
    /// <summary>
    /// A ulong is kept as ulong here, while Godot stores every integer as a signed 64-bit value.
    /// </summary>
    public static implicit operator Variant(ulong from) => new(from);
    public static implicit operator Variant(float from) => new((double)from);
    public static implicit operator Variant(double from) => new(from);
    public static implicit operator Variant(string from) => new(from);
    public static implicit operator Variant(StringName from) => new(from);
    public static implicit operator Variant(NodePath from) => new(from);
    public static implicit operator Variant(Vector2 from) => new(from);
    public static implicit operator Variant(Vector2I from) => new(from);
    public static implicit operator Variant(Color from) => new(from);
    public static implicit operator Variant(Transform2D from) => new(from);
    public static implicit operator Variant(byte[] from) => new(from);
    public static implicit operator Variant(GodotObject from) => new(from);

    public static explicit operator string(Variant from) => from.As<string>();
    public static explicit operator long(Variant from) => from.As<long>();
}

// Stand-in for the Godot engine: marks a generic parameter that must be a Variant-compatible type.
using System;

namespace Godot;

[AttributeUsage(AttributeTargets.GenericParameter)]
public sealed class MustBeVariantAttribute : Attribute
{
}

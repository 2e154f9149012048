using Godot;
using System;

/// <summary>
/// Marks a method as a test to be run by the test runner.
/// </summary>
public sealed class Test : System.Attribute
{
    #region Constructor

    /// <summary>
    /// The runner looks for this attribute on the methods of its direct child nodes.
    /// </summary>
    public Test()
    {
    }

    #endregion
}

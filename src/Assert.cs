/*
 * Static assertion helpers for tests, each throwing System.Exception with the given or a default
 * message when its condition fails. The true, false and null checks, and NoOverlap through IsTrue,
 * go through Check, which also prints the message to Godot's error log; Equal throws without
 * printing.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.Linq;

public static class Assert
{
    public static void IsTrue(bool val, string message = null)
    {
        Check(() => val, message ?? "Expected true");
    }

    public static void IsFalse(bool val, string message = null)
    {
        Check(() => !val, message ?? "Expected false");
    }

    public static void IsNull(System.Object obj, string message = null)
    {
        Check(() => obj == null, message ?? "Expected null");
    }

    public static void IsNotNull(System.Object obj, string message = null)
    {
        Check(() => obj != null, message ?? "Expected not null");
    }

    public static void Equal<T>(T expected, T actual, string message = null)
    {
        // The default comparer for T compares nullable enums by value; two nulls count as equal.
        if (!EqualityComparer<T>.Default.Equals(expected, actual))
        {
            throw new System.Exception(message ?? $"Expected: {expected}, Actual: {actual}");
        }
    }

    public static void NoOverlap(int[] bitsA, int[] bitsB, string message)
    {
        foreach (var value in bitsA)
        {
            // Checks each value of bitsA by a linear scan of bitsB, stopping at the first shared
            // value.
            IsTrue(!bitsB.Contains(value), message);
        }
    }

    private static void Check(Func<bool> func, string message)
    {
        message ??= "Assertion failed";

        if (!func())
        {
            GD.PrintErr(message);
            throw new System.Exception(message);
        }
    }
}

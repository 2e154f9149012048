/*
 * Runs the tests one per RunTest call, invoking each method on the node it is paired with, keeping
 * pass and fail counts in the base class's counters and printing the totals at the end.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Runs the plain tests, all in one frame. A test passes unless it throws.
/// </summary>
public class TestRunnerPlain : TestRunnerBase
{
    public TestRunnerPlain(List<Tuple<Godot.Node, MethodInfo>> testMethods) : base(testMethods)
    {
    }

    protected override bool RunTest()
    {
        var (node, method) = TestMethods[CurrentIndex];
        CurrentIndex++;

        try
        {
            method.Invoke(node, null);
            SuccessfulNum++;
        }
        catch (TargetInvocationException exception)
        {
            // Invoke wraps whatever the test threw, so the test's own message is on
            // InnerException.
            FailedNum++;
            GD.PrintErr($"FAILED {node.GetType().Name}.{method.Name}: {exception.InnerException?.Message}");
        }

        return true;
    }

    public override void LogResults()
    {
        GD.Print($"Plain tests: {SuccessfulNum} passed, {FailedNum} failed");
    }
}

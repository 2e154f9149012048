using Godot;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Runs the coroutine tests one after another, stepping the current one once a frame. A test
/// passes when its enumerator ends without throwing.
/// </summary>
public class TestRunnerCoroutine : TestRunnerBase
{
    private IEnumerator _current;

    public TestRunnerCoroutine(List<Tuple<Godot.Node, MethodInfo>> testMethods) : base(testMethods)
    {
    }

    protected override bool RunTest()
    {
        var (node, method) = TestMethods[CurrentIndex];

        try
        {
            _current ??= (IEnumerator)method.Invoke(node, null);

            // Still running: go on with it on the next frame.
            if (_current.MoveNext()) return false;

            SuccessfulNum++;
        }
        catch (Exception exception)
        {
            FailedNum++;
            GD.PrintErr($"FAILED {node.GetType().Name}.{method.Name}: {(exception is TargetInvocationException ? exception.InnerException : exception)?.Message}");
        }

        _current = null;
        CurrentIndex++;

        return false;
    }

    public override void LogResults()
    {
        GD.Print($"Coroutine tests: {SuccessfulNum} passed, {FailedNum} failed");
    }
}

using Godot;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Runs the coroutine tests one after another, stepping the current one once a frame. A test
/// passes when its enumerator ends without throwing. A test that yields another enumerator runs
/// it to its end before going on.
/// </summary>
public class TestRunnerCoroutine : TestRunnerBase
{
    private readonly Stack<IEnumerator> _running = new();

    public TestRunnerCoroutine(List<Tuple<Godot.Node, MethodInfo>> testMethods) : base(testMethods)
    {
    }

    protected override bool RunTest()
    {
        var (node, method) = TestMethods[CurrentIndex];

        try
        {
            if (_running.Count == 0) _running.Push((IEnumerator)method.Invoke(node, null));

            while (_running.Count > 0)
            {
                var current = _running.Peek();
                if (!current.MoveNext())
                {
                    _running.Pop();
                    continue;
                }

                // A nested enumerator starts at once; anything else waits for the next frame.
                if (current.Current is IEnumerator nested) _running.Push(nested);
                else return false;
            }

            SuccessfulNum++;
        }
        catch (Exception exception)
        {
            FailedNum++;
            GD.PrintErr($"FAILED {node.GetType().Name}.{method.Name}: {(exception is TargetInvocationException ? exception.InnerException : exception)?.Message}");
        }

        _running.Clear();
        CurrentIndex++;

        return false;
    }

    public override void LogResults()
    {
        GD.Print($"Coroutine tests: {SuccessfulNum} passed, {FailedNum} failed");
    }
}

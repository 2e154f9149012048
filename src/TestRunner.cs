/*
 * Godot node that runs the test methods found on its child nodes and quits the game with the
 * result. At _Ready it splits [Test] methods into void ones and IEnumerator coroutines and hands
 * each list to its own runner. Each frame, _Process publishes the frame delta through TestTime,
 * advances the plain runner until it finishes, then the coroutine runner, and once both are done
 * logs their results and quits.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public sealed partial class TestRunner : Godot.Node
{
    /// <summary>
    /// Set once results are printed, so later frames only update the delta.
    /// </summary>
    private bool _isFinished = false;

    private TestRunnerCoroutine _coroutine;

    private TestRunnerPlain _plain;

    public override void _Ready()
    {
        var children = GetChildren();

        Init(children.ToList());
    }

    public override void _Process(double delta)
    {
        // Set before the finished check, so coroutine tests read the current frame's delta.
        TestTime.DeltaTime = delta;

        if (_isFinished) return;

        if (_plain != null && !_plain.IsFinished)
        {
            _plain.Update();
        }
        else if (_plain != null && _plain.IsFinished && _coroutine != null && !_coroutine.IsFinished)
        {
            _coroutine.Update();
        }
        else if (_plain != null && _plain.IsFinished && _coroutine != null && _coroutine.IsFinished)
        {
            GD.Print("---");
            _plain.LogResults();
            _coroutine.LogResults();
            _isFinished = true;

            int failed = _plain.Failed + _coroutine.Failed;
            GD.Print($"{_plain.Passed + _coroutine.Passed} passed, {failed} failed");
            // Exit code is 1 when any test failed and 0 otherwise.
            GetTree().Quit(failed > 0 ? 1 : 0);
        }
    }

    private void Init(List<Godot.Node> nodes)
    {
        var plainTestMethods = new List<Tuple<Godot.Node, MethodInfo>>();
        var coroutineMethods = new List<Tuple<Godot.Node, MethodInfo>>();

        for (var i = 0; i < nodes.Count; i++)
        {
            // Only direct children are scanned, across instance methods of any visibility; [Test]
            // methods returning anything other than void or IEnumerator are ignored.
            foreach (var method in nodes[i].GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                         .Where(m => m.GetCustomAttributes(typeof(Test), false).Length > 0)
                         .Where(m => m.ReturnType == typeof(void)))
            {
                plainTestMethods.Add(new Tuple<Godot.Node, MethodInfo>(nodes[i], method));
            }

            foreach (var method in nodes[i].GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                         .Where(m => m.GetCustomAttributes(typeof(Test), false).Length > 0)
                         .Where(m => m.ReturnType == typeof(System.Collections.IEnumerator)))
            {
                coroutineMethods.Add(new Tuple<Godot.Node, MethodInfo>(nodes[i], method));
            }
        }

        _plain = new TestRunnerPlain(plainTestMethods);
        _coroutine = new TestRunnerCoroutine(coroutineMethods);
    }
}

/*
 * Shared progress state for the plain and coroutine runners: the node and method pairs, an index
 * into them and pass and fail counts, all advanced by the subclass's RunTest.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public abstract class TestRunnerBase
{
    protected int CurrentIndex = 0;
    protected int FailedNum = 0;
    protected readonly List<Tuple<Godot.Node, MethodInfo>> TestMethods;
    protected int SuccessfulNum = 0;

    public TestRunnerBase(List<Tuple<Godot.Node, MethodInfo>> testMethods)
    {
        TestMethods = testMethods;
    }

    public bool IsFinished => CurrentIndex >= TestMethods.Count;

    public int Passed => SuccessfulNum;
    public int Failed => FailedNum;

    public void Update()
    {
        if (IsFinished) return;

        // Runs tests back to back in one call until RunTest returns false, which lets a subclass
        // stop until the next frame; RunTest must move CurrentIndex forward or this loops forever.
        while (CurrentIndex < TestMethods.Count)
        {
            var shouldContinue = RunTest();

            if (!shouldContinue)
                return;
        }
    }

    protected abstract bool RunTest();

    public abstract void LogResults();
}

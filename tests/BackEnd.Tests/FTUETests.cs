/*
 * Checks how the FTUE manager runs coroutines. Loop and Sequence record their names into the
 * shared steps list once per frame, and the test reads that list after running frames. Nested
 * waiting, parallel running, Execute and Stop are checked in one order. Later checks clear the
 * list, so they only see what ran after the clear.
 */
using System.Collections;
using System.Collections.Generic;
using Xunit;

public class FTUETests : GameTest
{
    readonly List<string> steps = new List<string>();

    IEnumerator Loop(string name)
    {
        while (true)
        {
            steps.Add(name);
            yield return null;
        }
    }

    IEnumerator Sequence(string name, int count)
    {
        for (int i = 0; i < count; i++)
        {
            steps.Add(name + i);
            yield return null;
        }
    }

    IEnumerator Outer()
    {
        // Waits on the nested sequence, so "after a" is only recorded once both of its steps have
        // run.
        yield return Singleton.Manager<FTUE>.inst.RunInSequence(Sequence("a", 2));
        steps.Add("after a");
    }

    [Fact]
    public void SequencesRunInOrderAndExecuteStopsTheRest()
    {
        Scene.Build();
        FTUE ftue = Singleton.Manager<FTUE>.inst;
        ftue.RunInSequence(Outer());
        ftue.RunParallel(Loop("p"));
        Run("run 3");
        Assert.Contains("after a", steps);
        // Three frames give four "p" entries, one more than the frames run, so the loop's first
        // step runs as soon as RunParallel starts it.
        Assert.Equal(4, steps.FindAll(s => s == "p").Count);
        steps.Clear();
        ftue.Execute(Sequence("b", 3));
        Run("run 3");
        // After Execute only b's steps appear, so the loop "p" started earlier has been stopped.
        Assert.Equal(new[] { "b0", "b1", "b2" }, steps);
        ftue.RunParallel(Loop("q"));
        // Stop also ends a loop started just before it, so later frames record nothing.
        ftue.Stop();
        steps.Clear();
        Run("run 2");
        Assert.Empty(steps);
    }
}

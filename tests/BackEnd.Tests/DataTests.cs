/*
 * Checks small data helpers directly, with no game running: event subscription and filtering, bit
 * sets of enum values, float ranges, a growable array and item type identity. Only the last test
 * builds a scene, because CoroutineWrapper needs a live owner whose coroutine is advanced by Run
 * steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DataTests : GameTest
{
    /// <summary>
    /// Each subscriber appends its name and the value to a shared list, so one list shows call
    /// order across subscribers; ToString gives the name that GetSubscriberNames reports.
    /// </summary>
    class Listener
    {
        public readonly List<string> heard;
        readonly string name;

        public Listener(string name, List<string> heard)
        {
            this.name = name;
            this.heard = heard;
        }

        public void Hear(int value)
        {
            heard.Add(name + value);
        }

        public override string ToString()
        {
            return name;
        }
    }

    [Fact]
    public void EventsSendInOrderFilterAndUnsubscribe()
    {
        var heard = new List<string>();
        var a = new Listener("a", heard);
        var b = new Listener("b", heard);
        var e = new Event<int>();
        e.Subscribe(a.Hear);
        e.Subscribe(b.Hear);
        // Subscribing a twice makes it hear each Send twice.
        e.Subscribe(a.Hear);
        e.Send(1);
        Assert.Equal(new[] { "a1", "b1", "a1" }, heard);
        heard.Clear();
        // The filter is passed each subscriber's target, here matching only b.
        e.SendFiltered(2, target => target == b);
        Assert.Equal(new[] { "b2" }, heard);
        // Only one of a's two subscriptions is removed, leaving names a, b and a count of 2.
        e.Unsubscribe(a.Hear);
        Assert.Equal(new[] { "a", "b" }, e.GetSubscriberNames());
        Assert.Equal(2, e.GetSubscriberCount());
        e.Clear();
        Assert.Equal(0, e.GetSubscriberCount());
    }

    [Fact]
    public void BitfieldTakesSeveralValues()
    {
        var field = new Bitfield<ObjectTypes>(ObjectTypes.Block, ObjectTypes.Chunk);
        Assert.Equal(20, field.Field);
        Assert.True(field.Contains(ObjectTypes.Chunk));
        Assert.False(field.Contains(ObjectTypes.Scenery));
        Assert.True(field.Contains(new Bitfield<ObjectTypes>(ObjectTypes.Block)));
        field.Remove(ObjectTypes.Block);
        Assert.True(field == new Bitfield<ObjectTypes>(ObjectTypes.Chunk));
    }

    [Fact]
    public void RangeFloatEncapsulates()
    {
        // Starting from invalid, encapsulating 3 and then 7 gives the range 3 to 7.
        RangeFloat range = RangeFloat.invalid.Encapsulate(3).Encapsulate(7);
        Assert.Equal((3f, 7f), (range.min, range.max));
        // Encapsulating a range takes the union: 1 to 5 with 3 to 7 gives 1 to 7.
        Assert.True(range.Encapsulate(new RangeFloat(1, 5)) == new RangeFloat(1, 7));
        Assert.Equal(1f, RangeFloat.one[1]);
    }

    [Fact]
    public void SelfEnumeratingArrayGrowsAndEnumerates()
    {
        // The initial capacity is 2, so the third Add must grow it.
        var array = new SelfEnumeratingArray<int>(2);
        array.Add(1);
        array.Add(2);
        array.Add(3);
        Assert.Equal(new[] { 1, 2, 3 }, array.ToArray());
        // Clear empties the array, so a later Add starts from the front.
        array.Clear();
        array.Add(4);
        Assert.Equal(new[] { 4 }, array.ToArray());
    }

    [Fact]
    public void ItemTypeInfoNamesComparesAndHashes()
    {
        var item = new ItemTypeInfo(ObjectTypes.Block, 5);
        // A block's name comes from the enum's ToString.
        Assert.Equal(((BlockTypes)5).ToString(), item.name);
        Assert.Equal("Waypoint", new ItemTypeInfo(ObjectTypes.Waypoint).name);
        Assert.True(item == new ItemTypeInfo(ObjectTypes.Block, 5));
        Assert.False(item == new ItemTypeInfo(ObjectTypes.Chunk, 5));
        // Comparing with null gives false rather than throwing.
        Assert.False(item == null);
        Assert.Equal(42, item.GetHashCode());
        Assert.Equal("Vehicle", ItemTypeInfo.GetEditorName(ObjectTypes.Vehicle, 0));
    }

    /// <summary>
    /// Yields each value in turn and throws when it reaches an exception, so a coroutine can fail
    /// partway through.
    /// </summary>
    static IEnumerator Yields(params object[] values)
    {
        foreach (object value in values)
        {
            if (value is Exception e)
            {
                throw e;
            }
            yield return value;
        }
    }

    [Fact]
    public void CoroutineWrapperKeepsTheFirstValueOrTheException()
    {
        Scene.Build();
        FTUE owner = Singleton.Manager<FTUE>.inst;
        // null and "x" are passed over; the first int, 5, is kept and 6 is ignored.
        CoroutineWrapper<int> found = owner.StartWrappedCoroutine<int>(Yields(null, "x", 5, 6));
        CoroutineWrapper<int> failed = owner.StartWrappedCoroutine<int>(Yields(null, new InvalidOperationException("broken")));
        Run("run 3");
        Assert.Equal(5, found.Value);
        // Reading Value rethrows the exception the coroutine raised, with its message intact.
        Assert.Equal("broken", Assert.Throws<InvalidOperationException>(() => failed.Value).Message);
    }
}

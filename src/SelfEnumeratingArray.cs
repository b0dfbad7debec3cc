/*
 * A growable array that tracks how many slots are in use and keeps one reusable enumerator. Add
 * appends and doubles capacity when full. Clear only zeroes the count and leaves old elements in
 * the array. GetEnumerator resets and returns the same Enumerator instance every time, so all
 * foreach loops over one array share a single position and cannot be nested.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SelfEnumeratingArray<T> : IEnumerable, IEnumerable<T>
{
    public class Enumerator : IEnumerator<T>
    {
        /// <summary>
        /// Starts at -1 so the first MoveNext lands on index 0.
        /// </summary>
        public int position = -1;
        private SelfEnumeratingArray<T> da;

        public Enumerator(SelfEnumeratingArray<T> da)
        {
            this.da = da;
        }

        #region IEnumerator implementation
        public bool MoveNext()
        {
            position++;
            return (position < da.Count);
        }

        public void Reset()
        {
            position = -1;
        }

        object System.Collections.IEnumerator.Current {
            get {
                return Current;
            }
        }

        /// <summary>
        /// True only after MoveNext has moved onto a used slot and before it runs past Count.
        /// </summary>
        public bool InProgress
        {
            get { return position != -1 && position < da.Count; }
        }
        #endregion

        #region IDisposable implementation
        public void Dispose()
        {

        }
        #endregion

        #region IEnumerator implementation
        public T Current {
            get {
                return da[position];
            }
        }
        #endregion
    }

    T[] objects;
    int currentlyUsed;
    Enumerator myEnumerator;

    public SelfEnumeratingArray(int initialSize)
    {
        objects = new T[initialSize];
        currentlyUsed = 0;
        myEnumerator = new Enumerator(this);
    }

    IEnumerator<T> IEnumerable<T>.GetEnumerator()
    {
        return GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public int Count
    {
        get { return currentlyUsed; }
    }

    public T this[int i]
    {
        get { return objects[i]; }
        // Grows capacity to cover index i but leaves Count unchanged, so a value stored at or
        // beyond Count is not enumerated.
        set
        {
            Grow(i + 1);
            objects[i] = value;
        }
    }

    /// <summary>
    /// Doubles the capacity until it reaches size. Math.Max lets a zero-length array grow: for size
    /// 3 the lengths go 0, 1, 2, 4.
    /// </summary>
    void Grow(int size)
    {
        while (objects.Length < size)
            Array.Resize(ref objects, Math.Max(1, objects.Length * 2));
    }

    public void Add(T obj)
    {
        if (currentlyUsed == objects.Length)
            Array.Resize(ref objects, Math.Max(1, objects.Length * 2));
        objects[currentlyUsed++] = obj;
    }

    public void Clear()
    {
        currentlyUsed = 0;
        myEnumerator.Reset();
    }

    public Enumerator GetEnumerator()
    {
        myEnumerator.Reset();
        return myEnumerator;
    }
}

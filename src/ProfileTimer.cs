using System.Collections.Generic;
using System.Diagnostics;

/// <summary>
/// Times named pieces of work: Start a label, Stop it, and the time is added to that label's
/// total. Labels may nest; Stop ends the one started last.
/// </summary>
public class ProfileTimer
{
    class Entry
    {
        public double totalMs;
        public int count;
    }

    readonly Dictionary<string, Entry> m_Entries = new Dictionary<string, Entry>();
    readonly Stack<KeyValuePair<string, Stopwatch>> m_Running = new Stack<KeyValuePair<string, Stopwatch>>();

    public void Start(string label)
    {
        m_Running.Push(new KeyValuePair<string, Stopwatch>(label, Stopwatch.StartNew()));
    }

    public void Stop()
    {
        if (m_Running.Count == 0)
        {
            return;
        }
        var running = m_Running.Pop();
        Entry entry;
        if (!m_Entries.TryGetValue(running.Key, out entry))
        {
            entry = new Entry();
            m_Entries[running.Key] = entry;
        }
        entry.totalMs += running.Value.Elapsed.TotalMilliseconds;
        entry.count++;
    }

    /// <summary>
    /// One line per label, in the order they were first timed: "label: total ms over count".
    /// </summary>
    public void Dump(List<string> lines)
    {
        lines.Clear();
        foreach (var pair in m_Entries)
        {
            lines.Add(string.Format("{0}: {1:F1} ms over {2}", pair.Key, pair.Value.totalMs, pair.Value.count));
        }
    }
}

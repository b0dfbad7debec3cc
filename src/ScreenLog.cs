/*
 * Keeps every line passed to Add, in order, in a private list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScreenLog : Singleton.Manager<ScreenLog>
{
    private List<string> lines = new List<string>();

    public void Add(string line)
    {
        lines.Add(line);
    }
}

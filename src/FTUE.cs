/*
 * Starts coroutines on one shared manager; RunInSequence returns a handle callers can yield on,
 * while Execute first stops every coroutine this manager started.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FTUE : Singleton.Manager<FTUE> {
    public Coroutine RunInSequence (IEnumerator sequence) {
        return StartCoroutine(sequence);
    }

    public void RunParallel (IEnumerator loop) {
        StartCoroutine(loop);
    }

    public void Execute (IEnumerator sequence) {
        Stop();
        StartCoroutine(sequence);
    }

    public void Stop () {
        StopAllCoroutines();
    }
}

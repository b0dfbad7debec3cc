using System.Collections;
using UnityEngine;

public class CoroutineWrapper<T> : CoroutineWrapper
{
	private T returnVal;

	public T Value
	{
		get
		{
			// A stored exception is rethrown instead of handing back a default value.
			if (exception != null)
				throw exception;
			return returnVal;
		}
	}
	protected override bool CheckShouldExit(IEnumerator coroutine)
	{
		// Only an exact type match counts. Subclasses and null yields don't. The first match ends
		// the run and becomes Value.
		if (coroutine.Current != null && coroutine.Current.GetType() == typeof(T))
		{
			returnVal = (T)coroutine.Current;
			return true;
		}

		return false;
	}
}

public static class CoroutineWrapperExtensions
{
	public static CoroutineWrapper StartWrappedCoroutine(this MonoBehaviour obj, IEnumerator coroutine)
	{
		var wrapper = new CoroutineWrapper();
		wrapper.Start(obj, coroutine);
		return wrapper;
	}

	public static CoroutineWrapper<T> StartWrappedCoroutine<T>(this MonoBehaviour obj, IEnumerator coroutine)
	{
		var wrapper = new CoroutineWrapper<T>();
		wrapper.Start(obj, coroutine);
		return wrapper;
	}
}

/*
 * Each struct keeps a private multicast delegate that subscribers join and leave by delegate. Send
 * invokes every subscriber in subscription order. SendFiltered walks the invocation list and calls
 * only the handlers whose target object passes a predicate. The count and name helpers read the
 * same invocation list for inspection. Because these are structs, a copy carries its own field, so
 * subscribing through a copy leaves the original's list unchanged.
 */
using System;
using System.Linq;
using System.Collections.Generic;

//Lightweight structures for declaring and raising an event with one to four parameters.
//All of these implement IEvent.
public struct Event<A> : IEvent {
    /// <summary>
    /// Null whenever there are no subscribers; every member checks for that before touching the
    /// list.
    /// </summary>
    event Action<A> _event;
    /// <summary>
    /// Adding the same delegate twice lists it twice, so each Send then calls it twice.
    /// </summary>
    public void Subscribe (Action<A> _delegate) { _event += _delegate; }
    /// <summary>
    /// Removes one occurrence, the last one added; removing a delegate that is not subscribed does
    /// nothing.
    /// </summary>
    public void Unsubscribe (Action<A> _delegate) { _event -= _delegate;  }
    /// <summary>
    /// Drops every subscriber at once by resetting the field to null.
    /// </summary>
    public void Clear() { _event = null; }

    //// Adding reflection support for unity debug hud
    public int GetSubscriberCount() { return _event != null ? _event.GetInvocationList().Length : 0; }
    /// <summary>
    /// An empty array covers the no-subscriber case, so callers can enumerate the result without a
    /// null check.
    /// </summary>
    public IEnumerable<string> GetSubscriberNames() {
        return _event != null ? _event.GetInvocationList().Select(d => d.Target.ToString()) : new string[] {};
    }

    /// <summary>
    /// Invokes the whole list synchronously in subscription order; if one handler throws, the
    /// handlers after it are not called.
    /// </summary>
    public void Send (A a) { if( _event != null ) _event(a); }

    /// <summary>
    /// The filter receives the object each handler is bound to, and null for a handler bound to a
    /// static method.
    /// </summary>
    public void SendFiltered (A a, Func<object, bool> subscriberFilter) { 
        if( _event != null ) 
        {
            // The loop works on a snapshot array, so handlers that subscribe or unsubscribe during
            // it do not change which ones are visited in this call.
            var invocationList = _event.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++) 
            {
                Delegate d = invocationList[i];
                if (subscriberFilter(d.Target)) 
                {
                    // DynamicInvoke goes through reflection and wraps any exception from the
                    // handler in a TargetInvocationException, unlike the direct call in Send.
                    d.DynamicInvoke(a);
                }
            }
        }
    }
}
/// <summary>
/// Same pattern as the one-parameter struct, with both arguments passed in order.
/// </summary>
public struct Event<A, B> : IEvent {
    event Action<A, B> _event;
    public void Subscribe (Action<A, B> _delegate) { _event += _delegate; }
    public void Unsubscribe (Action<A, B> _delegate) { _event -= _delegate;  }
    public void Clear() { _event = null; }

    //// Adding reflection support for unity debug hud
    public int GetSubscriberCount() { return _event != null ? _event.GetInvocationList().Length : 0; }
    public IEnumerable<string> GetSubscriberNames() {
        return _event != null ? _event.GetInvocationList().Select(d => d.Target.ToString()) : new string[] {};
    }

    public void Send (A a, B b) { if( _event != null ) _event(a, b); }
    public void SendFiltered (A a, B b, Func<object, bool> subscriberFilter) { 
        if( _event != null ) 
        {
            var invocationList = _event.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++) 
            {
                Delegate d = invocationList[i];
                if (subscriberFilter(d.Target)) 
                {
                    d.DynamicInvoke(a, b);
                }
            }
        }
    }
}
public struct Event<A, B, C> : IEvent {
	event Action<A, B, C> _event;
	public void Subscribe (Action<A, B, C> _delegate) { _event += _delegate; }
	public void Unsubscribe (Action<A, B, C> _delegate) { _event -= _delegate;  }
    public void Clear() { _event = null; }

	//// Adding reflection support for unity debug hud
    public int GetSubscriberCount() { return _event != null ? _event.GetInvocationList().Length : 0; }
    public IEnumerable<string> GetSubscriberNames() {
        return _event != null ? _event.GetInvocationList().Select(d => d.Target.ToString()) : new string[] {};
    }

	public void Send (A a, B b, C c) { if( _event != null ) _event(a, b, c); }
	public void SendFiltered (A a, B b, C c, Func<object, bool> subscriberFilter) { 
        if( _event != null ) 
        {
            var invocationList = _event.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++) 
            {
                Delegate d = invocationList[i];
                if (subscriberFilter(d.Target)) 
                {
                    d.DynamicInvoke(a, b, c);
                }
            }
        }
    }
}
public struct Event<A, B, C, D> : IEvent {
	event Action<A, B, C, D> _event;
	public void Subscribe (Action<A, B, C, D> _delegate) { _event += _delegate; }
	public void Unsubscribe (Action<A, B, C, D> _delegate) { _event -= _delegate;  }
    public void Clear() { _event = null; }

	//// Adding reflection support for unity debug hud
	public int GetSubscriberCount() { return _event != null ? _event.GetInvocationList().Length : 0; }
    public IEnumerable<string> GetSubscriberNames() {
        return _event != null ? _event.GetInvocationList().Select(d => d.Target.ToString()) : new string[] {};
    }

	public void Send (A a, B b, C c, D d) { if( _event != null ) _event(a, b, c, d); }
	public void SendFiltered (A a, B b, C c, D d, Func<object, bool> subscriberFilter) { 
        if( _event != null ) 
        {
            var invocationList = _event.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++) 
            {
                Delegate del = invocationList[i];
                if (subscriberFilter(del.Target)) 
                {
                    del.DynamicInvoke(a, b, c, d);
                }
            }
        }
    }
}

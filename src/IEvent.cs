/*
 * Describes an event that reports its subscriber count and names, and can be cleared.
 */
using System.Collections;
using System.Collections.Generic;

public interface IEvent
{
	int GetSubscriberCount();

	IEnumerable<string> GetSubscriberNames();

	void Clear();
}

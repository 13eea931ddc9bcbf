/*
 * Static publish-subscribe hub that keeps, per event tag, a list of distinct handlers and calls
 * them in registration order when an event with that tag is dispatched. An add or remove made
 * while a dispatch runs is queued and applied when the outermost dispatch ends, so no list being
 * walked changes under it. All three methods share one lock, which a handler on the same thread
 * can re-enter.
 */
using System.Collections.Generic;

public class LGameEventDispatcher
{
    static Dictionary<string, List<OnEvent>> events = new Dictionary<string, List<OnEvent>>();

    static List<KeyValuePair<string, OnEvent>> cacheRemove = new List<KeyValuePair<string, OnEvent>>();

    static List<KeyValuePair<string, OnEvent>> cacheadd = new List<KeyValuePair<string, OnEvent>>();

    static bool isDispatching = false;
    static object lockObj = new object();

    public static void dispatcherEvent(object sender, LGameEvent evt)
    {
        lock (lockObj)
        {
            if (evt == null)
            {
                return;
            }

            // Only the outermost dispatch applies the queue, also when a handler throws, so a nested
            // dispatch does not change the list that an outer one is still walking.
            bool outermost = !isDispatching;
            isDispatching = true;
            try
            {
                if (events.ContainsKey(evt._TAG))
                {
                    List<OnEvent> tempEvents = events[evt._TAG];

                    // The count is taken first, so a handler added during the walk is not called
                    // this time; adds and removes made during it wait until the outermost one ends.
                    int handlerLen = tempEvents.Count;
                    for (int k = 0; k < handlerLen; k++)
                    {
                        if (k >= tempEvents.Count)
                        {
                            break;
                        }

                        OnEvent onevent = tempEvents[k];
                        if (onevent != null)
                        {
                            onevent(sender, evt);
                        }
                    }
                }
            }
            finally
            {
                if (outermost)
                {
                    // Queued adds run before queued removes, so a handler both added and removed for
                    // a tag during one dispatch ends up removed.
                    if (cacheadd.Count > 0)
                    {
                        foreach (var v in cacheadd)
                        {
                            if (!events.ContainsKey(v.Key))
                            {
                                events[v.Key] = new List<OnEvent>();
                            }

                            if (!events[v.Key].Contains(v.Value))
                            {
                                events[v.Key].Add(v.Value);
                            }
                        }

                        cacheadd.Clear();
                    }

                    if (cacheRemove.Count > 0)
                    {
                        foreach (var v in cacheRemove)
                        {
                            if (events.ContainsKey(v.Key))
                                events[v.Key].Remove(v.Value);
                        }

                        cacheRemove.Clear();
                    }

                    isDispatching = false;
                }
            }
        }
    }

    public static void addListener(string tag, OnEvent evt)
    {
        lock (lockObj)
        {
            if (isDispatching)
            {
                cacheadd.Add(new KeyValuePair<string, OnEvent>(tag, evt));
            }
            else
            {
                if (events.ContainsKey(tag) == false)
                {
                    events.Add(tag, new List<OnEvent>());
                }

                // The same delegate is registered only once per tag; a second add is ignored.
                if (events[tag].Contains(evt) == false)
                {
                    events[tag].Add(evt);
                }
            }
        }
    }

    public static void removeListener(string tag, OnEvent evt)
    {
        lock (lockObj)
        {
            if (isDispatching)
            {
                cacheRemove.Add(new KeyValuePair<string, OnEvent>(tag, evt));
            }
            else
            {
                if (events.ContainsKey(tag))
                {
                    if (events[tag].Contains(evt))
                    {
                        // Removes one matching delegate; removing one that is not registered does
                        // nothing.
                        events[tag].Remove(evt);

                    }
                }
            }
        }
    }
}

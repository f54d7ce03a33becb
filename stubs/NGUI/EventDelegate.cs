// Stand-in for NGUI's EventDelegate: a callback, or a target's method by name, kept in event lists.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A callback to run, or the parameterless method <see cref="methodName"/> of
/// <see cref="target"/> that a button's tap would run.</summary>
public class EventDelegate
{
    public delegate void Callback();

    public MonoBehaviour target;
    public string methodName;
    readonly Callback callback;

    public EventDelegate(Callback call)
    {
        callback = call;
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    /// <summary>Runs the callback of each delegate of the list.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray())
        {
            if (d.callback != null) d.callback();
        }
    }

    /// <summary>Makes the callback the list's only entry.</summary>
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        list.Clear();
        return Add(list, callback);
    }

    /// <summary>Adds the callback unless the list already holds it.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null || callback == null) return null;
        foreach (EventDelegate d in list)
            if (callback.Equals(d.callback)) return d;
        EventDelegate added = new EventDelegate(callback);
        list.Add(added);
        return added;
    }
}

// Stand-in for NGUI's EventDelegate: a callback, or a target's method by name, kept in event lists.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>A callback to run: a delegate, or the parameterless method <see cref="methodName"/> of
/// <see cref="target"/> (found by name, public or not, when it runs).</summary>
public class EventDelegate
{
    public delegate void Callback();

    public MonoBehaviour target;
    public string methodName;
    public bool oneShot;
    readonly Callback callback;

    public EventDelegate(Callback call)
    {
        callback = call;
        target = call?.Target as MonoBehaviour;
        methodName = call?.Method.Name;
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    /// <summary>Runs the callback; false when there is nothing that can run.</summary>
    public bool Execute()
    {
        if (callback != null) { callback(); return true; }
        if (target == null || string.IsNullOrEmpty(methodName)) return false;
        for (System.Type t = target.GetType(); t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
            if (m != null) { m.Invoke(target, null); return true; }
        }
        return false;
    }

    /// <summary>Runs each delegate of the list; one-shot ones are removed after they run.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray())
        {
            d.Execute();
            if (d.oneShot) list.Remove(d);
        }
    }

    /// <summary>Makes the callback the list's only entry.</summary>
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        list.Clear();
        return Add(list, callback);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

    /// <summary>Adds the callback unless the list already holds it.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null || callback == null) return null;
        foreach (EventDelegate d in list)
            if (callback.Equals(d.callback)) return d;
        EventDelegate added = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(added);
        return added;
    }
}

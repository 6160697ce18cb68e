// Part of the replacement for the NGUI widget kit: event delegate lists (no renderer, real state).
using System.Collections.Generic;

/// <summary>
/// One entry of an NGUI event list: a callback, possibly one-shot. The static helpers add, set,
/// remove and run entries of a list.
/// </summary>
public class EventDelegate
{
    /// <summary>Callback with no arguments, the form the lists hold.</summary>
    public delegate void Callback();

    private Callback mCallback;

    /// <summary>Removed from its list after the first time it runs.</summary>
    public bool oneShot = false;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    /// <summary>True when there is something to call.</summary>
    public bool isValid
    {
        get { return mCallback != null; }
    }

    /// <summary>Calls the callback; false when there is none.</summary>
    public bool Execute()
    {
        if (mCallback == null)
        {
            return false;
        }
        mCallback();
        return true;
    }

    /// <summary>Equal to another entry or a callback holding the same method on the same target.</summary>
    public override bool Equals(object obj)
    {
        Callback cb = obj as Callback;
        if (cb != null)
        {
            return mCallback != null && mCallback.Equals(cb);
        }
        EventDelegate del = obj as EventDelegate;
        if (del != null)
        {
            return mCallback != null && mCallback.Equals(del.mCallback);
        }
        return false;
    }

    public override int GetHashCode()
    {
        return mCallback != null ? mCallback.GetHashCode() : 0;
    }

    /// <summary>
    /// Runs every entry of the list in order; one-shot entries are removed after they run. When an
    /// entry removes itself or others while running, the walk continues with what is left.
    /// </summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            if (del == null)
            {
                ++i;
                continue;
            }
            del.Execute();
            if (i >= list.Count)
            {
                break;
            }
            if (!ReferenceEquals(list[i], del))
            {
                continue;
            }
            if (del.oneShot)
            {
                list.RemoveAt(i);
                continue;
            }
            ++i;
        }
    }

    /// <summary>True when the list holds at least one entry with something to call.</summary>
    public static bool IsValid(List<EventDelegate> list)
    {
        if (list == null)
        {
            return false;
        }
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i] != null && list[i].isValid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>Replaces the list's entries with this one callback.</summary>
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null)
        {
            return null;
        }
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    /// <summary>Adds a callback unless the list already holds it.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    /// <summary>Adds a callback (run once, then dropped, when oneShot) unless the list already holds it.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null)
        {
            return null;
        }
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate existing = list[i];
            if (existing != null && existing.Equals(callback))
            {
                return existing;
            }
        }
        EventDelegate del = new EventDelegate(callback);
        del.oneShot = oneShot;
        list.Add(del);
        return del;
    }

    /// <summary>Adds an entry (with the given oneShot) unless the list already holds an equal one.</summary>
    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null || ev == null)
        {
            return;
        }
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate existing = list[i];
            if (existing != null && existing.Equals(ev))
            {
                return;
            }
        }
        ev.oneShot = oneShot;
        list.Add(ev);
    }

    /// <summary>Removes the entry for this callback; false when the list did not hold it.</summary>
    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null)
        {
            return false;
        }
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.Equals(callback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}

// Stand-in for NGUI's EventDelegate (UI library): a stored callback run by buttons and tweens.
using System;
using System.Collections.Generic;

/// <summary>A callback kept in a list such as UIButton.onClick or UITweener.onFinished.</summary>
[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    private Callback mCallback;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    /// <summary>Runs the callback; false when there is none.</summary>
    public bool Execute()
    {
        if (mCallback == null)
            return false;
        mCallback();
        return true;
    }

    /// <summary>Runs every delegate of a snapshot of the list, so callbacks may change the list.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
            return;
        foreach (EventDelegate d in list.ToArray())
        {
            if (d != null)
                d.Execute();
        }
    }
}

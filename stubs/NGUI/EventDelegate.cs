// Stand-in for NGUI's EventDelegate: a call kept in a list (UIButton.onClick, UIToggle.onChange,
// UITweener.onFinished) and run by Execute. Either a C# callback, or a public method named on a
// MonoBehaviour (as a scene wires a button to a method), called by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    Callback mCallback;

    public EventDelegate() { }
    public EventDelegate(Callback call) { mCallback = call; }
    public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

    public MonoBehaviour target => mTarget;
    public string methodName => mMethodName;

    /// <summary>False once the object it calls is destroyed.</summary>
    public bool isValid
    {
        get
        {
            if (mCallback != null) return !(mCallback.Target is UnityEngine.Object o) || o;
            return mTarget && !string.IsNullOrEmpty(mMethodName);
        }
    }

    public bool Execute()
    {
        if (!isValid) return false;
        if (mCallback != null) { mCallback(); return true; }
        MethodInfo m = null;
        for (Type t = mTarget.GetType(); t != null && m == null; t = t.BaseType)
            m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
        if (m == null)
        {
            Debug.LogError($"EventDelegate: {mTarget.GetType().Name} has no public method {mMethodName}()");
            return false;
        }
        try { m.Invoke(mTarget, null); }
        catch (TargetInvocationException e) when (e.InnerException != null)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
        return true;
    }

    /// <summary>Runs each delegate of the list in order; the list may change while it runs.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Execute();
                if (i >= list.Count) break;
                if (list[i] != del) continue;
            }
            ++i;
        }
    }

    public override string ToString() =>
        mCallback != null ? mCallback.Method.Name : mTarget ? mTarget.GetType().Name + "." + mMethodName : "[delegate]";
}

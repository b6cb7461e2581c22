// Stand-in for NGUI's click handling (UIButton, UIEventListener, UIToggle). NGUI sends OnClick to the
// clicked object; each of these answers it as NGUI does.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Runs its onClick delegates on a click while it is enabled.</summary>
public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    [SerializeField] bool mIsEnabled = true;

    /// <summary>A disabled button takes no clicks (in NGUI its collider is turned off).</summary>
    public bool isEnabled
    {
        get => enabled && mIsEnabled;
        set => mIsEnabled = value;
    }

    protected virtual void OnClick()
    {
        if (isEnabled) EventDelegate.Execute(onClick);
    }
}

/// <summary>Code-side click listener, added to an object by Get.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    [NonSerialized] public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }

    void OnClick()
    {
        // A disabled UIButton on the same object has no collider in NGUI, so no click reaches it.
        UIButton button = GetComponent<UIButton>();
        if (button != null && !button.isEnabled) return;
        if (onClick != null) onClick(gameObject);
    }
}

/// <summary>A check box: a click flips value; a change runs onChange with current set to it.</summary>
public class UIToggle : MonoBehaviour
{
    public static UIToggle current;

    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] bool mIsActive;

    public bool value
    {
        get => mIsActive;
        set
        {
            if (mIsActive == value) return;
            mIsActive = value;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = null; }
        }
    }

    void OnClick()
    {
        if (enabled) value = !value;
    }
}

/*
 * Sends one analytics event built from the inspector fields when this object starts, using the
 * enum member's name as the category.
 */
using System;
using UnityEngine;

public class GoogleAnalyticsReporter : MonoBehaviour
{
    public Enums.GoogleAnalyticsEventCategory EventCategory;
    public string Label;
    public string Action;
    public int Value;

    protected void Start()
    {
        GoogleAnalytics.Instance.TrackEvent(EventCategory.ToString(), Label, Action, Value);
    }
}

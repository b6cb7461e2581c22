/*
 * Exposes one public method that toggles the assigned UI tween.
 */
using UnityEngine;

public class TweenToggler : MonoBehaviour
{
    public UITweener Tween;

    public void ToggleTween() 
    {
        Tween.Toggle();
    }
}

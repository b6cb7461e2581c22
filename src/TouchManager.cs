/*
 * Turns editor mouse input or device touches into a per-frame list of touch points and passes them
 * to registered components by SendMessage. Reading the Touches property rebuilds the list. For
 * each newly begun touch, it also sends OnClick to click handlers whose 2D colliders contain the
 * point. Update reads the property each frame and sends every point as OnTouchChange to the change
 * handlers.
 */
using System.Collections.Generic;
using UnityEngine;
 
public class TouchManager : MonoBehaviour
{
	
	public TouchManager()
	{
		
	}
 
 
    /// <summary>
    /// One shared point stands for the mouse in the editor; starting it as Ended makes the first
    /// press register as Began.
    /// </summary>
    private static readonly MouseOrTouchPoint mouseTouch = new MouseOrTouchPoint() { Phase = TouchPhase.Ended };
    private static readonly List<MouseOrTouchPoint> touches = new List<MouseOrTouchPoint>();
 
 
    /// <summary>
    /// The consumers use this event to handle OnScreenClick events. 
    /// Please, don't forget to remove your handlers.
    /// </summary>
    public static List<MonoBehaviour> OnScreenClickHandlers = new List<MonoBehaviour>();
 
    /// <summary>
    /// This is unmanaged event, will fire 
    /// to all handlers on each touch change
    /// </summary>
    public static List<MonoBehaviour> OnTouchesChangeHanlders = new List<MonoBehaviour>();
 
 
    private static List<MouseOrTouchPoint> Touches
    {
        get
        {
            if (Application.isEditor)
            {
                if (Input.GetMouseButton(0))
                {
                    mouseTouch.Position = Input.mousePosition;
                    mouseTouch.Time = Time.time;
                    // Holding the button across frames gives Began, then Moved. Releasing gives
                    // one frame of Ended, still in the list so handlers see it, and the next frame
                    // clears the list.
                    mouseTouch.Phase = mouseTouch.Phase == TouchPhase.Ended ? TouchPhase.Began : TouchPhase.Moved;
                    if (touches.Count == 0)
                        touches.Add(mouseTouch);
                }else if(mouseTouch.Phase == TouchPhase.Ended)
                {
                    touches.Clear ();
                } else {
                    mouseTouch.Phase = TouchPhase.Ended;
                }
 
                if (mouseTouch.Phase == TouchPhase.Began)
                {
                    HandleEvents(mouseTouch.Position);
                }
            }
            else
            {
                // On devices the list is rebuilt from scratch on each read, so it holds only this
                // frame's touches.
                touches.Clear();
 
                // Add new unhandled touches
                foreach (var touch in Input.touches)
                {
                    touches.Add(new MouseOrTouchPoint() { Phase = touch.phase, FingerId = touch.fingerId, Position = touch.position });
                    if (touch.phase == TouchPhase.Began)
                    {
                        HandleEvents(touch.position);
                    }
                }
            }
            return touches;
        }
    }
 
    private static void HandleEvents(Vector2 touchPosition)
    {
        if (OnScreenClickHandlers.Count > 0)
        {
            // For each handler, check does the 
            // coordinates lay into the collider with handler.OverlapPoint
            // Note that the collider.isTrigger should be true
           // According to Unity documentation.
            var handlers = OnScreenClickHandlers.ToArray();
            foreach (var handler in handlers)
            {
                if (handler != null && handler.collider2D != null)
                {
                    var cordinatu = Camera.main.ScreenToWorldPoint(touchPosition);
                    var handlercolliders = handler.GetComponents<Collider2D>();
                    foreach (var item in handlercolliders)
                    {
                        if (item.OverlapPoint(cordinatu))
                        {
                            // A handler gets one OnClick per overlapping collider, so two
                            // colliders under the same point give two calls.
                            handler.SendMessage("OnClick");
                        }
                    }
                }
            }
        }
    }
 
    public void Update()
    {
        if (OnTouchesChangeHanlders != null)
            if (Touches.Count > 0)
                if (OnTouchesChangeHanlders.Count > 0)
                {
                    foreach (var handler in OnTouchesChangeHanlders)
                    {
                        if (handler != null)
                        {
                            foreach (var touch in touches)
                            {
                                handler.SendMessage("OnTouchChange",touch);
                            }
                        }
                    }
                }
    }
}

/*
 * Drives a spider that slides down and back up, and removes itself when the climb ends. Start
 * disables its collider and builds both tweens from the spawn position. SetCollider flips the
 * collider on or off.
 */
using UnityEngine;

public class Spider : GeneratableObject {

    private Collider2D mCollider;

    public Collider2D CachedCollider
    {
        get
        {
            // Checks the object itself first and then its children, and caches the result.
            if (mCollider == null)
            {
                mCollider = GetComponent<Collider2D>();
                if(mCollider == null)
                {
                    mCollider = GetComponentInChildren<Collider2D>();
                }
            }

            return mCollider;
        }
    }

    public UnityTweenPosition SlideDown;
    public UnityTweenPosition SlideUp;

    protected void Start()
    {
		CachedCollider.enabled = false;
        // Set the variables
		float x = transform.position.x;
		float y = transform.position.y;

	
        SlideDown.@from.x = x;
        SlideDown.@to.x = x;
        // For y = 4, SlideDown runs from 4.4 to -3, and SlideUp then runs from -3 to 6.6, since it
        // starts where SlideDown ends.
        SlideDown.@from.y = y * 1.1f;
		SlideDown.@to.y = y - 7;
		

        SlideUp.@from.x = x;
        SlideUp.@to.x = x;
		SlideUp.@from.y = SlideDown.@to.y;
		SlideUp.@to.y = SlideDown.@from.y * 1.5f;

        // The spider's GameObject is destroyed only once the upward slide finishes.
        SlideUp.onFinished.Add(new EventDelegate(() => Destroy(this.gameObject)));
    
    }
	public void SetCollider()
    {
		this.CachedCollider.enabled = !CachedCollider.enabled;
		// The collider is made a trigger every time it is toggled, in both the on and the off
		// direction.
		this.CachedCollider.isTrigger = true;
    }
}

/*
 * When a touch begins, moves the sponge to the touched world point with wiping switched off. A
 * coroutine turns wiping back on 0.2 seconds later, so the jump leaves no stroke.
 */
using UnityEngine;
using System.Collections;

public class Teleportpowerup : Powerup 
{
	private WipeMultilayer wipe;
	
	protected void Awake () 
	{
		// Expects the sponge to have a parent with a WipeMultilayer among its children.
		wipe = transform.parent.GetComponentInChildren<WipeMultilayer>();
		time = 10f;
		base.Awake();
	}
	
	public void OnTouchChange(MouseOrTouchPoint touch)
  	{
  		Vector3 mousePosInWorld = Camera.main.ScreenToWorldPoint(touch.Position);
		TouchPhase phase = touch.Phase;
    	if (phase == TouchPhase.Began)
    	{
			GetComponent<Sponge>().SetSpongeonWipe(false);
			wipe.enabled = false;
			transform.position = new Vector2(mousePosInWorld.x, mousePosInWorld.y);
			StartCoroutine(CoroutineDelayedWipeToggle());
		}
  	}
	
	private IEnumerator CoroutineDelayedWipeToggle()
	{
		yield return new WaitForSeconds(0.2f);
		GetComponent<Sponge>().SetSpongeonWipe(true);
		wipe.enabled = true;
	}
}

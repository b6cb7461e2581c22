/*
 * Added to the enemy, this disables the Follow found in the scene and loads a Fakesponge prefab
 * from Resources in Start. Each Commencepower call first records the enemy's position. Once a
 * position has been recorded and the enemy has since moved, the call also turns its velocity
 * toward the fake sponge. Endpower re-enables Follow and destroys the fake sponge.
 */
using UnityEngine;

public class Decoypowerup : Powerup 
{
	private Follow follow ;
	private Vector2 previousPos = new Vector2();
	public Rigidbody2D rigidbody;
	GameObject fakesponge;
	// Use this for initialization
	protected void Awake () 
	{
		follow = FindObjectOfType<Follow>();
		rigidbody = GetComponent<Rigidbody2D>();
		time = 5f;
		base.Awake();
	}
	
	protected void Start()
	{
		fakesponge = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Test/Powerups/Fakesponge", typeof(GameObject)));
	}
	
	protected override void Commencepower()
	{
		if(follow == null)
		{
			return;
		}
		follow.GetComponent<Follow>().enabled = false ;
		
		if( previousPos != Vector2.zero )
		{
			if( previousPos != new Vector2(transform.position.x, transform.position.y))
			{
				Vector2 dist = new Vector2();
				// Keeps the current speed and changes only the direction, so speed 3 heading away
				// becomes speed 3 toward the fake sponge.
				dist = (fakesponge.transform.position - transform.position).normalized * rigidbody.velocity.magnitude;
				rigidbody.velocity = dist;
			}	
		}
		previousPos = transform.position;
	}
	
	protected override void Endpower()
	{
		if(follow != null)
		{
			follow.GetComponent<Follow>().enabled = true;
		}
		Destroy(fakesponge);
		base.Endpower();
	}
}

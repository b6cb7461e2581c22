/*
 * Disables the first PolygonCollider2D found on the sponge or its children and plays animation 2,
 * then re-enables that collider on end.
 */
using UnityEngine;

public class Ghostpowerup : Powerup 
{
	private PolygonCollider2D m_hitcollider;
	
	// Use this for initialization
	protected void Awake () 
	{
		time = 8f;
		base.Awake();//calling base powerup awake
	}
	
	protected override void Commencepower()
	{
		m_hitcollider = GetComponentInChildren<PolygonCollider2D>();
		m_hitcollider.enabled = false;
		GetComponent<Animpowerup>().powerupbegin(2);
	}
	
	protected override void Endpower()
	{
		// Uses the collider stored by Commencepower, so Commencepower has to run before this.
		m_hitcollider.enabled = true;
		GetComponent<Animpowerup>().powerupend();
		base.Endpower();
	}
}

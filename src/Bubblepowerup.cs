/*
 * Sets the sponge's isInDestructable flag and starts Animpowerup animation 0 on commence. On end,
 * it waits 0.5 seconds through Invoke before undoing both and calling base.Endpower.
 */
using UnityEngine;

public class Bubblepowerup : Powerup 
{
	// Use this for initialization
	protected void Awake () 
	{
		base.Awake();
		time = 7f;
	}
	
	protected override void Commencepower()
	{
		sponge.isInDestructable = true;
		GetComponent<Animpowerup>().powerupbegin(0);
	}
	
	protected override void Endpower()
	{
		
		Invoke("m_endpower", 0.5f);
	}
	
	private void m_endpower()
	{
		sponge.isInDestructable = false;
		GetComponent<Animpowerup>().powerupend();
		base.Endpower();
	}
}

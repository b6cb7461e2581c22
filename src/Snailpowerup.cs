/*
 * Halves Time.timeScale while active and restores it to 1 on end, which slows anything driven by
 * scaled time.
 */
using UnityEngine;

public class Snailpowerup : Powerup 
{

	// Use this for initialization
	protected void Awake () 
	{
		time = 6f;
		base.Awake();
	}
	
	protected override void Commencepower()
	{
		Time.timeScale = .5f;
	}
	
	protected override void Endpower()
	{
		Time.timeScale = 1;
		base.Endpower();
	}
}

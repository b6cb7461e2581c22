/*
 * Sets Time.timeScale to 0 while active and back to 1 on end, which halts everything driven by
 * scaled game time.
 */
using UnityEngine;

public class Freezepowerup : Powerup 
{
	
	// Use this for initialization
	protected void Awake () 
	{
		time = 5f;
		base.Awake();
	}
	
	protected override void Commencepower()
	{
		Time.timeScale = 0;
	}
	
	protected override void Endpower()
	{
		Time.timeScale = 1;
		base.Endpower();
	}
}

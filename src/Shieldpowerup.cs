using UnityEngine;

/// <summary>
/// Makes the sponge indestructible for 4 s with shield animation 1.
/// </summary>
public class Shieldpowerup : Powerup 
{

	// Use this for initialization
	protected void Awake () 
	{
		
		time = 4f;
		base.Awake();//calling base power up awake
	}
	
	protected override void Commencepower()
	{
		sponge.isInDestructable = true;
		GetComponent<Animpowerup>().powerupbegin(1);
	}
	
	protected override void Endpower()
	{
		sponge.isInDestructable = false;
		GetComponent<Animpowerup>().powerupend();
		
		base.Endpower();
	}
}

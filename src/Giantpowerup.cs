using UnityEngine;

/// <summary>
/// Grows the sponge for 4 s.
/// </summary>
public class Giantpowerup : Powerup 
{
	// Use this for initialization
	protected void Awake () 
	{
		time = 4f;
		base.Awake();//caling the base power up awake
	}
	
	protected override void Commencepower()
	{
		GetComponent<Sponge>().SetSpongeSize(1.3f);
	}
	
	protected override void Endpower()
	{
		// On end the size is set to 0.7, not restored to its earlier value.
		GetComponent<Sponge>().SetSpongeSize(0.7f);
		base.Endpower();
	}
}

/*
 * On commence, sets the potion flag on the first Sponge found in the scene.
 */
using UnityEngine;

public class Potionpowerup : Powerup
{
	private Sponge sponge;
	
	void Awake()
	{
		sponge = FindObjectOfType<Sponge>();
	}
	
	protected override void Commencepower()
	{
		sponge.GetComponent<Sponge>().Setpotionpowerup(true);
	}
}

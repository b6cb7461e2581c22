/*
 * When commenced, adds 10 to the level's time through the gameplay manager singleton.
 */
using UnityEngine;

public class Extratimepowerup : Powerup 
{
	private int extratime = 10;
	
	protected override void Commencepower()
	{
		SpongeWorldLevelGameplayManager.getInstance().addTime(extratime);
	}
}

/*
 * Static entry points that activate one powerup at a time. Awake stores the first Sponge and Enemy
 * in the scene in static fields, and every activation uses them, so Awake must run before any
 * activation is called. Each activation first destroys the sponge's current Powerup component. It
 * then adds a powerup component to the sponge, adds Decoypowerup to the enemy, or instantiates a
 * powerup prefab from Resources.
 */
using UnityEngine;

public class PowerupManager : MonoBehaviour
{
	private static Sponge sponge;
	private static Enemy enemy;
	// Use this for initialization
	void Awake () 
	{
		sponge = FindObjectOfType<Sponge>();
		enemy = FindObjectOfType<Enemy>();
	}
	
	public static void shieldactivate()
	{
		removeExistingPowerUpFromSponge();
		sponge.gameObject.AddComponent<Shieldpowerup>();
	}
	
	public static void bubbleactivate()
	{
		removeExistingPowerUpFromSponge();
		sponge.gameObject.AddComponent<Bubblepowerup>();
	}

	public static void giantactivate()
	{
		removeExistingPowerUpFromSponge();
		sponge.gameObject.AddComponent<Giantpowerup>();
	}
	
	public static void ghostactivate()
	{
		removeExistingPowerUpFromSponge();
		sponge.gameObject.AddComponent<Ghostpowerup>();
		
	}
	
	public static void teleportactive()
	{
		removeExistingPowerUpFromSponge();
		sponge.gameObject.AddComponent<Teleportpowerup>();
	}
	
	public static void addtimeactive()
	{
		removeExistingPowerUpFromSponge();
		sponge.gameObject.AddComponent<Extratimepowerup>();
	}
	
	public static void freezeactive()
	{
		removeExistingPowerUpFromSponge();
		sponge.gameObject.AddComponent<Freezepowerup>();
	}
	
	public static void potionactive()
	{
		removeExistingPowerUpFromSponge();
		sponge.gameObject.AddComponent<Potionpowerup>();
	}
	
	public static void snailactive()
	{
		removeExistingPowerUpFromSponge();
		sponge.gameObject.AddComponent<Snailpowerup>();
	}
	
	public static void wiperairstrikeactive()
	{
		removeExistingPowerUpFromSponge();
		// These prefabs are created as separate objects, and removeExistingPowerUpFromSponge looks
		// only at the sponge's own components.
		GameObject.Instantiate(Resources.Load("Prefabs/Final/PowerUp/SpongeWiperAitStick" ));
	}
	
	public static void discoveractive()
	{
		removeExistingPowerUpFromSponge();
		GameObject.Instantiate(Resources.Load("Prefabs/Final/PowerUp/SpongeDiscover"));
	}
	
	public static void cloneactive()
	{
		removeExistingPowerUpFromSponge();
		GameObject.Instantiate(Resources.Load("Prefabs/Final/PowerUp/SpongeClone"));
	}
	
	public static void waxoffwaxonactive()
	{
		removeExistingPowerUpFromSponge();
		sponge.gameObject.AddComponent<WaxoffWaxonpowerup>();
	}
	
	public static void decoyactive()
	{
		removeExistingPowerUpFromSponge();
		// Decoy goes on the enemy, so the sponge-only removal does not reach an earlier
		// Decoypowerup.
		enemy.gameObject.AddComponent<Decoypowerup>();
	}
	
	private static void removeExistingPowerUpFromSponge()
	{
		Powerup powerup = sponge.GetComponent<Powerup>();
		if(powerup != null)
		{
			// DestroyImmediate removes the component right away instead of at frame end, so the
			// old powerup is gone before the new one is added.
			DestroyImmediate(powerup);
		}
	}
}

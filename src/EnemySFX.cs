 /*
  * Plays enemy collision sounds. Start finds the Enemy among this object's parents and subscribes
  * to its sponge and wall collision events. Update enables this object's own AudioSource only
  * while the game is playing.
  */
 using UnityEngine;

public class EnemySFX : MonoBehaviour
{
	[SerializeField] private AudioSource spongehit;
    [SerializeField] private AudioSource wallhit;
	private Enemy enemy;
    
	void Start() {
		enemy = GetComponentInParent<Enemy>();
		if (enemy != null) {
			enemy.OnCollisionWithSponge += new System.Action(OnCollisionWithSponge);
		    enemy.OnCollisionWithWall += new System.Action(OnCollisionWithWall);
		}
	}

	void Update(){
		if (SpongeWorldLevelGameplayManager.getInstance().IsGamePlaying) {
           gameObject.GetComponent<AudioSource>().enabled = true; 
		} else {
		   gameObject.GetComponent<AudioSource>().enabled = false;
		}
	}

	/// <summary>
	/// Sponge hits stay silent outside play, while wall hits always play. Both reread SoundVolume
	/// from PlayerPrefs on every hit, and a missing key reads as 0.
	/// </summary>
	void OnCollisionWithSponge() {
		if(SpongeWorldLevelGameplayManager.getInstance().IsGamePlaying){
			spongehit.volume = PlayerPrefs.GetFloat("SoundVolume");
			spongehit.Play();
		}
	}
	
	void OnCollisionWithWall(){
		wallhit.volume = PlayerPrefs.GetFloat("SoundVolume");
		wallhit.Play();
	}
}

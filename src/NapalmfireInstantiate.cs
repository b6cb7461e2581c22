/*
 * While the game is playing, each unpaused frame has a 1 in 60 chance of spawning the NapalmFire
 * prefab at this object's position. Range(0, 60) yields 60 integers, and only 32 triggers a spawn.
 * The prefab is loaded from Resources on every playing frame before the roll.
 */
using UnityEngine;

public class NapalmfireInstantiate : MonoBehaviour 
{
    GameObject fire;

    void Update () 
    {
        if (SpongeWorldLevelGameplayManager.getInstance().IsGamePlaying == true)
        {
            fire = Resources.Load("Prefabs/Final/Enemy/NapalmFire", typeof(GameObject)) as GameObject;

            if (Random.Range(0, 60) == 32 && Time.timeScale != 0)
            {
                GameObject newfire;
                newfire = (GameObject)Instantiate(fire);
                newfire.transform.position = transform.position;
            }
        }
    }
}

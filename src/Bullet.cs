/*
 * Spawns an active copy of its bullethole prefab at its own position and rotation on start. It
 * then destroys itself when its countdown runs out, one second by default.
 */
using UnityEngine;

public class Bullet : GeneratableObject 
{
    [SerializeField]
    private GameObject bullethole;
    [SerializeField]
    private  float time = 1;

    protected void Start()
    {
        var bulletholeInstance = Instantiate(bullethole, transform.position, transform.rotation) as GameObject;
        bulletholeInstance.SetActive(true);
    }

    protected void Update()
    {
       time -= Time.deltaTime;
       if (time <= 0)
        {
            Destroy(gameObject);
        }
    }
}

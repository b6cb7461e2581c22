/*
 * Fires a bullet one second after starting and then every two seconds, counting BulletCount down.
 * Once the count is below one, it slides left 0.1 units per frame and schedules its own
 * destruction one second later.
 */
using UnityEngine;

public class Rambo : MonoBehaviour 
{
    [SerializeField]
    private GameObject bullet;
    [SerializeField]
    private int BulletCount;

    private float time = 1;
  
	void Update () 
    {
        time -= Time.deltaTime;
	    if (time<0)
	    {
	        Instantiate(bullet, transform.position, transform.rotation);
	        BulletCount--;
            time = 2;
	    }
        if (BulletCount < 1)
        {
            transform.Translate(-0.1f, 0, 0);
            this.Invoke("Destroy", 1.0f);
        }
	}
    private void Destroy()
    {
        Destroy(gameObject);
    }
}

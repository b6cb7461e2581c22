/*
 * Moves the object in a straight line from startMarker to endMarker at speed units per second,
 * timed from Start. After one second of counted time, it disables the Bullet_lasersniper component
 * on its object, which stops further movement.
 */
using UnityEngine;

public class Bullet_lasersniper : MonoBehaviour
{

    public float time = 0;
    public Transform startMarker;
    public Transform endMarker;
    public float speed = 1.0f;
    private float startTime;
    private float journeyLength;
    void Start()
    {
        startTime = Time.time;
        journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
    }
    void Update()
    {
        time += Time.deltaTime;
        if(time > 1)
        {
            gameObject.GetComponent<Bullet_lasersniper>().enabled = false;
        }
        float distCovered = (Time.time - startTime) * speed;
        float fracJourney = distCovered / journeyLength;
        transform.position = Vector3.Lerp(startMarker.position, endMarker.position, fracJourney);
    }

}

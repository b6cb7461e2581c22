/*
 * Steers its Rigidbody2D toward the object tagged Player, which Awake looks up once. It moves at
 * Speed scaled by Time.timeScale and stops once within minDistance.
 */
using UnityEngine;

public class Follow : MonoBehaviour {

	public float Speed = 2f;
	public float minDistance = 0.5f;
	
	private Transform targetplayer;
	
	public float Distance
	{
		get
		{
			return m_distance(targetplayer.position, transform.position);
		}
	}
	
	void Awake () 
	{
	  targetplayer = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	void Update ()
	{
	    float distance = m_distance(targetplayer.position, transform.position);

	    if (distance > minDistance)
	    {
	      Vector2 dist = new Vector2();
		  // Velocity follows timeScale, so Speed 2 gives 1 at the snail powerup's 0.5 and 0 at the
		  // freeze powerup's 0.
		  dist = (targetplayer.transform.position - transform.position).normalized * Speed * Time.timeScale;
	      rigidbody2D.velocity = dist;
	    }
	    else
	    {
	      rigidbody2D.velocity = Vector2.zero;
	    }
	}
	
	private float m_distance(Vector2 v1, Vector2 v2)
	{
		return (v2 - v1).magnitude;
	}
}

/*
 * Empty behaviour: Start and Update do nothing, so attaching it has no effect.
 */
using UnityEngine;

public class Level10complt : MonoBehaviour
{
	void Start () 
    {
	
	}
	
	void Update () 
    {
	
	}
}

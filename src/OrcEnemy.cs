using UnityEngine;

/// <summary>
/// These are empty Unity messages, so the component adds no behaviour of its own.
/// </summary>
public class OrcEnemy : SlicingEnemy  
{
   
	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}

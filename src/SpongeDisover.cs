/*
 * On Start, moves Sparks out to the scene root at the world origin. OnDestroy removes it, since it
 * no longer dies along with this object.
 */
using UnityEngine;

public class SpongeDisover : Wiperairstrike 
{
	[SerializeField]
	private GameObject Sparks;
	
	
	protected void Start()
	{
		base.Start();
		
		Sparks.SetActive(true);
		Sparks.transform.parent = null;
		Sparks.transform.position = new Vector3(0,0,0);
	}
	
	void OnDestroy()
	{
		Destroy(Sparks);
	}
}

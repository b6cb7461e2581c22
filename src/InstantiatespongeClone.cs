using UnityEngine;

/// <summary>
/// Holds a clone prefab reference. It has no behaviour.
/// </summary>
public class InstantiatespongeClone : MonoBehaviour {

	public GameObject spongeClone;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

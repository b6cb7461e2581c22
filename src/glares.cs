using UnityEngine;

/// <summary>
/// One glare of the GlareEffect; hidden until Showglare.
/// </summary>
public class glares : MonoBehaviour
{
	public void Showglare()
	{
		gameObject.SetActive(true);
	}
}

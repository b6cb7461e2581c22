/*
 * Calls Showglare once on each inspector-assigned glares entry at Start.
 */
using UnityEngine;

public class GlareEffect : MonoBehaviour
{
    [SerializeField]
	private glares[] _glare;


	void Start(){
	    foreach (glares glare in _glare) {
			glare.Showglare();
		}
	}

}

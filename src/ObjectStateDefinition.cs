/*
 * Tags an object with an Enums.ObjectState and passes turnOn and turnOff to the assigned
 * SpongeAnimationController's intro and outro. isActive reports activeSelf.
 */
using UnityEngine;

public class ObjectStateDefinition : MonoBehaviour
{
	public Enums.ObjectState State;
	
	[SerializeField]
	private SpongeAnimationController spongestate;
	public bool isActive
	{
		get
		{
			return this.gameObject.activeSelf;
		}
	}
	
	public void turnOn()
	{
		spongestate.playIntro();
	}
	
	public void turnOff()
	{
		spongestate.playOutro();
	}
}

/*
 * Plain record of one pointer sample; Teleportpowerup.OnTouchChange reads its Position and Phase.
 */
using UnityEngine;

public class MouseOrTouchPoint
{
	public int FingerId;
	public Vector2 Position;
	public float Time;
	public TouchPhase Phase;
}

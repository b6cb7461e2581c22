/*
 * Adds nothing to SpongeBase and serves only as its own component type.
 */
using UnityEngine;

public class SpongeWaxoffWaxon : SpongeBase
{
	
}

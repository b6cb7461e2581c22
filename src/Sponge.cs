/*
 * A concrete sponge type that adds nothing to SpongeBase.
 */
using UnityEngine;

public class Sponge : SpongeBase {

}

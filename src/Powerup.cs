/*
 * Empty subtype of SpongeSpecialPowers that marks the components PowerupManager finds and removes
 * from the sponge.
 */
using UnityEngine;

public class Powerup : SpongeSpecialPowers
{

}

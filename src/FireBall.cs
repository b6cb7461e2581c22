/*
 * Declares no members, so it behaves exactly as its bouncing-enemy base.
 */
using UnityEngine;

public class FireBall : BouncyEnemyBase
{
}

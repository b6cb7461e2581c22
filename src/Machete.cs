/*
 * Enemy with no behaviour of its own; everything comes from BouncyEnemyBase.
 */
using UnityEngine;

public class Machete : BouncyEnemyBase
{
}

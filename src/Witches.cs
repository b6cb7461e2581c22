/*
 * Witches is a BouncyEnemyBase that adds no members of its own.
 */
using UnityEngine;

public class Witches : BouncyEnemyBase
{ 
}

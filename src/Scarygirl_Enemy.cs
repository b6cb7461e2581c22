/*
 * Scarygirl_Enemy is an Enemy subclass that adds no members of its own.
 */
using UnityEngine;

public class Scarygirl_Enemy : Enemy
{
}

/*
 * Empty marker component; WipeLayerSetup finds it by type to reach its SpriteRenderer.
 */
using UnityEngine;

public class calc : MonoBehaviour
{

}

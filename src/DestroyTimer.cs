/*
 * Destroys its game object life seconds after each enable, one second by default.
 */
using UnityEngine;

public class DestroyTimer : MonoBehaviour
{
    [SerializeField] private float life = 1;

    void OnEnable()
    {
        Invoke("DestroySelf", life);
    }

    private void DestroySelf()
    {
        Destroy(gameObject);
    }
}

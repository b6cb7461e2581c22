/*
 * Falling hazard with a shadow. On its first exit from a Wall trigger it brakes, plays the smash
 * sound and shakes, then moves off under reversed gravity. On the next Wall exit it destroys
 * itself and its shadow.
 */
using UnityEngine;

public class HulkHand : GeneratableObject
{
    public float ShadowY;
    /// <summary>
    /// False until the first Wall exit; the second exit destroys the hand.
    /// </summary>
    private bool isInFrame;
    private float originalGravityScale;
    private GameObject shadow;
    private Rigidbody2D _rigidBody2D;

    protected void Start()
    {       
        GetComponent<Collider2D>().isTrigger = true;
        _rigidBody2D = GetComponent<Rigidbody2D>();
        // The shadow is kept so it can be destroyed with the hand, and its height is fixed at
        // ShadowY.
        shadow = this.CastShadow();
        shadow.SetY(ShadowY);
    }

    protected void OnTriggerExit2D(Collider2D other)
    {
        if (!other.CompareTag("Wall")) return;

        if (!isInFrame)
        {
            isInFrame = true;
            StopFalling();
        }
        else
        {
            Destroy(gameObject);
            Destroy(shadow);
        }
    }

    private void StopFalling()
    {
        originalGravityScale = _rigidBody2D.gravityScale;
        // High drag, halved velocity and zero gravity hold the hand nearly still while it shakes.
        _rigidBody2D.drag = 25;
        _rigidBody2D.velocity *= 0.5f;
        _rigidBody2D.gravityScale = 0;
        SoundManager.Instance.PlaySound(Enums.Sound.HulkSmash, false);
        transform.Shake(this, 10, 0.01f, 50, 1.1f,null,
            () =>
            {
                _rigidBody2D.drag = 0;
                // The saved gravity is negated, so after the shake the hand is pulled opposite to
                // its fall, toward its second Wall exit.
                _rigidBody2D.gravityScale = -originalGravityScale;
            });
    }
    /// <summary>
    /// Start must run before Init, because _rigidBody2D is only assigned there.
    /// </summary>
    public void Init()
    {
        _rigidBody2D.drag = 5;
        gameObject.AddComponent<PolygonCollider2D>();
    }
}

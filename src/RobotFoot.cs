/*
 * Drops a foot that leaves a Wall-tagged collider twice. On the first exit it brakes, halves its
 * velocity, stops gravity, plays a sound and shakes. When the shake ends, gravity returns inverted
 * and sends the foot back the way it came. On the second exit it destroys itself and its shadow.
 */
using UnityEngine;

public class RobotFoot : GeneratableObject
{
    private bool isInFrame;
    private float originalGravityScale;

    public float ShadowY;

    private GameObject shadow;
    private Rigidbody2D _rigidBody2D;

    protected void Start()
    {
        GetComponent<Collider2D>().isTrigger = true;
        _rigidBody2D = GetComponent<Rigidbody2D>();

        shadow = this.CastShadow();
        shadow.SetY(ShadowY);
    }

    protected void OnTriggerExit2D(Collider2D other)
    {
        if ( ! other.CompareTag("Wall"))
            return;
        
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
        // The scale is saved so the shake callback can restore it with its sign reversed; for
        // example, 1 becomes -1.
        originalGravityScale = _rigidBody2D.gravityScale;
        _rigidBody2D.drag = 25;
        _rigidBody2D.velocity = _rigidBody2D.velocity*0.5f;
        _rigidBody2D.gravityScale = 0;

        SoundManager.Instance.PlaySound(Enums.Sound.Act_RobotFoot);

        transform.Shake(this, numberOfShakes: 10, shakeForce: 0.01f, shakeSpeed: 50, decay: 1.1f, onComplete: () =>
        {
            _rigidBody2D.drag = 0;
            _rigidBody2D.gravityScale = -originalGravityScale;
        });
    }

    public void Init()
    {
        _rigidBody2D.drag = 5;
        gameObject.AddComponent<PolygonCollider2D>();
    }
}

/*
 * Turns a projectile to face its horizontal direction of travel. Each frame, when its speed
 * exceeds 0.1, it sets the y rotation to 0 for leftward motion and to 180 for rightward motion. If
 * no rigidbody is assigned, it uses the one on the same object.
 */
using UnityEngine;

public class DirectionalProjectileBase : GeneratableObject
{
    [SerializeField]
    protected Rigidbody2D _rigidBody2D;

    [SerializeField]
    protected bool FaceMovementSide = true;

    protected void Awake()
    {
        base.Awake();

        if (_rigidBody2D == null)
        {
            _rigidBody2D = GetComponent<Rigidbody2D>();
        }
    }

    private void Update()
    {
        if (FaceMovementSide)
        {
            var rot = transform.rotation;
            var rotEuler = transform.rotation.eulerAngles;

            if (_rigidBody2D.velocity.magnitude > 0.1)
            {
                rotEuler.y = _rigidBody2D.velocity.x < 0 ? 0 : 180;
                rot.eulerAngles = rotEuler;
                transform.rotation = rot;
            }
        }
    }
}

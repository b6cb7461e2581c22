/*
 * Moves a 2D physics enemy along a unit direction at a chosen speed, turns it toward its
 * horizontal motion, and runs its animator only while the level manager reports play. Awake rolls
 * a default speed between the serialized bounds. setVelocity and setDirection each write direction
 * times speed into the rigidbody, so either can be called first. Collisions and triggers both go
 * to HitByObject, which raises the wall or sponge callbacks, reflects the direction off the named
 * bounds, or destroys the enemy.
 */
using System;
using UnityEngine;

public class Enemy : DamagableObjectsBase
{
    [SerializeField]
    protected Rigidbody2D _rigidBody2D;
    [SerializeField]
    protected bool FaceMovementSide = true;
    [SerializeField]
    private float MinimumVelocity;
    [SerializeField]
    private float MaximumVelocity = 15;
    [SerializeField]
    private Vector2 _direction = new Vector2(0, 0);
    private float _minimumvelocity;
    private float _maximumvelocity;
    private float _velocity;
    protected float defaultVelocity;
    private Animator m_animator;
    public Action OnCollisionWithSponge;
    public Action OnCollisionWithWall;
	public Action OnResetToDefault;


    protected void Awake()
    {
        base.Awake();
        tag = "Enemy";
        m_animator = this.GetComponent<Animator>();
        if (m_animator == null)
        {
            m_animator = this.GetComponentInChildren<Animator>();
        }
        // These are working copies of the serialized bounds, while the getDefault getters read the
        // serialized fields directly.
        _minimumvelocity = this.MinimumVelocity;
        _maximumvelocity = this.MaximumVelocity;
        // The rigidbody is looked up only when it was not assigned in the inspector; defaultVelocity
        // is rolled either way.
        if (_rigidBody2D == null)
        {
            _rigidBody2D = GetComponent<Rigidbody2D>();
        }
        // The float overload of Random.Range can return either bound, so with the defaults 0 and
        // 15 the roll lies in [0, 15]. resetToDefaultVelocity reapplies this same value.
        defaultVelocity = UnityEngine.Random.Range(_minimumvelocity, _maximumvelocity);
    }

    private void Update()
    {
        if (FaceMovementSide)
        {
            Quaternion newRot = transform.rotation;
            Vector3 newRotEuler = transform.rotation.eulerAngles;
            //detect positive value:
            if (_rigidBody2D.velocity.magnitude > .1)
            {
                // Leftward motion such as (-3, 1) gives yaw 0, and zero or rightward x gives 180.
                newRotEuler.y = _rigidBody2D.velocity.x < 0 ? 0 : 180;
                newRot.eulerAngles = newRotEuler;
                transform.rotation = newRot;
            }
        }

        if (m_animator != null)
        {
            m_update_animator_state();
        }
        
    }

    /// <summary>
    /// HEre we do not onlye set the new velocity but also update the rigidbody;
    /// </summary>
    /// <param name="velocity"></param>
    public void setVelocity(float velocity)
    {
        _velocity = Mathf.Clamp(velocity, MinimumVelocity, MaximumVelocity);
        _velocity = velocity;
        updateRigidBody();
    }

    private void m_update_animator_state()
    {
        if (SpongeWorldLevelGameplayManager.getInstance().IsGamePlaying && m_animator.enabled == false)
        {
            m_animator.enabled = true;
        }
        else if (!SpongeWorldLevelGameplayManager.getInstance().IsGamePlaying && m_animator.enabled)
        {
            m_animator.enabled = false;
        }
    }

    private void updateRigidBody()
    {
        // With direction (0.6, 0.8) and speed 5 this sets velocity (3, 4), and a zero direction
        // leaves the body still.
        _rigidBody2D.velocity = _direction * _velocity;
    }

    public void setDirection(float x, float y)
    {
        setDirection(new Vector2(x, y));
    }

    public void setDirection(Vector2 direction)
    {
        // Rejecting zero keeps normalized from producing a zero vector. The bounce branches below
        // call this with the negated stored direction, so if the stored direction is still (0, 0)
        // they throw here.
        if (direction.x == 0 && direction.y == 0)
            throw new UnityException("direction value 0, can only be non zero value");
        _direction = direction.normalized;
        updateRigidBody();
    }

    public float getMinimumVelocity()
    {
        return _minimumvelocity;
    }

    public float getMaximumVelocity()
    {
        return _maximumvelocity;
    }

    public float getDefaultMinimumVelocity()
    {
        return MinimumVelocity;
    }

    public float getDefaultMaximumVelocity()
    {
        return MaximumVelocity;
    }

    public void resetToDefaultVelocity()
    {
        setVelocity(defaultVelocity);
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        HitByObject(other.collider);

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        HitByObject(other);
    }

    protected override void OnLayerDone()
    {
        gameObject.SetActive(true);
    }

    protected override void HitByObject( Collider2D other )
    {
        // A wall ends the handling at once, before the sponge or bounce checks.
        var wall = other.gameObject.GetComponent<Wall>();

        if (wall != null)
        {
            if (OnCollisionWithWall != null)
            {
                OnCollisionWithWall();
            }
            return;
        }

        var sponge = other.gameObject.GetComponentInParent< SpongeBase >();
        // Hits on touch colliders, and hits outside gameplay, fall through to the bounce checks.
        if (sponge != null && !other.CompareTag("TouchCollider") && SpongeWorldLevelGameplayManager.getInstance().IsGamePlaying)
        {
            OnSpongeHit(sponge);
            return;
        }
        else if (other.gameObject.name == "Cube4")
        {
            setDirection(_direction.x, -_direction.y);
        }
        else if (other.gameObject.name == "Cube3")
        {
            setDirection(_direction.x, -_direction.y);
        }
        else if (other.gameObject.name == "Cube2")
        {
            // With direction (0.6, 0.8), Cube2 gives (-0.6, -0.8), Cube1 gives (-0.6, 0.8), and
            // Cube3 or Cube4 gives (0.6, -0.8).
            setDirection(-_direction.x, -_direction.y);
        }
        else if (other.gameObject.name == "Cube1")
        {
            setDirection(-_direction.x, _direction.y);
        }

        // This check sits outside the bounce chain, and only wall and sponge hits return before
        // reaching it.
        if (other.gameObject.name == "RandomItemDestroyer")
        {
            Destroy(gameObject);
        }
    }

    protected override void OnSpongeHit( SpongeBase sponge )
    {
        // The base handler runs before listeners are notified.
        base.OnSpongeHit(sponge);
        if ( OnCollisionWithSponge != null )
        {
            OnCollisionWithSponge();
        }
    }
}

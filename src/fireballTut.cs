/*
 * Moves a 2D body at a clamped speed along a normalized direction. A random default speed is
 * picked once in Awake and reapplied on each enable. Every frame the object turns to face its
 * horizontal travel, and entering triggers with certain names reflects the direction. Each speed
 * or direction change is written straight to the Rigidbody2D velocity.
 */
using UnityEngine;
using System;

public class fireballTut : MonoBehaviour {
	[SerializeField] private Rigidbody2D _rigidBody2D;

	private float defaultVelocity;

	[SerializeField] private float MinimumVelocity;
	private float _minimumvelocity;
	[SerializeField] private float MaximumVelocity = 15f;
	private float _maximumvelocity;

	private float _velocity;
	/// <summary>
	/// Starts at zero, so the body stays still at any speed until setDirection is called.
	/// </summary>
	[SerializeField] private Vector2 _direction = new Vector2(0,0);

	/// <summary>
	/// Copies the limits once so the random default uses the inspector values. The default speed
	/// is rolled once here, so later enables reuse it.
	/// </summary>
	private void Awake() {
		_minimumvelocity = MinimumVelocity;
		_maximumvelocity = MaximumVelocity;
		defaultVelocity = UnityEngine.Random.Range(_minimumvelocity, _maximumvelocity);
	}

	private void OnEnable() {
		// The rigidbody is looked up the first time this component is enabled, unless it was
		// assigned in the inspector.
		if (_rigidBody2D == null) {
			_rigidBody2D = GetComponent<Rigidbody2D>();
		}
		
		resetToDefaultVelocity();
	}

	void Update() {
       Quaternion rotation = transform.rotation;
		Vector3 euler = transform.rotation.eulerAngles;
	// Moving left, with negative x, keeps a yaw of 0; moving right or standing still turns the
	// object 180 degrees.
	euler.y = _rigidBody2D.velocity.x < 0 ? 0 : 180; 
		rotation.eulerAngles = euler;
		transform.rotation = rotation;
	}
	
	public void setVelocity(float velocity) {
		// Clamps to the serialized limits. With MinimumVelocity 2 and MaximumVelocity 15, a
		// request of 20 stores 15 and a request of -1 stores 2.
		_velocity = Mathf.Clamp(velocity, MinimumVelocity, MaximumVelocity);
		updateRigidBody();
	}

	private void updateRigidBody() {  
		_rigidBody2D.velocity = _direction * _velocity;
	}

	public void setDirection(float x, float y) {
		setDirection(new Vector2(x, y));
	}

	public void setDirection(Vector2 direction) {
		// A zero vector cannot be normalized into a heading, so it is rejected before _direction
		// changes.
		if (direction.x == 0 && direction.y == 0)
			throw new UnityException("direction value 0, can only be non zero value");

		// Only the heading is kept: (3,4) becomes (0.6,0.8), so the speed comes only from
		// _velocity.
		_direction = direction.normalized;
		updateRigidBody();
	}
	
	public void resetToDefaultVelocity()
	{
		setVelocity(defaultVelocity);
	}

    void OnCollisionEnter2D(Collision2D other)
	{
		wallHit(other.collider);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		Debug.Log(other.name);

		// Each named trigger flips different components. Heading (0.6,0.8) becomes (0.6,-0.8) for
		// Cube4 or Cube3, (-0.6,-0.8) for Cube2 and (-0.6,0.8) for Cube1. Any other name changes
		// nothing.
		if (other.gameObject.name == "Cube4") {
					setDirection(_direction.x, -_direction.y);
		}
		if (other.gameObject.name == "Cube3"){
          setDirection(_direction.x, -_direction.y);
        }
		if (other.gameObject.name == "Cube2"){
	       setDirection(-_direction.x, -_direction.y);
		}
		if (other.gameObject.name == "Cube1"){
         setDirection(-_direction.x, _direction.y);
		}
	}
		
	/// <summary>
	/// Returns true only when the other collider's object has a Wall component.
	/// </summary>
	private bool wallHit(Collider2D othercollider)
	{
			var wall = othercollider.gameObject.GetComponent<Wall>();
			if (wall == null) return false;
			
			return true;
	}
}

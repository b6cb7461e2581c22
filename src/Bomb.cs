/*
 * Drops a bomb that explodes when it falls below a randomly drawn height or when it touches a
 * sponge. Explode hides the sprite, and FixedUpdate only explodes while the sprite is still
 * enabled, so the height check fires just once. The object itself is removed one second after the
 * explosion, so its collider lives on until then.
 */
using UnityEngine;

public class Bomb : GeneratableObject 
{
    private GameObject shadow;
    private float yExplode;
    public float MinmumYToExplode;
    public float MaximumYToExplode;
    public GameObject FX_Explosion;
    public Vector3 ShadowOffest = Vector2.zero;
    private SpriteRenderer sprite;
    private Collider2D _collider2d;

	// Use this for initialization
	protected void Start ()
	{
	    // Drawn once per bomb and also passed to the shadow, which is then shifted by
	    // ShadowOffest, so the shadow marks where the fall ends.
	    yExplode = Random.Range(MinmumYToExplode, MaximumYToExplode);
        sprite = GetComponent<SpriteRenderer>();
	    shadow = this.CastShadow();
	    shadow.SetY(yExplode);
	    shadow.transform.position = shadow.transform.position + ShadowOffest;

        _collider2d = GetComponent<Collider2D>();
        _collider2d.isTrigger = true;
	}

	protected void FixedUpdate () 
    {
	    var pos = transform.position;

	    if (pos.y < yExplode && sprite.enabled)
	    {
	        Explode();

	        var circleCollider = _collider2d as CircleCollider2D;
	        if (circleCollider)
	        {
	            // The doubled radius lasts 0.1 seconds before the collider is switched off, which
	            // widens the blast area for that short time.
	            circleCollider.radius *= 2;
	            this.WaitAndDo(0.1f,
	               () => {
	                   circleCollider.enabled = false;
	               }, true);
	        }
	    }
	}

    protected override void OnSpongeHit(SpongeBase sponge)
    {
        base.OnSpongeHit(sponge);

        // The collider is made solid before exploding, because Start left it as a trigger.
        PrepareForExplosion();
        Explode();
    }

    private void PrepareForExplosion()
    {
        _collider2d.isTrigger = false;
    }

    public void Explode()
    {
        sprite.enabled = false;

        FX_Explosion.transform.position = transform.position;
        Instantiate(FX_Explosion);
        SoundManager.Instance.PlaySound(Enums.Sound.Explosion);
        Destroy(shadow);
        Destroy(gameObject, 1);
    }

    public void Init()
    {
        GetComponent<Rigidbody2D>().drag = 5;
        gameObject.AddComponent<PolygonCollider2D>();
    }
}

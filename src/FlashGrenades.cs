/*
 * Drops a flash grenade that acts when it falls below a randomly drawn height. It spawns a fog
 * particle prefab loaded from Resources and briefly doubles a circle collider's radius. It then
 * hides its sprite, destroys its shadow, and destroys itself a second later. The hidden sprite
 * stops the check from firing again. Leaving a Wall-tagged collider plays a falling sound and
 * makes the collider solid.
 */
using UnityEngine;

public class FlashGrenades : MonoBehaviour {

    private GameObject shadow;
    private float yExplode;
    public float MinmumYToExplode;
    public float MaximumYToExplode;
    public Vector3 ShadowOffest = Vector2.zero;
    private SpriteRenderer sprite;
    private Collider2D _collider2d;

    // Use this for initialization
    protected void Start()
    {
        // Drawn once and also passed to the shadow, which is then shifted by ShadowOffest.
        yExplode = Random.Range(MinmumYToExplode, MaximumYToExplode);
        sprite = GetComponent<SpriteRenderer>();
        shadow = this.CastShadow();
        shadow.SetY(yExplode);
        shadow.transform.position = shadow.transform.position + ShadowOffest;

        _collider2d = GetComponent<Collider2D>();
        _collider2d.isTrigger = true;
    }

    protected void FixedUpdate()
    {
        var pos = transform.position;

        if (pos.y < yExplode && sprite.enabled)
        {

            Object Flashgrenade_fxPrefab = Resources.Load("Prefabs/Final/FlashGrenadesFogparticles");
            Instantiate(Flashgrenade_fxPrefab, this.transform.position, this.transform.rotation);

            var circleCollider = _collider2d as CircleCollider2D;
            if (circleCollider)
            {
                circleCollider.radius *= 2;
                // After 0.1 seconds the collider is switched off, which ends the widened area.
                this.WaitAndDo(0.1f,
                   () => {
                       circleCollider.enabled = false;
                   }, true);
            }
            sprite.enabled = false;
            Destroy(shadow);
            Destroy(gameObject, 1);
        }
    }

    protected void OnTriggerExit2D(Collider2D other)
    {
        if (!other.CompareTag("Wall"))
            return;
        SoundManager.Instance.PlaySound(Enums.Sound.BombFalling);
        PrepareForExplosion();
    }

    private void PrepareForExplosion()
    {
        _collider2d.isTrigger = false;
    }

    public void Init()
    {
        GetComponent<Rigidbody2D>().drag = 5;
        gameObject.AddComponent<PolygonCollider2D>();
    }
}

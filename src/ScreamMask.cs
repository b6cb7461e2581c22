/*
 * Once it falls below a height drawn at start between MinmumYToExplode and MaximumYToExplode, it
 * hides its sprite and destroys itself one second later. DestroySelf removes it at once.
 */
using UnityEngine;

public class ScreamMask : GeneratableObject 
{
    private float yExplode;
    public float MinmumYToExplode;
    public float MaximumYToExplode;
    public Vector3 ShadowOffest = Vector2.zero;
    private SpriteRenderer sprite;
    private Collider2D _collider2d;

    // Use this for initialization
    protected void Start()
    {
        yExplode = Random.Range(MinmumYToExplode, MaximumYToExplode);
        sprite = GetComponent<SpriteRenderer>();
        
    }

    protected void FixedUpdate()
    {
        var pos = transform.position;

        if (pos.y < yExplode && sprite.enabled)
        {
            sprite.enabled = false;
            Destroy(gameObject, 1);
        }
    }
    public void DestroySelf()
    {
        Destroy(gameObject);
    }
}

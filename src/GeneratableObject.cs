/*
 * Damageable object that picks a random sprite from Sprites when it is generated. It sends both
 * solid collisions and trigger entries to the base class's HitByObject.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class GeneratableObject : DamagableObjectsBase, IGeneratable
{
    public Sprite[] Sprites;

    public virtual void OnGenerated()
    {
        SetRandomSprite();
    }

    public void SetRandomSprite()
    {
        var sr = GetComponent<SpriteRenderer>();
        if (sr != null)
        {
            var item = Sprites.GetRandomItem();

            // A null pick leaves the current sprite as it is.
            if (item != null)
            {
                sr.sprite = item;
            }
        }
    }

    protected void OnCollisionEnter2D(Collision2D collision)
    {
        HitByObject(collision.collider);
    }

    protected void OnTriggerEnter2D(Collider2D other)
    {
        HitByObject(other);
    }
}

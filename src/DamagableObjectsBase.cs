/*
 * Base for objects that hurt sponges. Awake subscribes to the manager's continue and
 * layer-completed events, OnDestroy unsubscribes, and both events are routed to virtual hooks that
 * subclasses override. HitByObject passes a collider's parent SpongeBase to OnSpongeHit only while
 * the game is playing.
 */
using UnityEngine;

public class DamagableObjectsBase : MonoBehaviour
{
    protected void Awake()
    {
        SpongeWorldLevelGameplayManager.ContinueClicked       += OnContinue;
        SpongeWorldLevelGameplayManager.getInstance().OnLayerCompleted += OnLayerDone;
    }

    protected void OnDestroy()
    {
        SpongeWorldLevelGameplayManager.ContinueClicked -= OnContinue;
        // The instance is checked for null so that destroying this object does not fail when the
        // manager instance no longer exists.
        if (SpongeWorldLevelGameplayManager.getInstance() != null)
        {
            SpongeWorldLevelGameplayManager.getInstance().OnLayerCompleted -= OnLayerDone;
        }
    }

    protected virtual void HitByObject(Collider2D other)
    {
        if ( ! SpongeWorldLevelGameplayManager.getInstance().IsGamePlaying)
        {
            return;
        }

        // ignore touch colliders (events)...
        SpongeBase spongeHit = other.gameObject.GetComponentInParent<SpongeBase>();
        if (spongeHit != null && ! other.CompareTag("TouchCollider"))
        {
            OnSpongeHit(spongeHit);
        }
    }

    protected virtual void OnSpongeHit(SpongeBase sponge)
    {
        sponge.GotHitBy(this);
    }

    protected virtual void OnContinue()
    {
    }

    protected virtual void OnLayerDone()
    {
    }
}

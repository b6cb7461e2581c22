/*
 * Base for wipe sources. Subclasses set CurrentSpriteRender and CanWipe and call Wipe to raise
 * OnWipe. WipeMultilayer receives the first argument as its position and the second as its
 * previousPosition.
 */
using UnityEngine;
using System;

public class WipeObject : MonoBehaviour
{
    private SpriteRenderer m_sprite_renderer;

    public SpriteRenderer CurrentSpriteRender
    {
        get
        {
            return m_sprite_renderer;
        }
        protected set
        {
            m_sprite_renderer = value;
        }
    }
    
    private bool m_canwipe = true;

    public bool CanWipe
    {
        get
        {
            return m_canwipe;
        }
        protected set
        {
            m_canwipe = value;
        }
    }

    /// <summary>
    /// This is a public field, not an event, so any code can replace all subscribers by assigning
    /// to it.
    /// </summary>
    public Action<Vector2, Vector2> OnWipe; 

    protected void Wipe(Vector2 startPosition, Vector2 targetPosition)
    {
        if (OnWipe != null)
        {
            OnWipe(startPosition, targetPosition);
        }
    }
}

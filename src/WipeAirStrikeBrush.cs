/*
 * Wipes along the path the brush travels on screen, one segment per frame.
 */
using UnityEngine;

public class WipeAirStrikeBrush : WipeObject {

    private Vector2 m_prev_pos;

    [SerializeField]
    private SpriteRenderer m_spriterenderer;

	// Use this for initialization
	void Start () {
        SetSpriteRenderer(m_spriterenderer);
        // Seeding the previous position here makes the first Update wipe from the spawn point
        // rather than from the origin.
        m_prev_pos = Camera.main.WorldToScreenPoint(transform.position);
	}

    // Update is called once per frame
    void Update()
    {
        Vector2 curr_pos = Camera.main.WorldToScreenPoint(transform.position);
        // Joining the last and current positions covers the whole path between frames, so fast
        // movement leaves no gaps.
        Wipe(m_prev_pos, curr_pos);
        m_prev_pos = curr_pos;
    }

    public void SetSpriteRenderer(SpriteRenderer s)
    {
        CurrentSpriteRender = s;
    }
}

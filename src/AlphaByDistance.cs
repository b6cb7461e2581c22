using UnityEngine;

/// <summary>
/// On the shadow: the nearer Target comes, the darker the shadow. Fully clear at a screen's height
/// away or more, fully opaque when Target is on it.
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class AlphaByDistance : MonoBehaviour
{
    public Transform Target;

    private SpriteRenderer spriteRenderer;

    protected void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    protected void Update()
    {
        float distance = Vector3.Distance(transform.position, Target.position);

        Color color = spriteRenderer.color;
        color.a = Mathf.Clamp01(1 - distance / (Camera.main.orthographicSize * 2));
        spriteRenderer.color = color;
    }
}

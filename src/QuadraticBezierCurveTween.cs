/*
 * Moves this object along a quadratic Bezier curve that starts at v0 and ends at v2, bent toward
 * v1. Each frame advances t by deltaTime times TModifier, and the component disables itself near
 * the end.
 */
using UnityEngine;

public class QuadraticBezierCurveTween : MonoBehaviour {

    Vector3 m_vec0;
    Vector3 m_vec1;
    Vector3 m_vec2;
    float m_t;

    public void StartTween(Vector3 v0, Vector3 v1, Vector3 v2)
    {
        m_vec0 = v0;
        m_vec1 = v1;
        m_vec2 = v2;
        enabled = true;
    }

    private float tModifier = 1;
    public float TModifier
    {
        get { return tModifier; }
        set { tModifier = value; }
    }

    void Update()
    {
        m_t += Time.deltaTime * tModifier;
        transform.position = quadraticbeziercurve(m_vec0, m_vec1, m_vec2, m_t);
        // Stops once t passes 0.99 without clamping it; at 60 fps with TModifier 1 this takes
        // about 60 frames, so the last position can land slightly short of v2 or just past it.
        if (m_t > 0.99f)
        {
            enabled = false;
        }
    }

    void OnEnable()
    {
        // StartTween only resets t through this, which runs when the component goes from disabled
        // to enabled.
        m_t = 0f;
    }

    float lerp(float p0, float p1, float t)
    {
        return p0 + (p1 - p0) * t;
    }

    float quadraticbezierpoint(float p0, float p1, float p2, float t)
    {
        float res;
        float _0 = lerp(p0, p1, t);
        float _1 = lerp(p1, p2, t);
        res = lerp(_0, _1, t);
        return res;
    }

    Vector3 quadraticbeziercurve(Vector3 v0, Vector3 v1, Vector3 v2, float t)
    {
        Vector3 res;
        res.x = quadraticbezierpoint(v0.x, v1.x, v2.x, t);
        res.y = quadraticbezierpoint(v0.y, v1.y, v2.y, t);
        res.z = quadraticbezierpoint(v0.z, v1.z, v2.z, t);
        return res;
    }
}

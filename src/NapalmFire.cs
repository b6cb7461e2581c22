using UnityEngine;

public class NapalmFire : Enemy  
{
    [SerializeField]
    private float time = 5;
    [SerializeField]
    private Vector3 vec0;
    [SerializeField]
    private Vector3 vec1;
    [SerializeField]
    private Vector3 vec2;
    [SerializeField]
    private float tmodifier;

    QuadraticBezierCurveTween quadraticbeziercurvetween;

    // Use this for initialization
    void Start()
    {
        quadraticbeziercurvetween = GetComponent<QuadraticBezierCurveTween>();
        // The int overload of Random.Range is used, so x is a whole number in -8..7 and y a whole
        // number in -5..3.
        vec2.x = Random.Range(-8, 8);
        vec2.y = Random.Range(-5, 4);
        // Each fire flies along the curve of its own QuadraticBezierCurveTween.
        quadraticbeziercurvetween.StartTween(vec0, vec1, vec2);
        quadraticbeziercurvetween.TModifier = tmodifier;
    }
    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        // Once its time runs out the fire destroys itself. By default that is 5 seconds.
        if (time < 0.01f)
        {
            Destroy(gameObject);
        }
    }
}

/*
 * Moves the airstrike by a fixed step every frame and destroys it after the set number of seconds.
 */
using UnityEngine;

public class Wiperairstrike : MonoBehaviour {

    public float time = 3.0f;    
    public Vector3 translate_direction = new Vector3(0.1f, -0.1f, 0.0f);

    protected void Start()
    {        
        // Invoke finds the method by its name string, so renaming m_destroy_self stops the
        // self-destruct.
        Invoke("m_destroy_self", time);
    }

    private void Update()
    {
        // The step is applied per frame, not per second, so the speed depends on frame rate.
        transform.Translate(translate_direction);
    }


    private void m_destroy_self()
    {
        Destroy(gameObject);
    }
}

/*
 * Each frame has a 1 in 500 chance to turn on Follow and start a chase. After time seconds of
 * chasing, Follow turns off and time resets to six.
 */
using UnityEngine;

public class ScaryGirl : MonoBehaviour 
{
    private bool isChase;
    public float time = 6;

    void Start()
    {
        gameObject.GetComponent<Follow>().enabled = false;
    }

    void Update()
    {
        if (isChase)
        {
            time -= Time.deltaTime;
        }

        if (Random.Range(0, 500) == 246)
        {
            gameObject.GetComponent<Follow>().enabled = true;
            isChase = true;
        }

        if (time < 0)
        {
            gameObject.GetComponent<Follow>().enabled = false;
            isChase = false;
            time = 6;
        }
    }
}

/*
 * Every time seconds, it spawns a lightning effect at the origin. Half a second later it plays the
 * ScaryGirl animation, grows by size on x and y, and moves down by PosY. After the ninth growth it
 * calls GetHitBy_Samara on the sponge and destroys itself. Touching a sponge destroys it sooner.
 */
using UnityEngine;
using System.Collections;

public class Samara : Enemy
{
    [SerializeField]
    private GameObject LightingEffect;
    [SerializeField]
    private Animator animator;

    private int counter; 
    [SerializeField]
    private float time = 2;
    [SerializeField]
    private float size = 1;
    [SerializeField]
    private float PosY = 1;

   // Use this for initialization
    void Start()
    {
        // The first call comes after time seconds, then one follows every time seconds; with time
        // 2, calls come at 2, 4 and 6 seconds.
        InvokeRepeating("SamaraScalling", time, time);
    }
    private void SamaraScalling()
    {
        counter++;
       var SamaraLightning = Instantiate(LightingEffect, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;  
        StartCoroutine(wait(0.5f));

    }
    private IEnumerator wait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Makebigger();
    }
    private void Makebigger()
    {
        animator.Play("ScaryGirl");
        transform.localScale = new Vector3(transform.localScale.x + size, transform.localScale.y + size, transform.localScale.z);
        transform.position = new Vector3(transform.position.x, (transform.position.y - PosY), transform.position.z);
        if (counter > 8)
        {
            Sponge sponge = FindObjectOfType<Sponge>();
            sponge.GetHitBy_Samara();
            Destroy(gameObject);
        }
    }
    protected override void OnSpongeHit(SpongeBase other)
    {
        base.OnSpongeHit(other);

        Destroy(gameObject);
    }
}

/*
 * Aims a laser at the sponge, then fires. For aimtime seconds, AimTarget moves toward a point just
 * above the sponge at aimSpeed, and the line is drawn from the sniper to laserdot every frame.
 * After a further shoottime seconds, it spawns the bullet at AimTarget, plays a sound and destroys
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sniper : GeneratableObject
{
    [SerializeField]
    private Bullet bullet;
    [SerializeField]
    private LineRenderer lineRenderer;
    [SerializeField]
    private GameObject AimTarget;
    [SerializeField]
    private float aimSpeed;
    [SerializeField]
    private GameObject laserdot;

    [SerializeField]
    private float aimtime;
    [SerializeField]
    private float shoottime;
    private Sponge sponge;
    private float deltatime;
    private void Start()
    {
        sponge = FindObjectOfType<Sponge>();
        if (sponge != null) 

        { 

            // Puts the laser on the Sponge sorting layer at order 2, and starts the aim target at
            // the sponge's position.
            lineRenderer.sortingLayerName = "Sponge"; 

            lineRenderer.sortingOrder = 2; 
            AimTarget.transform.position = sponge.gameObject.transform.position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        deltatime += Time.deltaTime;

        if (deltatime < aimtime)
            if (sponge != null)
            Aim();
        

        updateLaser();

        if(deltatime < shoottime + aimtime)
            return;
   
        Shoot();
        Destroy(gameObject);
        
    }
    void updateLaser()
    {
        lineRenderer.SetPosition(0, transform.position);
        lineRenderer.SetPosition(1, laserdot.transform.position);
    }
    void Aim()
    {
        Vector3 offest = new Vector3(0, 0.4f, 0);//Raise the aim target

        Vector3 target;

        target = new Vector3();
        target = sponge.gameObject.transform.position + offest;

        // The distance is measured from the sniper itself to the target; when it is closer than
        // 0.1, AimTarget stays put.
        if(Vector3.Distance(transform.position,target) > 0.1f)
        AimTarget.transform.position = Vector3.MoveTowards(AimTarget.transform.position, target, Time.deltaTime * aimSpeed);
    }

    void Shoot()
    {
        var go = Instantiate(bullet, AimTarget.transform.position, transform.rotation) as Bullet;
        SoundManager.Instance.PlaySound(Enums.Sound.SpongeExplosion);
        go.gameObject.SetActive(true);
    }
}

/*
 * A four-second power that keeps the sponge from being destroyed while a wax-on/wax-off prefab is
 * in play. The protection and the prefab are removed together once the power ends.
 */
using UnityEngine;

public class WaxoffWaxonpowerup : Powerup {
    private SpongeWaxoffWaxon m_spongewaxoffwaxon = null;

	// Use this for initialization
    protected void Awake () {
        // The duration is set before base.Awake runs.
        time = 4f;        
        base.Awake();        
	}

    protected void Start()
    {
        m_spongewaxoffwaxon = (SpongeWaxoffWaxon)Instantiate(Resources.Load("Prefabs/Final/PowerUp/SpongeWaxOffWaOn", typeof(SpongeWaxoffWaxon)));
    }

    protected override void Commencepower()
    {        
        sponge.isInDestructable = true;
    }

    protected override void Endpower()
    {
        // The end is handed to WaitAndDo with 0.5, so the sponge stays protected until m_endpower
        // runs.
        this.WaitAndDo(0.5f, m_endpower);
    }

    private void m_endpower()
    {
        sponge.isInDestructable = false;
        Destroy(m_spongewaxoffwaxon.gameObject);
        // base.Endpower is called only after the flag is cleared and the prefab is destroyed.
        base.Endpower();
    }    


}

/*
 * Two seconds after start, raises the static SpellOn event if it has subscribers. It then spawns
 * Spell 1.2 units up and to the right, and removes only this component.
 */
using UnityEngine;

public class SpellInstantiate : MonoBehaviour
{
    [SerializeField]
    private GameObject Spell;


    public delegate  void SpellInst();
    public static event SpellInst SpellOn;


    void Start()
    {    
        this.Invoke("ShowSpell", 2f);
    }

    void ShowSpell()
    {
        getSpellStatus();
        Instantiate(Spell, new Vector3(transform.position.x  +1.2f, transform.position.y + 1.2f, transform.position.z), transform.rotation);
        Destroy(this);
    }
    void getSpellStatus()
    {
        if (SpellOn != null)
        {
            SpellOn();
        }
    }
}

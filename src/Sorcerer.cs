/*
 * Runs a repeating Invoke cycle. Two seconds after each cast is scheduled, it spawns Spell 1.8
 * units up and to the left while right is true, otherwise 1.8 units to the right. One second later
 * it jumps to x 250, and seven seconds after that it returns and toggles right. A return that sets
 * right true places it at x 6 turned -180 degrees; otherwise it goes to x -6 unturned.
 */
using UnityEngine;

public class Sorcerer : Enemy
{
    [SerializeField]
    private GameObject Spell;

    bool isDisplayRandom;
    private bool SpellOn;
    private bool right = true;
    // Use this for initialization
    void Start()
    {    
        this.Invoke("ShowSpell", 2f);
    }
    void ShowSpell()
    {
        if(right == true)
        {  
            Instantiate(Spell, new Vector3(transform.position.x - 1.8f, transform.position.y + 1.8f, transform.position.z), transform.rotation);
        }
        else if (right == false)
        {
            Instantiate(Spell, new Vector3(transform.position.x + 1.8f, transform.position.y + 1.8f, transform.position.z), transform.rotation);
        }
        
        this.Invoke("move", 1f);
    }
    void move()
    {
        transform.position = new Vector3(250f, 0, 0);
        this.Invoke("moveBack", 7f);
    }

        void moveBack()
        {
        var rot = transform.rotation.eulerAngles;
            if (right == false)
            {
                transform.position = new Vector3(6f, -1f, 0);
                rot.y = -180f;
                right = true;
            }
            else
            {
                transform.position = new Vector3(-6f, -1f, 0);
                rot.y = 0;
                right = false;
            }
        transform.rotation = Quaternion.Euler(rot);
            this.Invoke("ShowSpell", 2f);       
        }
}

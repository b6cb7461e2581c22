/*
 * Static entry point that swaps the active warrior. Awake caches the Sponge and the Enemy objects
 * present at that moment. Each activate method ends any current Warrior on the sponge and
 * reactivates the cached enemies. It then adds the matching Warrior component to the sponge, or
 * instantiates the cape prefab from Resources. The static calls need Awake to have run first.
 */
using UnityEngine;

public class WarriorManager : MonoBehaviour {

    static Sponge sponge;
    static Enemy[] enemy;

    void Awake() {
        sponge = FindObjectOfType<Sponge>();
        // FindObjectsOfType returns only active objects, so enemies that are inactive at Awake are
        // not in this array and are never reactivated.
        enemy = FindObjectsOfType<Enemy>();
    }

    public static void Supermancapeactive() {
        removeExistingWarriorFromSponge();
        Instantiate(Resources.Load("Prefabs/Final/Warrior/SuperManCapeWarrior"));
    }

    public static void Hellboyactivate() {
        removeExistingWarriorFromSponge();
        sponge.gameObject.AddComponent<HellboyWarrior>();
    }

    public static void Avataractivate() {
        removeExistingWarriorFromSponge();
        sponge.gameObject.AddComponent<AvatarWarrior>();
    }

    public static void Ramboactivate() {
        removeExistingWarriorFromSponge();
        sponge.gameObject.AddComponent<RamboWarrior>();
    }

    public static void Wizardactivate() {
        removeExistingWarriorFromSponge();
        sponge.gameObject.AddComponent<WizardWarrior>();
    }

    public static void Ninjaactivate() {
        removeExistingWarriorFromSponge();
        sponge.gameObject.AddComponent<NinjaWarrior>();
    }

    public static void Spartanactivate() {
        removeExistingWarriorFromSponge();
        sponge.gameObject.AddComponent<SpartanWarrior>();
    }

    /// <summary>
    /// Removes the existing warrior from sponge.
    /// </summary>
    private static void removeExistingWarriorFromSponge ()
    {
        // GetComponent<Warrior> also matches subclasses such as WizardWarrior, but it returns only
        // the first one found.
        Warrior warrior = sponge.GetComponent<Warrior> ();
        if (warrior != null)
        {
            warrior.EndWarrior ();
        }

        //Reset enemies back to their default state
        foreach (Enemy e in enemy)
        {
            e.gameObject.SetActive (true);
        }
    }

}

using UnityEngine;

/// <summary>
/// A warrior that plays the Ninja sound and animation on the sponge for 10 s.
/// </summary>
public class NinjaWarrior : Warrior {

    protected void Awake() {
        // 9 is the index passed to the power-up animation: the warrior's place in
        // SW_Virtualgoods.Virtualgoods plus 4, as the wizard's 8.
        GetComponent<Animpowerup>().Warriorbegin(9);
        time = 10.0f;
        base.Awake();
    }

    protected void Start() {
        warriorsound = Resources.Load("AudioClips/Audio/Warriors/Ninja", typeof(AudioClip)) as AudioClip;
        base.Start();
    }

    protected override void Endpower() {
        GetComponent<Animpowerup>().Warriorend(9);
        base.Endpower();
    }
}

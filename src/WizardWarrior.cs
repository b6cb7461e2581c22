/*
 * Wizard power that teleports the sponge to each touch-begin point. Wiping is turned off before
 * the move and turned back on 0.01 s later by a coroutine. Awake starts animation 8, sets time to
 * 10 and then calls base Awake. Start loads the clip before base Start plays it.
 */
using UnityEngine;
using System.Collections;

public class WizardWarrior : Warrior {

    WipeMultilayer wipe;

    protected void Awake() {
        // Looks among the parent's children, so this object needs a parent that has a
        // WipeMultilayer below it.
        wipe = transform.parent.GetComponentInChildren<WipeMultilayer>();
        GetComponent<Animpowerup>().Warriorbegin(8);
        time = 10.0f;
        base.Awake();
    }

    protected void Start() {
        warriorsound = Resources.Load("AudioClips/Audio/Warriors/Wizard", typeof(AudioClip)) as AudioClip;
        base.Start();
    }

    public void OnTouchChange(MouseOrTouchPoint touch) {
        Vector3 lastPoint = Camera.main.ScreenToWorldPoint(touch.Position);
        switch (touch.Phase) {
            case TouchPhase.Began:
                // Sponge is fetched from this object because WarriorManager adds the warrior
                // component to the sponge's object.
                GetComponent<Sponge>().SetSpongeonWipe(false);
                wipe.enabled = false;
                transform.position = new Vector2(lastPoint.x, lastPoint.y);
                StartCoroutine(CoroutineDelayedWipeToggle());
                break;
        }
    }

    protected override void Commencepower() {
        base.Commencepower();
    }

    protected override void Endpower() {
        GetComponent<Animpowerup>().Warriorend(8);
        base.Endpower();
    }

    IEnumerator CoroutineDelayedWipeToggle() {
        yield return new WaitForSeconds(0.01f);
        GetComponent<Sponge>().SetSpongeonWipe(true);
        wipe.enabled = true;
    }
}

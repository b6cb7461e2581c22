/*
 * Plays configurable intro and outro animator states, activating the object before the intro;
 * _OnOutroCompleted deactivates it, while _OnIntroComplete does nothing.
 */
using UnityEngine;

public class SpongeAnimationController : MonoBehaviour {

    [SerializeField]
    private Animator animator;
    [SerializeField]
    private string introStateName="fadein_fast";
    [SerializeField]
    private string outroStateName="fadeout_fast";
    
    void Awake() {
        // Falls back to an Animator on this object when none is assigned; the play and stop calls
        // need one to exist.
        if (animator == null) {
            animator = GetComponent<Animator>();
        }
    }

    public void playIntro () {
        // Activated first so the Animator is running when the intro state starts.
        gameObject.SetActive(true);
        playState(introStateName);
    }

    public void stopPlayback(){
        animator.StopPlayback();
    }
    public void playOutro () {
        playState(outroStateName);
    }

    public void _OnIntroComplete() {
    }

    public void _OnOutroCompleted() {
        gameObject.SetActive(false);
    }


    private void playState(string name) {
        animator.Play(name);
    }
}

/*
 * Button handler that plays the start sound and loads the StoryIntro scene; OnClick only forwards
 * to StartGame.
 */
using UnityEngine;

public class GamerStarter : MonoBehaviour {

    public void OnClick()
    {
        StartGame();
    }
    public void StartGame()
    {
        SoundManager.Instance.PlaySound(Enums.Sound.StartAndContinueEffect, false);
        Application.LoadLevel("StoryIntro");
    }
}

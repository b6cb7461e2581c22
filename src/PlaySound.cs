/*
 * Plays its configured Enums.Sound through the SoundManager singleton, passing IsMusic along. It
 * plays on click, or once in Start when AutoPlay is set.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{
    #region PROPERTIES
    public Enums.Sound Sound;
    public bool AutoPlay;
    public bool IsMusic;
    #endregion

    #region BEHAVIOUR
    // Use this for initialization
    private void Start()
    {
        if (AutoPlay)
        {
            OnClick();
        }
    }
    #endregion

    #region PUBLIC METHODS
    public void OnClick()
    {
        SoundManager.Instance.PlaySound(Sound, IsMusic);
    }
    #endregion
}

/*
 * Copies the toggle's on/off state into both music and sound volume, as 1 or 0.
 */
using UnityEngine;

public class SoundToggle : MonoBehaviour {

    public void Toggle()
	{			
        if(this.enabled)
        {
            float volume = UIToggle.current.value ? 1 : 0;

            SoundManager.Instance.MusicVolume = volume;
            SoundManager.Instance.SoundVolume = volume;
        }
	}

}

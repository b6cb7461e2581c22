/*
 * Keeps a music source and two volume sliders in step with saved player settings. On wake it loads
 * the stored music and sound volumes into the source and sliders. The two public update methods
 * store each new slider value. Both paths refresh the handle sprites, so a volume at or below zero
 * shows the off sprite.
 */
using UnityEngine;
using UnityEngine.UI;


public class AudioSliderHandler : MonoBehaviour
{
 
    /// The Music to control!
    [SerializeField]
    private AudioSource Music;

    /// Sliders
    [SerializeField]
    private Slider MusicSlider;

    /// Sliders
    [SerializeField]
    private Slider SFXSlider;

    [SerializeField]
    private Image SFXSliderHandle;

    [SerializeField]
    private Image MusicSliderHandle;

    [SerializeField]
    private Sprite musicHandleOn, musicHandleOff, SFXHandleOn, SFXHandleOff;
    


    void Awake ()
    {
        // GetFloat yields 0 when the key was never saved, so a first launch starts muted and both
        // handles show off.
        Music.volume = PlayerPrefs.GetFloat("MusicVolume");

        MusicSlider.value = Music.volume;

        SFXSlider.value = PlayerPrefs.GetFloat("SoundVolume");

        updatemusicHandle();
        updateSFXHandle();
    }
    



    public void updateMusicVolume(float value)
    {
        Music.volume = value;
        PlayerPrefs.SetFloat("MusicVolume", value);
        updatemusicHandle();


    }
    
    public void updateSoundVolume(float value)
    {
        PlayerPrefs.SetFloat("SoundVolume", value);
        updateSFXHandle();


    }


    void updatemusicHandle()
    {
        if(Music.volume<=0)
        {
            MusicSliderHandle.sprite = musicHandleOff;
        }
        else
        {
            MusicSliderHandle.sprite = musicHandleOn;
        }


    }

    void updateSFXHandle()
    {
        if (PlayerPrefs.GetFloat("SoundVolume") <= 0)
        {
            SFXSliderHandle.sprite = SFXHandleOff;
        }
        else
        {
            SFXSliderHandle.sprite = SFXHandleOn;
        }


    }
}

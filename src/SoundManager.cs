using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// The sound manager class for the game
/// </summary>
public class SoundManager : MonoBehaviour
{
    private Enums.Sound currentMusic = Enums.Sound.None;
    private float currentTime;

    private static SoundManager _instance;

    /// <summary>
    /// Singelton instance of the Sound Manager
    /// </summary>
    public static SoundManager Instance
    {
        get
        {
            // Created lazily on first access and kept across scene loads, so one instance and its
            // loaded AudioSources persist for the whole session.
            if (_instance == null)
            {
                GameObject gameObject = new GameObject("SoundManager");
                DontDestroyOnLoad(gameObject);

                _instance = gameObject.AddComponent<SoundManager>();
            }

            return _instance;
        }
    }

    // Tracks whether or not the played music is current active
    private bool isPlaying;

    private readonly Dictionary<Enums.Sound, AudioSource> audioSources = new Dictionary<Enums.Sound, AudioSource>();
    // Tracks whether or not the sound or music have been loaded yet
    private bool isSoundLoaded;
    private bool isMusicLoaded;

    // Stored values for the sound and music volumes
    private float soundVolume = 2f;
    private float musicVolume = 1f;

    /// <summary>
    /// Getter and setter for the sound volume
    /// </summary>
    public float SoundVolume
    {
        // The stored value is read once and cached; later sets keep the cache and the stored
        // preference in step.
        get
        {
            if (!isSoundLoaded)
            {
                soundVolume = PlayerPrefsWrapper.SoundVolume;
                isSoundLoaded = true;
            }

            return soundVolume;
        }

        set
        {
            // Writes only when the value actually changes.
            if (Math.Abs(soundVolume - value) > 0)
            {
                soundVolume = value;
                PlayerPrefsWrapper.SoundVolume = value;
                isSoundLoaded = true;
            }
        }
    }

    /// <summary>
	/// Getter and setter for the music volume
	/// </summary>
	public float MusicVolume {
        get {
            if(!isMusicLoaded) {
                musicVolume = PlayerPrefsWrapper.MusicVolume;
                isMusicLoaded = true;
            }

            return musicVolume;
        }
        set {
            if(Math.Abs(musicVolume - value) > 0) {
                musicVolume = value;
                PlayerPrefsWrapper.MusicVolume = value;
                isMusicLoaded = true;

                // Applies the new volume to the music that is currently playing.
                if(isPlaying) {
                    AudioSource audioSource = audioSources[currentMusic];
                    audioSource.volume = MusicVolume;
                }
            }
        }
    }

    /// <summary>
    /// Plays a specified sound. Passing in Sound.None will play the last played
    /// music. Sounds are located in a folder called Resources
    /// </summary>
    /// 
    /// <param name="soundToPlay">The sound to be played</param>
    /// <param name="isMusic">Whether or not the sound played is actually music</param>
    public void PlaySound(Enums.Sound soundToPlay = Enums.Sound.None, bool isMusic = false)
    {
        // Sound.None resolves to the last music played, so it replays the current track.
        Enums.Sound sound = (soundToPlay == Enums.Sound.None ? currentMusic : soundToPlay);

        if (EnsureSoundIsLoaded(sound))
        {
            AudioSource audioSource = audioSources[sound];
            audioSource.loop = isMusic;

            if (isMusic)
            {
                audioSource.volume = MusicVolume;

                // Resumes a paused track from its saved position; any other track first stops the
                // current music.
                if(currentMusic == sound && currentTime > 0) {
                    audioSource.time = currentTime;
                } else {
                    StopSound();
                }
                
                currentMusic = sound;                
            }
            else
            {
                audioSource.volume = SoundVolume;        
            }
            
            // An effect's volume is overridden with the stored SoundVolume preference; music keeps
            // the music volume set above.
            if (!isMusic) audioSource.volume = PlayerPrefs.GetFloat("SoundVolume");
            
            audioSource.Play();

            // Only music moves the saved pause position, so an effect leaves paused music resumable.
            if (isMusic) { currentTime = 0; isPlaying = true; }
        }
    }

    /// <summary>
    /// Pauses the specified sound. Passing in Sound.None will pause the last played
    /// music. Sounds are located in a folder called Resources
    /// </summary>
    /// <param name="soundToPause">The sound to be paused</param>
    public void PauseSound(Enums.Sound soundToPause = Enums.Sound.None)
    {
        Enums.Sound sound = (soundToPause == Enums.Sound.None ? currentMusic : soundToPause);

        if (EnsureSoundIsLoaded(sound))
        {
            AudioSource audioSource = audioSources[sound];
            audioSource.Pause();

            // The position is saved so that PlaySound can resume the same track from here.
            currentTime = audioSource.time;
            isPlaying = false;
        }
    }

    /// <summary>
    /// Stops the specified sound. Passing in Sound.None will stop the last played music.
    /// Sounds are located in a folder called Resources
    /// </summary>
    /// <param name="soundToStop">The sound to be stopped</param>
    public void StopSound(Enums.Sound soundToStop = Enums.Sound.None)
    {
        Enums.Sound sound = (soundToStop == Enums.Sound.None ? currentMusic : soundToStop);

        // None is skipped when no music has played yet, so no "Sounds/None" load is attempted.
        if(sound != Enums.Sound.None && EnsureSoundIsLoaded(sound)) {            
            AudioSource audioSource = audioSources[sound];
            audioSource.Stop();
            currentTime = 0;
            isPlaying = false;
        }        
    }

    public void ReplayMusic()
    {
		this.PlaySound(currentMusic, true);
    }

    // Ensures that the sound has been loaded
    private bool EnsureSoundIsLoaded(Enums.Sound sound)
    {
        if (!audioSources.ContainsKey(sound))
        {
            AudioSource audioSource = Resources.Load<AudioSource>("Sounds/" + sound.ToString());

            if (audioSource)
            {
                AudioSource newAudioSource = Instantiate(audioSource) as AudioSource;

                if (newAudioSource)
                {
                    newAudioSource.name = audioSource.name;
					newAudioSource.transform.parent = transform;
                    audioSources[sound] = newAudioSource;
                    return true;
                }
            }
        }
        else
        {
            return true;
        }

        Debug.LogWarning("No sound file was found: " + sound);
        return false;
    }
}

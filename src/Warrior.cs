/*
 * Base class for warrior powers. Start adds a looping AudioSource that plays warriorsound to the
 * sponge object. Endpower stops and destroys that source before the base ending runs. Subclasses
 * must set warriorsound before calling base.Start.
 */
using UnityEngine;

public class Warrior : SpongeSpecialPowers {

    public AudioClip warriorsound;
    protected AudioSource m_audio_source;

    protected void Start() {
        m_audio_source = sponge.gameObject.AddComponent<AudioSource>();
        m_audio_source.loop = true;
        m_audio_source.clip = warriorsound;
        m_audio_source.Play();
    }

    protected override void Endpower() {
        m_audio_source.Stop();
        Destroy(m_audio_source);
        base.Endpower();
    }

    /// <summary>
    /// Ends the warrior forcefully.
    /// </summary>
    public void EndWarrior ()
    {
        Endpower();
    }

}

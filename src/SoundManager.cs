using UnityEngine;

/// <summary>
/// Scene-spanning sound player. Clips are set in the inspector and found by name (Constants' SFX_
/// names); one looped sound plays at a time.
/// </summary>
public class SoundManager : Singleton<SoundManager> {

    public AudioClip[] clips;

    private AudioSource loopSource;

    /// <summary>
    /// Plays the clip once at the target's position, at GameManager's volume.
    /// </summary>
    public void PlaySound(string soundName, GameObject target) {
        AudioSource.PlayClipAtPoint(GetClip(soundName), target.transform.position, Singleton<GameManager>.Instance.soundVolume);
    }

    /// <summary>
    /// The new loop takes the place of the one that plays.
    /// </summary>
    public void PlayLoopedSound(string soundName, float volume) {
        if (loopSource == null)
            loopSource = gameObject.AddComponent<AudioSource>();

        loopSource.clip = GetClip(soundName);
        loopSource.volume = volume;
        loopSource.loop = true;
        loopSource.Play();
    }

    public void StopLoopedSound() {
        if (loopSource != null)
            loopSource.Stop();
    }

    private AudioClip GetClip(string soundName) {
        foreach (AudioClip clip in clips) {
            if (clip.name == soundName)
                return clip;
        }
        return null;
    }
}

using UnityEngine;

/// <summary>
/// The fight club's music and hit sounds, skipped while the "Audio" preference is 0.
/// </summary>
public class SoundsManager : MonoBehaviour
{
    public enum Sounds
    {
        LC,
        PlayBG1,
        PlayBG2,
        PlayBG3,
        PlayBG4,
        PlayBG5,
        PlayBG6,
        Kick1,
        Kick2,
        Punch1,
        SpecialPunch,
        PlayerDie
    }

    public static SoundsManager myScript;
    public AudioSource BGSource, EffectSource;
    /// <summary>One clip per entry of Sounds, in its order.</summary>
    public AudioClip[] Clips;

    void Awake()
    {
        myScript = this;
    }

    public void PlaySound(Sounds _sound, bool _loop = false)
    {
        if (PlayerPrefs.GetInt("Audio") == 0)
        {
            return;
        }
        AudioSource source = _loop ? BGSource : EffectSource;
        source.clip = Clips[(int)_sound];
        source.loop = _loop;
        source.Play();
    }

    public void StopAllSounds()
    {
        BGSource.Stop();
        EffectSource.Stop();
    }
}

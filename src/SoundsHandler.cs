/*
 * Plays the archery music on BGSource and one-shot effects on EffectSource. The music follows the
 * StaticVariables music flag by muting, while effects are skipped while the sound flag is off.
 */
using UnityEngine;

/// <summary>
/// Archery music and sound effects, switched on and off by StaticVariables.iMusicStatus and
/// iSoundStatus (1 on, 0 off).
/// </summary>
public class SoundsHandler : MonoBehaviour
{
    public static SoundsHandler Instance;
    public AudioSource BGSource, EffectSource;
    public AudioClip GamePlayMusic;
    /// <summary>By eEffectSoundSource: Button, LevelComplete, LevelFail, LevelFailResume.</summary>
    public AudioClip[] EffectClips;

    void Awake()
    {
        Instance = this;
    }

    public void OnChangeBGSound(eBGSoundSource source)
    {
        BGSource.clip = GamePlayMusic;
        BGSource.loop = true;
        // The music starts even while it is off, only muted. ChangeMusicState can then unmute it
        // mid-track without restarting it.
        BGSource.mute = StaticVariables.iMusicStatus == 0;
        BGSource.Play();
    }

    public void OnPlayEffect(eEffectSoundSource source)
    {
        if (StaticVariables.iSoundStatus == 0)
        {
            return;
        }
        // The enum's integer value indexes EffectClips, so the clip order must match
        // eEffectSoundSource.
        EffectSource.clip = EffectClips[(int)source];
        EffectSource.Play();
    }

    public void ChangeSoundState()
    {
        // Any value other than 1, not only 0, becomes 1.
        StaticVariables.iSoundStatus = StaticVariables.iSoundStatus == 1 ? 0 : 1;
    }

    public void ChangeMusicState()
    {
        StaticVariables.iMusicStatus = StaticVariables.iMusicStatus == 1 ? 0 : 1;
        BGSource.mute = StaticVariables.iMusicStatus == 0;
    }
}

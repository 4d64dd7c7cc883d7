using UnityEngine;

/// <summary>
/// The superhero intro's voice lines: 0 RockMan, 1 BlueJaint, 2 SpiderLady. Skipped while the
/// "Audio" preference is 0, as Audio does.
/// </summary>
public class IntroAudio : MonoBehaviour
{
    public static IntroAudio instance;
    public AudioSource DialogueSource;
    public AudioClip[] SuperHeroClips;

    void Awake()
    {
        instance = this;
    }

    public void SuperHeroDialogue(int Num)
    {
        if (PlayerPrefs.GetInt("Audio") == 1)
        {
            DialogueSource.clip = SuperHeroClips[Num];
            DialogueSource.Play();
        }
    }
}

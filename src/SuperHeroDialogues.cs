/*
 * Shows one of three superhero lines, translated for the current language, on a dialogue strip.
 * The static instance, set in Start, lets other code call StartDialogue.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuperHeroDialogues : MonoBehaviour
{
    public GameObject DialogueStrip;
    public Text DialogueText;
    public static SuperHeroDialogues instance;
    string[] SuperHeroDiag = { "BlueGaint: I m gonna Smash everything! Hey You, Let me Free & then see my power! ", "SpiderWomen:It's just easy as weaving a web for me! Let's play with Spider Lady", "RockMan:Is it harder than me Outside? I can Rock the world with my super powers! " };
    /// <summary>
    /// StartDialogue's N indexes these three keys, so valid values are 0 to 2. Other values throw
    /// IndexOutOfRangeException.
    /// </summary>
    string[] SuperHeroDiagKeys = { "BlueGaintImgonnaSmasheverythingHeyYouLetmeFreethenseemypower", "SpiderWomenItsjusteasyasweavingawebformeLetsplaywithSpiderLady", "RockManIsitharderthanmeOutsideIcanRocktheworldwithmysuperpowers" };
    void Start()
    {
        // The instance is only assigned in Start, so calls made earlier find null or a previous
        // instance.
        instance = this;
    }
    public void StartDialogue(int N)
    {
        DialogueStrip.SetActive(true);
        DialogueText.text = LanguageHandler.GetCurrentLanguageText(SuperHeroDiagKeys[N]);
    }
    public void DisableDialogueStrip()
    {
    }
}

/*
 * Shows a shop assistant's line about a vehicle, chosen by the vehicle's name. CanTalk stops any
 * line still running and makes the text mesh visible. When the saved language index is 0, it types
 * the English line from SalesGirlTexts into a TextMesh one character at a time. For any other
 * language index, it activates a prebuilt text object instead. When typing ends, CR_Stopped
 * becomes true and the speech plane hides one second later. The link from each name to its index
 * exists only in the switch in CanTalk.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SalesPersonsTextureChange : MonoBehaviour {


    public Material Mat;
    public Texture[] Tex;
    public GameObject[] SalesGirlsTextsInAllLanguages;
    public GameObject TextObj;
    public GameObject PlaneObj;
    /// <summary>
    /// False while a line is being typed and true once its last character is shown. A line cut off
    /// by CanTalk leaves it false.
    /// </summary>
    public bool CR_Stopped;

    static Dictionary<string, int> wh;


    /// <summary>
    /// English lines for indexes 0 to 21, as passed to Speak. The escaped line breaks split a line
    /// across rows of the text mesh, and several lines end with a trailing break.
    /// </summary>
    string[] SalesGirlTexts = new string[22] {"Hey start your trip with \n a funny goofy Wheelchair.", "Awesome !! Play with a fun \n speedy Dustbin .\n",
         "Enjoy playing on a crazy \n bathtub on ramps.\n", "Cool, Get extreme furious \n on a speedy dashing car.\n", "Get excited on a Go Kart for some \n high-octane fun around the ramps."
        , "Enjoy on a noisy Luggage trolley\n to jump and drift.\n", "Drive on a huge powerful \n excavator JCB.\n", "Get fascinated with childhood \n memories on a kid kart.\n",
         " Go on a crazy window shopping \n with a shopping cart.\n", "Get wired and Travel on a High Five\n Monster Skate Board .\n",
         "Be relaxed from silly works\n on a speed office chair .", "Get on a hand trolley with\n a wheelie feel.\n", "Go nutty round and round \n on a chair on ramps.\n",
         "Get realistic experience on \n a shop trolley.\n", "Enjoy insane sky view on \n a Skate board.\n", "Go on ramps with a Luxury \n Feel on a Sofa.\n",
         "Get on a stretcher and freak \n out yourself.\n", "Go on a weird screwy experience \n on a toilet.\n", "Have a Idiotic experience \n creepy trash cart \n", "Hey You Only For Rich People.\n",
          "Hey You Only For Rich People.\n" ,"Hey You Only For Rich People." };


    void Start () {
        int RandomNumber = Random.Range(0,Tex.Length);
	}
    /// <summary>
    /// Called by name through Invoke at the end of Speak.
    /// </summary>
    public void PlaneObjOff()
    {
        PlaneObj.SetActive(false);
    }
    /// <summary>
    /// Must be started with StartCoroutine, and index must be 0 to 21 or the array lookup throws.
    /// At 0.125 s per character, a 40-character line takes 5 s to type, and the plane then stays up
    /// for one more second.
    /// </summary>
    public IEnumerator Speak(int index)
    {
        // Reset at the start, so anything reading the flag sees false while this line types.
        CR_Stopped = false;
        PlaneObj.SetActive(true);
        string tempText = SalesGirlTexts[index];
        // The loop appends, so the mesh is cleared first. Without this, the new line would be
        // added after the old one.
        TextObj.GetComponent<TextMesh>().text = "";

        // Example: for "Hi" followed by a line break, the mesh shows "H", then "Hi", then "Hi"
        // plus the break, one step every 0.125 s.
        for (int i = 0; i < tempText.Length; i++)
        {
            char letter = tempText[i];
            // The line starts from an empty mesh and is typed out letter by letter.
            TextObj.GetComponent<TextMesh>().text += letter;
            yield return new WaitForSeconds(0.125f);
        }

        CR_Stopped = true;
        // PlaneObjOff is delayed rather than called directly, so the finished line stays readable
        // for one second.
        Invoke("PlaneObjOff", 1f);
    }

    /// <summary>
    /// GotString must match a case exactly, capitals included. An unknown name only makes the text
    /// mesh visible and starts nothing. LanguageIndex is read from PlayerPrefs and is 0 when never
    /// set, which selects the typed English lines.
    /// </summary>
    public void CanTalk(string GotString)
    {
        // A line still being typed stops, so the new one does not interleave with it.
        StopAllCoroutines();
        // Enabled on every call before any case is chosen, so it turns on even for a name with no
        // case.
        TextObj.GetComponent<MeshRenderer>().enabled = true;
        switch (GotString)
        {
            case "WheelChair":

                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(0));
                }

                break;
            case "DustBin":
                
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(1));
                }
                else
                {
                    // For other languages, the object at the same index as the English line is
                    // activated instead of typing text.
                    SalesGirlsTextsInAllLanguages[1].SetActive(true);
                }

                break;
            case "BathTub":
               
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(2));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[2].SetActive(true);
                }

                break;
            case "DashingCar":
               
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(3));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[3].SetActive(true);
                }

                break;
            case "GoKarting":
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(4));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[4].SetActive(true);
                }

                break;
            case "GrillBody":

                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(5));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[5].SetActive(true);
                }

                break;
            case "JCB":

                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(6));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[6].SetActive(true);
                }

                break;
            case "KidKart":
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(7));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[7].SetActive(true);
                }

                break;
            case "MarketTrolly":
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(8));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[8].SetActive(true);
                }

                break;
            case "MonsterSkateBoard":

                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(9));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[9].SetActive(true);
                }

                break;
            case "OfficeChair":
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(10));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[10].SetActive(true);
                }

                break;
            case "RodeBody":
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(11));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[11].SetActive(true);
                }
                break;
            case "RoundChair":
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(12));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[12].SetActive(true);
                }
                break;
            case "ShopTrolly":
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(13));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[13].SetActive(true);
                }

                break;
            case "SkateBoard":
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(14));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[14].SetActive(true);
                }

                break;
            case "Sofa":
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(15));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[15].SetActive(true);
                }

                break;
            case "Stretcher":
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(16));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[16].SetActive(true);
                }

                break;
            case "Toilet":
               
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(17));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[17].SetActive(true);
                }

                break;
            case "TrashBoxLarge":

                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(18));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[18].SetActive(true);
                }
                break;
            case "TrashCart":
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    // TrashCart, WoodenBody and Train use indexes 21, 20 and 19. These entries
                    // hold the same text, so all three show the same line.
                    StartCoroutine(Speak(21));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[18].SetActive(true);
                }
                break;
            case "WoodenBody":
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(20));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[18].SetActive(true);
                }

                break;
            case "Train":
                Debug.LogError("Train");
                if (PlayerPrefs.GetInt("LanguageIndex") == 0)
                {
                    StartCoroutine(Speak(19));
                }
                else
                {
                    SalesGirlsTextsInAllLanguages[18].SetActive(true);
                }
                break;
        }

    }

}

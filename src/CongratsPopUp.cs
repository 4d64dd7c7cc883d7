/*
 * Pops the assigned UI objects in one after another and loads the vehicle-selection scene when the
 * go button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CongratsPopUp : MonoBehaviour
{
    public GameObject[] anims;

    void Start()
    {
        // Starts are 0.15 s apart.
        float Del=0f;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", .5, "delay",Del , "easeType", iTween.EaseType.easeOutBack));
            Del += .15f;
        }
    }

    public void OnLetsGoClick()
    {
        SceneManager.LoadScene("VehicleSelection");
    }
}

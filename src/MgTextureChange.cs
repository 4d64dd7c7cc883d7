/*
 * Every 2 s, after a first wait of 2 s, turns on one random slide and turns off all the others.
 * Only one slide shows at a time, and the same slide can be picked twice in a row.
 */
using UnityEngine;

public class MgTextureChange : MonoBehaviour {

    public GameObject[] AllSlides;

    private RaycastHit hit;

    void Start () {
        InvokeRepeating("TextureChange", 2, 2);
    }
	
	// Update is called once per frame
	void Update () {

    }

    public void TextureChange()
    {
        int R = Random.Range(0, AllSlides.Length);
        for (int i = 0; i < AllSlides.Length; i++)
        {
            if (i == R)
            {
                AllSlides[i].SetActive(true);
            }
            else
            {
                AllSlides[i].SetActive(false);
            }
        }

    }

}

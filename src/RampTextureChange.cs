/*
 * Picks one random texture for the ramp material at start. Tex must not be empty.
 */
using UnityEngine;

public class RampTextureChange : MonoBehaviour {
    public Material Mat;
    public Texture[] Tex;
	void Start () {
        int i = Random.Range(0,Tex.Length);
        Mat.mainTexture = Tex[i];
	}
	
}

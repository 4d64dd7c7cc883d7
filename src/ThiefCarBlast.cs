using UnityEngine;

public class ThiefCarBlast : MonoBehaviour
{
    public Material NewMaterial;
    public static int BlastCount;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision c)
    {
        if (c.gameObject.transform.root.tag == "Player")
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetComponent<MeshRenderer>().material = NewMaterial;
            // The count stops at 6, but the child effect and the new material are applied on every
            // player hit.
            if (BlastCount <= 5)
            {
                BlastCount++;
            }
        }
    }
}

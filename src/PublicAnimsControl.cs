/*
 * Fires the animator's Run trigger one second after the player has gone ragdoll.
 */
using UnityEngine;

public class PublicAnimsControl : MonoBehaviour {
    public Animator Anim;
    private void Start()
    {
    }
    private void Update()
    {
        // A new Invoke is queued on every frame while RagDollOnce stays true.
        if (PlayerMove.instance && PlayerMove.instance.RagDollOnce)
        {
            Invoke("Delay", 1.0f);
        }
    }
    public void Delay()
    {
        Anim.SetTrigger("Run");
    }
}

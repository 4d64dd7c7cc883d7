/*
 * Every method here has an empty body, so the component does nothing.
 */
using UnityEngine;

public class MenuCharaExpr : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    
	}
	
    void Update()
    {

    }

	public void UWillBePaid() {
        
	}
    
    public void Huhuhu() {
        
    }
	
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds only a static handle to the latest enabled instance.
/// </summary>
public class LifeBarBoss : MonoBehaviour
{
	public static LifeBarBoss myScript;

	void Awake ()
	{
		myScript = this;
	}

	void OnEnable ()
	{
		
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}

/*
 * Static helpers converting between digit characters and integers.
 */
using UnityEngine;

public class TypeCasting : MonoBehaviour {
	
	public static TypeCasting myScript;

	void Awake()
	{
		myScript = this;
	}
	
	public static int CharToInt(char c)
	{
		// '7' gives 7.
		return  c - '0';
	}
	
	public static char IntToChar(int _int, int _index)
	{
		string myString = _int.ToString();

		// IntToChar(305, 1) gives '0'.
		return myString[_index];
	}
}

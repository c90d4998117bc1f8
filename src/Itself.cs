/*
 * Keeps its game object alive across scene loads.
 */
using UnityEngine;

public class Itself :MonoBehaviour
{
	
	void Start()
	{
		DontDestroyOnLoad(this);
		
	}
	
	void Update()
	{
	}
}

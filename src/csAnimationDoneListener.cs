/*
 * Unity component whose Start, Update and animation-done callback all have empty bodies.
 */
using UnityEngine;

public class csAnimationDoneListener : MonoBehaviour 
{
	void Start()
	{

	}
	
	void Update() 
	{
		
	}

	public void StartAnimationDone()
	{
	}
}

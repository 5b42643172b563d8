/*
 * Fires the Animator "default" trigger at start; AnimationEventAction forwards
 * "DispatchAnimationEvent" to mNotifyObject when one is assigned.
 */
using UnityEngine;

public class csAnimationEventAction : MonoBehaviour 
{
	public csEventReceiver mNotifyObject = null;
	
	void Start() 
	{
		// Needs an Animator on the same GameObject, or the next line fails.
		Animator ani = this.gameObject.GetComponent<Animator>();
		ani.SetTrigger("default");
	}
	
	void Update() 
	{
		
	}
	
	public void AnimationEventAction()
	{
		if (mNotifyObject != null)
		{
			mNotifyObject.Listener("DispatchAnimationEvent");
		}
	}
}

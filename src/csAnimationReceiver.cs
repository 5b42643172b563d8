/*
 * Relays an animation event to the assigned listener with mTag and no info dictionary.
 */
using UnityEngine;

public class csAnimationReceiver : MonoBehaviour {
	
	public csEventReceiver mListener;
    public string mTag = string.Empty;

	void Start () {
	
	}
	

	void Update () {
	
	}
	public void AnimationEventType()
	{
		if(mListener != null)
			mListener.Listener(mTag,null);
	}
}

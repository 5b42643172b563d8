/*
 * Forwards an animation-end call to mListener, passing the stored mTag.
 */
using UnityEngine;

public class csEvent_Effect : MonoBehaviour 
{

	public csEventReceiver	mListener = null;
	public string			mTag = null;
	public void EndAnim()
	{
		mListener.Listener( mTag );
	}
}

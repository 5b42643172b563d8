/*
 * Reports "AnimationEnd" to the assigned listener, then hides its own object.
 */
using UnityEngine;

public class csEvent_5_3_SueSit : MonoBehaviour {

	public csEventReceiver mListener;

	public void EndAnim ()
	{
		mListener.Listener ("AnimationEnd");
		this.gameObject.SetActive (false);
	}
}

/*
 * Forwards a button press to an assigned event receiver as a "ButtonClickAction" event, passing
 * this item's index string under the key "INDEX".
 */
using UnityEngine;
using System.Collections.Generic;

public class csActionButtonItem : MonoBehaviour {
	public string mCurrentIndex = "0";
	public csEventReceiver	mEventReceiver;		
	public UILabel mDescLabel;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void ButtonAction()
	{
		// With no receiver assigned, the press does nothing.
		if (mEventReceiver != null)
		{
			Dictionary<string,string> _params = new Dictionary<string, string>(); 
			_params.Add("INDEX", mCurrentIndex);
			mEventReceiver.Listener("ButtonClickAction",_params);
		}
	}
}

/*
 * Turns an incoming "PASSTILE" tag into mTileMessage sent to mTileController; every other tag is
 * ignored.
 */
using UnityEngine;
using  System.Collections.Generic;

public class csEventPassTile : csEventReceiver
{
	public csEventReceiver mTileController = null;
	public string mTileMessage;
	
	void Start() 
	{
		
	}
	
	void Update() 
	{
		
	}
	
	public void StartCustomEvent()
	{
		// Neither branch does anything, so the call has no effect.
		if (mTileController != null)
		{
		}
	}
	
	public override void Listener( string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "PASSTILE")
		{
			// mTileController must be assigned by the time PASSTILE arrives.
			mTileController.Listener(mTileMessage);
		}
	}

	
}

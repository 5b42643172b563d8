/*
 * Routes purchase-screen button presses. On a button event it plays a click sound, then maps the
 * RESULT code either to an offer wall or to an in-app purchase of a fixed item type.
 */
using UnityEngine;
using System.Collections.Generic;

public class csChargeBaseController : csEventReceiver {

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "ButtonActionListener") {
			AudioController.Play("sound_0_09_ui_click");
			
			// _info must be non-null and must hold a RESULT key, or this indexer throws.
			string mIndex = _info["RESULT"];
			
			Debug.Log("csChargeBaseController Index:" + mIndex);
			
			if (mIndex == "TNK") {
				csSolrofenInAppManager.GetInstance().ShowTapJoyOperWall();
			} else if (mIndex == "POPCON") {

			} else if (mIndex == "INAPP_2000") {
				csSolrofenInAppManager.GetInstance().PurchaseItem("item_type_2000");
			} else if (mIndex == "INAPP_5000") {
				csSolrofenInAppManager.GetInstance().PurchaseItem("item_type_5000");
			}
		}
	}
}

/*
 * Runs a pick-up dialog for one fixed item. Interacting asks whether to take it. Taking it hides
 * the object, frees the tile and records a flag, so the prompt does not come back.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_2_10_Body : csEventObjectBase
{
	public GameObject mHideObj;

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			// Each popup passes a follow-up tag back to this Listener, which chains ACTION to
			// AskGet to GetItem.
			var lState = mInfoController.GetStringData("Get_item_2_10_doll_body");
			if(lState != "Y") { mPlayController.ShowMessagePopup(LO.String("text_2_10_8"), this, "AskGet"); }
		}
		else if(_tag == "AskGet")
		{
			var lMSG = new List<string>();
			lMSG.Add(LO.SysString("sys_event_item_get"));
			lMSG.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(lMSG, this, "GetItem");
		}
		else if(_tag == "GetItem")
		{
			var lResult = _info["RESULT"];
			// RESULT holds the index of the chosen entry, so "0" is the first entry, the take
			// option.
			if(lResult == "0")
			{
				gameObject.GetComponent<csTileInfo>().mHaveEvent = false;
				gameObject.GetComponent<csTileInfo>().mEnableMove = true;
				mHideObj.SetActive(false);
				mInfoController.AddItemCount("item_2_10_doll_body", "1");
				mInfoController.SetStringData("Get_item_2_10_doll_body", "Y");
			}
		}
    }
}

/*
 * A generic pick-up tile set up from the inspector. mItemKey names the item. The "Get_" + mItemKey
 * flag decides whether ACTION offers the item with mFirstMsg or only shows mSecondMsg.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_2_10_GetItem : csEventObjectBase
{
	public GameObject mHideObj;
	public string mItemKey  = string.Empty;
	public string mFirstMsg = string.Empty;
	public string mSecondMsg = string.Empty;
	public string mState = string.Empty;

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			// mState only picks the sound, and any value other than "Frame" plays the statue
			// sound.
			if(mState == "Frame") { csBGMManager.PlayEffect("sound_1_31_frame"); }
			else { csBGMManager.PlayEffect("sound_2_64_statue"); }
			
			var lState = mInfoController.GetStringData("Get_" + mItemKey);
			if(lState != "Y") { mPlayController.ShowMessagePopup(LO.String(mFirstMsg), this, "AskGet"); }
			else { mPlayController.ShowMessagePopup(LO.String(mSecondMsg), this, "Not"); }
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
			if(lResult == "0")
			{
				// mHideObj is optional here. Unlike the fixed-item tiles, this one leaves the
				// tile's move and event flags untouched.
				if(mHideObj != null) { mHideObj.SetActive(false); }
				mInfoController.AddItemCount(mItemKey, "1");
				mInfoController.SetStringData("Get_" + mItemKey, "Y");
			}
		}
    }
}

/*
 * Offers a configurable item, mItemKey, once. Inspecting shows mFirstMsg and then a get/nothing
 * choice until Get_<mItemKey> is "Y". After that, a fixed text is shown instead.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_2_8_Doll : csEventObjectBase 
{
	public string mItemKey = string.Empty;
	public string mFirstMsg = string.Empty;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			// The flag name is built from mItemKey, so an empty mItemKey checks the flag named
			// just "Get_".
			string checkKey = mInfoController.GetStringData("Get_" + mItemKey);
			
			if(checkKey != "Y")
			{
				mPlayController.ShowMessagePopup(LO.String(mFirstMsg), this, "AskGet");
			}
			else
			{
				mPlayController.ShowMessagePopup(LO.String("text_2_8_16"), this, "Not");
			}
		}
		else if(_tag == "AskGet")
		{
			List<string> butList = new List<string>();
			
			butList.Add(LO.SysString("sys_event_item_get"));
			butList.Add(LO.SysString("sys_event_nothing"));
			
			mPlayController.ShowActionPopup(butList, this, "GetItem");
		}
		else if(_tag == "GetItem")
		{
			string result = _info["RESULT"];
			
			// RESULT "0" is the first button, the get choice. Choosing nothing leaves the flag
			// unset, so the offer repeats on the next inspection.
			if(result == "0")
			{
				mInfoController.AddItemCount(mItemKey, "1");
				mInfoController.SetStringData("Get_" + mItemKey, "Y");
			}
		}
	}
}

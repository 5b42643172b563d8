/*
 * Offers the pen. Inspecting while Get_item_2_9_pen is not "Y" shows a message and then a
 * get/nothing choice. Choosing get shows mShowObj and grants the pen with its flag.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_2_9_LeftFrame : csEventObjectBase 
{
	public GameObject mShowObj;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			string getKey = mInfoController.GetStringData("Get_item_2_9_pen");

			if(getKey != "Y")
			{
				mPlayController.ShowMessagePopup(LO.String("text_2_9_1"), this, "AskGet");
			}
			else 
			{
				mPlayController.ShowMessagePopup(LO.String("text_2_9_2"), this, "Not");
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
			
			// Result "0" is the first button. Any other choice leaves the flag unset, so the offer
			// comes back on the next inspection.
			if(result == "0")
			{
				mShowObj.SetActive(true);
				
				mInfoController.AddItemCount("item_2_9_pen", "1");
				mInfoController.SetStringData("Get_item_2_9_pen", "Y");
			}
		}
	}
}

/*
 * Bed inspection depends on the character. Demian sees one of two texts keyed on
 * Map_3_3_Animation. Priscilla, until she holds item_3_2_Key_U, goes through a confirm choice, a
 * message and a get choice. Each step is a popup whose tag names the next branch of Listener.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_3_2_Bed : csEventObjectBase 
{
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			if(mCharType == "Demian")
			{
				string pyramidState = mInfoController.GetStringData("Map_3_3_Animation");
				
				if(pyramidState != "Y")
				{
					mPlayController.ShowMessagePopup(LO.String("text_3_2_12"), this, "Not");
				}
				else
				{
					mPlayController.ShowMessagePopup(LO.String("text_3_3_6"), this, "Not");
				}
			}
			else if(mCharType == "Priscilla")
			{
				string itemKey = mInfoController.GetStringData("Get_item_3_2_Key_U");
				
				if(itemKey != "Y")
				{
					mPlayController.ShowMessagePopup(LO.SysString("sys_event_what"), this, "AskCon");
				}
				else
				{
					mPlayController.ShowMessagePopup(LO.String("text_3_3_14"), this, "Not");
				}
			}
		}
		else if(_tag == "AskCon")
		{
			List<string> butList = new List<string>();
			
			butList.Add(LO.SysString("sys_event_confirmation"));
			butList.Add(LO.SysString("sys_event_nothing"));
			
			mPlayController.ShowActionPopup(butList, this, "Con");
		}
		else if(_tag == "Con")
		{
			string result = _info["RESULT"];
			
			// Only the first button, confirmation, continues. Choosing nothing ends the chain
			// without changes.
			if(result == "0")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_3_19"), this, "AskGet");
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
			
			// Declining here leaves the key flag unset, so Priscilla's next inspection starts the
			// chain again.
			if(result == "0")
			{
				mInfoController.AddItemCount("item_3_2_Key_U", "1");
				// Setting this flag switches later Priscilla inspections to text_3_3_14.
				mInfoController.SetStringData("Get_item_3_2_Key_U", "Y");
			}
		}
	}
}

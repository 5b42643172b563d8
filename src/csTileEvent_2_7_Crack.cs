/*
 * Guards an item behind a crack. Using item_3_7_sledgehammer before the item is obtained plays
 * breaking glass and leads to a get/nothing choice. Taking the item shows mShowObj, grants mIteKey
 * with its Get_ flag and, if mListener is set, sends it the Whisper tag.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_2_7_Crack : csEventObjectBase
{
	public GameObject mShowObj;

	public string mIteKey = string.Empty;

	public csEventReceiver mListener;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			// The same Get_<mIteKey> flag selects the ACTION text and gates the sledgehammer
			// branch.
			string getKey = mInfoController.GetStringData("Get_" + mIteKey);

			if(getKey != "Y")
			{
				mPlayController.ShowMessagePopup(LO.String("text_2_8_13"), this, "Not");
			}
			else
			{
				mPlayController.ShowMessagePopup(LO.String("text_1_8_7"), this, "Not");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			string itemKey = _info["ITEM"];

			if(itemKey == "item_3_7_sledgehammer")
			{
				// Checked again here, so the sledgehammer does nothing once the item has been
				// taken.
				string getKey = mInfoController.GetStringData("Get_" + mIteKey);

				if(getKey != "Y")
				{
					csBGMManager.PlayEffect("sound_1_56_breaking_glass_2");

					mPlayController.ShowMessagePopup(LO.String("text_1_8_6"), this, "AskGet");
				}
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
			
			if(result == "0")
			{
				mShowObj.SetActive(true);
				
				mInfoController.AddItemCount(mIteKey, "1");
				mInfoController.SetStringData("Get_" + mIteKey, "Y");

				// mListener is optional; without it the pickup still completes.
				if(mListener != null)
				{
					mListener.Listener("Whisper");
				}
			}
		}
	}
}

/*
 * A mirror tile that gives its item only when the sledgehammer is used on it. Plain interaction
 * shows text that depends on whether the mirror item is already held. Using the hammer before that
 * leads to a take prompt, and its first option reveals mShowObj and grants the item.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_2_10_Msg : csEventObjectBase
{
	public GameObject mShowObj;

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			// The same Get flag controls both the two-message text and the hammer branch, so once
			// the item is picked up the hammer does nothing here.
			var lState = mInfoController.GetStringData("Get_item_2_10_mirror_Y");
			if(lState != "Y")
			{
				var lMSG = new List<string>();
				lMSG.Add(LO.String("text_2_10_2"));
				lMSG.Add(LO.String("text_2_8_13"));
				mPlayController.ShowUserMessagePopup(lMSG, this, "Not");
			}
			else
				mPlayController.ShowMessagePopup(LO.String("text_1_8_7"), this, "Not");
		}
		else if(_tag == "ITEMUSE")
		{
			var lItem = _info["ITEM"];
			if(lItem == "item_3_7_sledgehammer")
			{
				var lState = mInfoController.GetStringData("Get_item_2_10_mirror_Y");
				if(lState != "Y")
				{
					csBGMManager.PlayEffect("sound_1_56_breaking_glass_2");
					mPlayController.ShowMessagePopup(LO.String("text_1_8_6"), this, "AskGet");
				}
			}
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
			// The hammer count is left as it is; only the mirror item is added.
			if(lResult == "0")
			{
				csBGMManager.PlayEffect("sound_2_34_crash");
				mShowObj.SetActive(true);
				mInfoController.AddItemCount("item_2_10_mirror_Y", "1");
				mInfoController.SetStringData("Get_item_2_10_mirror_Y", "Y");
				
				csBGMManager.PlayEffect("sound_0_100_whisper");
			}
		}
    }
}

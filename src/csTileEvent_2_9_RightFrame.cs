/*
 * Handles the right frame. Using the blood bucket plays the unlock sound, shows mShowObj, consumes
 * the bucket, sets Use_item_2_4_blood_bucket and unlocks the tile event in mTile_10_14_Event.
 * Inspecting shows one of two texts keyed on that Use_ flag.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_2_9_RightFrame : csEventObjectBase 
{
	public GameObject mShowObj;

	public csItemHaveEvent mTile_10_14_Event;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			string useKey = mInfoController.GetStringData("Use_item_2_4_blood_bucket");
			
			if(useKey != "Y")
			{
				mPlayController.ShowMessagePopup(LO.String("text_2_9_3"), this, "Not");
			}
			else
			{
				mPlayController.ShowMessagePopup(LO.String("text_2_9_4"), this, "Not");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			string itemKey = _info["ITEM"];
			
			if(itemKey == "item_2_4_blood_bucket")
			{
				csBGMManager.PlayEffect("sound_0_17_door_lock_open");
				
				mShowObj.SetActive(true);
				
				mInfoController.SubItemCount("item_2_4_blood_bucket", "1");
				mInfoController.SetStringData("Use_item_2_4_blood_bucket", "Y");
				
				mPlayController.ShowMessagePopup(LO.SysString("sys_event_open2"), this, "Not");
				
				// Writes the state directly on the linked component, which is dereferenced without
				// a check and must be assigned.
				mTile_10_14_Event.mEventState = "UNLOCK";
			}
		}
	}
}

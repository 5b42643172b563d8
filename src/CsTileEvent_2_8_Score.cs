/*
 * Turns the pen into the score. Using item_2_9_pen here swaps mHideObj for mShowObj, consumes the
 * pen and grants item_2_8_score with its Get_ flag. The DoorOpen step that follows plays the
 * unlock sound and sets the linked tile event to UNLOCK.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_2_8_Score : csEventObjectBase 
{
	public csItemHaveEvent mTile_8_11_Event;
	
	public GameObject mShowObj;
	public GameObject mHideObj;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_1_77_book4");
			
			string itemKey = mInfoController.GetStringData("Get_item_2_8_score");
			
			if(itemKey != "Y")
			{
				mPlayController.ShowMessagePopup(LO.String("text_2_8_11"), this, "Not");
			}
			else
			{
				mPlayController.ShowMessagePopup(LO.String("text_2_8_17"), this, "Not");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			string itemKey = _info["ITEM"]; 
			
			// No Get_ flag is checked before the pen is used, so the outcome depends only on the
			// pen being used here.
			if(itemKey == "item_2_9_pen")
			{
				csBGMManager.PlayEffect("sound_2_57_Pen_Writing");
				
				mHideObj.SetActive(false);
				
				mShowObj.SetActive(true);
				
				mInfoController.SubItemCount("item_2_9_pen", "1");
				
				mPlayController.ShowMessagePopup(LO.String("text_2_8_12"), this, "DoorOpen");
				
				// The score and its flag are written in the same handler as the popup call, not in
				// the DoorOpen step.
				mInfoController.AddItemCount("item_2_8_score", "1");
				mInfoController.SetStringData("Get_item_2_8_score", "Y");
			}
		}
		else if(_tag == "DoorOpen")
		{
			csBGMManager.PlayEffect("sound_0_17_door_lock_open");
			
			mPlayController.ShowMessagePopup(LO.SysString("sys_event_open2"), this, "Not");
			
			// mTile_8_11_Event is dereferenced without a null check, so it must be assigned in the
			// scene.
			mTile_8_11_Event.mEventState = "UNLOCK";
		}
	}
}

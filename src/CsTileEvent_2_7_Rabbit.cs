/*
 * Builds a rabbit doll from three parts. Each ITEMUSE of the arm, leg or body consumes that part
 * and sets its Use_ flag, and then UseItemCheck tests whether all three flags are set. When they
 * are, and the doll has not yet been granted, it shows mEmptyRabbit, grants item_2_7_rabbit_doll
 * and starts the Msg_1 then Msg popup chain. ACTION picks its sound and message from whether the
 * body and the doll have been obtained.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_2_7_Rabbit : csEventObjectBase 
{
	public GameObject mEmptyRabbit;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			// The body's Get_ flag, not its Use_ flag, picks the first message, so holding the
			// body is enough to move on to text_2_7_18.
			string itemKey_4 = mInfoController.GetStringData("Get_item_2_10_doll_body");

			if(itemKey_4 != "Y")
			{
				csBGMManager.PlayEffect("sound_4_93_glass_tube");
				
				mPlayController.ShowMessagePopup(LO.String("text_2_7_12"), this, "Not");
			}
			else if(itemKey_4 == "Y")
			{
				string itemKey = mInfoController.GetStringData("Get_item_2_7_rabbit_doll");
				
				if(itemKey != "Y")
				{
					csBGMManager.PlayEffect("sound_4_93_glass_tube");

					mPlayController.ShowMessagePopup(LO.String("text_2_7_18"), this, "Not");
				}
				else
				{
					csBGMManager.PlayEffect("sound_2_31_glass_step");

					mPlayController.ShowMessagePopup(LO.String("text_2_7_15"), this, "Not");
				}
			}
		}
		else if(_tag == "ITEMUSE")
		{
			string itemKey = _info["ITEM"];
			
			if(itemKey == "item_2_8_doll_arm")
			{
				mInfoController.SubItemCount("item_2_8_doll_arm", "1");
				mInfoController.SetStringData("Use_item_2_8_doll_arm", "Y");
			}
			else if(itemKey == "item_2_8_doll_leg")
			{
				mInfoController.SubItemCount("item_2_8_doll_leg", "1");
				mInfoController.SetStringData("Use_item_2_8_doll_leg", "Y");
			}
			else if(itemKey == "item_2_10_doll_body")
			{
				mInfoController.SubItemCount("item_2_10_doll_body", "1");
				mInfoController.SetStringData("Use_item_2_10_doll_body", "Y");
			}
			
			// Runs after any used item, including one that matched no branch. It changes nothing
			// unless all three parts have been used.
			UseItemCheck();
		}
		else if(_tag == "Msg")
		{
			csBGMManager.PlayEffect("sound_0_17_door_lock_open");
			
			mPlayController.ShowMessagePopup(LO.SysString("sys_event_open2"), this, "Not");
		}
		else if(_tag == "Msg_1")
		{
			csBGMManager.PlayEffect("sound_2_09_door_kung"); 
			
			mPlayController.ShowCharacterMessagePopup(LO.String("text_2_7_16"), "ui_gameplay_priscilla2_smile", this, "Msg");
		}
	}
	
	private void UseItemCheck()
	{
		// Guards against granting the doll twice. Example: arm and leg were used earlier and the
		// body is used now, so all three flags are "Y" and the doll is added once; the Get_ flag
		// set here stops every later call at this check.
		string key = mInfoController.GetStringData("Get_item_2_7_rabbit_doll");
		
		if(key != "Y")
		{
			string itemKey_1 = mInfoController.GetStringData("Use_item_2_8_doll_arm");
			string itemKey_2 = mInfoController.GetStringData("Use_item_2_8_doll_leg");
			string itemKey_3 = mInfoController.GetStringData("Use_item_2_10_doll_body");
			
			if(itemKey_1 == "Y" && itemKey_2 == "Y" && itemKey_3 == "Y")
			{
				mEmptyRabbit.SetActive(true);
				
				mInfoController.AddItemCount("item_2_7_rabbit_doll", "1");
				mInfoController.SetStringData("Get_item_2_7_rabbit_doll", "Y");
				
				// The Msg_1 tag plays a door sound and a Priscilla line, whose own tag leads to
				// Msg with the door-open sound and message.
				mPlayController.ShowMessagePopup(LO.String("text_2_7_14"), this, "Msg_1");
			}
		}
	}
}

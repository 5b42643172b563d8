/*
 * A dial puzzle that guards a dagger. Once the magic marble is placed, each interaction offers
 * right, left or reset, and the right and left turn counts must reach exactly three and four to
 * unlock it. After the dagger is taken and Map_2_2_Donw_Doll_Anim_2 is set, interacting gives the
 * marble back and restores the default look.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_2_1_Recode : csEventObjectBase
{
	public GameObject mDefaultObj;
	public GameObject mUseItemObj;
	
	/// <summary>
	/// The turn counters live only on this component and are not saved. They carry over between
	/// interactions until the reset option clears them.
	/// </summary>
	private int mRight;
	private int mLeft;

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			if(mCharType == "Demian")
			{
				var lState = mInfoController.GetStringData("Get_item_2_1_dagger");
				if(lState != "Y")
				{
					csBGMManager.PlayEffect("sound_2_02_stone_on_stone");
					var lState2 = mInfoController.GetStringData("Use_item_2_1_magic_marble");
					// If the marble is already placed, the code skips straight to the turn prompt.
					if(lState2 != "Y")
						mPlayController.ShowMessagePopup(LO.String("text_2_1_5"), this, "Not");
					else if(lState2 == "Y")
						Listener("AskRecodeRotation");
				}
				else
				{
					var lMapState = mInfoController.GetStringData("Map_2_2_Donw_Doll_Anim_2");
					if(lMapState == "Y")
					{
						var lGetItem = mInfoController.GetStringData("Get_item_2_1_magic_marble");
						if(lGetItem != "Y")
						{
							csBGMManager.PlayEffect("sound_2_42_pick_up_set_down");
							mDefaultObj.SetActive(true); mUseItemObj.SetActive(false);
							mPlayController.ShowMessagePopup(LO.String("text_2_1_11"), this, "Not");
							mInfoController.AddItemCount("item_2_1_magic_marble", "1");
							mInfoController.SetStringData("Get_item_2_1_magic_marble", "Y");
						}
					}
				}
			}
			else if(mCharType == "Priscilla")
			{
				csBGMManager.PlayEffect("sound_2_02_stone_on_stone");
				mPlayController.ShowMessagePopup(LO.String("text_2_1_14"), this, "Not");
			}
			
		}
		else if(_tag == "ITEMUSE")
		{
			var lItem = _info["ITEM"];
			if(lItem == "item_2_1_magic_marble")
			{
				// Placing is allowed only while the marble has never been taken back, so once
				// ACTION returns it, it cannot be placed here again.
				var lState = mInfoController.GetStringData("Get_item_2_1_magic_marble");
				if(lState != "Y")
				{
					csBGMManager.PlayEffect("sound_2_42_pick_up_set_down");
					mDefaultObj.SetActive(false); mUseItemObj.SetActive(true);
					mInfoController.SubItemCount("item_2_1_magic_marble", "1");
					mInfoController.SetStringData("Use_item_2_1_magic_marble", "Y");
					// This is a direct call with no info dictionary, which works because the
					// AskRecodeRotation branch never reads _info. It also runs base.Listener
					// again.
					Listener("AskRecodeRotation");	
				}
			}	
		}
		else if(_tag == "AskRecodeRotation")
		{
			var lMSG = new List<string>();
			lMSG.Add(LO.SysString("sys_event_right"));
			lMSG.Add(LO.SysString("sys_event_left"));
			lMSG.Add(LO.SysString("sys_event_place"));
			mPlayController.ShowActionPopup(lMSG, this, "RecodeRotation");
		}
		else if(_tag == "RecodeRotation")
		{
			csBGMManager.PlayEffect("sound_2_07_handle");
			var lResult = _info["RESULT"];
			// Only the totals count, not the order: right, left four times, right, right gives 3
			// and 4 and opens. Overshooting, such as a fourth right turn, can be undone only by
			// option "2", which zeroes both counts.
			if(lResult == "0") { mRight++; }
			else if(lResult == "1") { mLeft++; }
			else if(lResult == "2") { mRight = 0; mLeft = 0; }
			
			// This is checked after every press, so the unlock popup appears only on the press
			// that lands exactly on 3 and 4. The counters are not cleared afterwards.
			if(mRight == 3 && mLeft == 4)
			{
				csBGMManager.PlayEffect("sound_0_17_door_lock_open");
				var lMSG = new List<string>();
				lMSG.Add(LO.SysString("sys_event_open1"));
				lMSG.Add(LO.String("text_2_1_10"));
				mPlayController.ShowUserMessagePopup(lMSG, this, "GetItem");
			}
		}
		else if(_tag == "GetItem")
		{
			// GetItem does not read RESULT; it runs when the user message popup hands back its
			// tag.
			mInfoController.AddItemCount("item_2_1_dagger", "1");
			mInfoController.SetStringData("Get_item_2_1_dagger", "Y");
		}
    }
}

/*
 * Gives Demian the scale room key after the joker is used here. Using item_3_5_joker consumes it
 * and shows a centered message; the Broken step then swaps mShowObj and mHideObj and asks for
 * confirmation. Confirming shows text_3_2_6 and grants the key. Priscilla always gets text_3_2_4.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_3_2_Card : csEventObjectBase 
{
	public GameObject mShowObj;
	public GameObject mHideObj;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_6_28_card");


			if(mCharType == "Demian")
			{
				// The joker's Use_ flag, set in ITEMUSE, decides whether Demian gets the plain
				// text or the key steps.
				string isJoker = mInfoController.GetStringData("Use_item_3_5_joker");

				if(isJoker != "Y")
				{
					mPlayController.ShowMessagePopup(LO.String("text_3_2_3"), this, "Not");
				}
				else
				{
					string itemKey = mInfoController.GetStringData("Get_item_3_2_scale_room_key");
						
					if(itemKey != "Y")
					{
						// If the confirmation was declined earlier, this reopens the same
						// confirmation until the key flag is set.
						mPlayController.ShowMessagePopup(LO.String("text_3_2_5"), this, "AskCon");
					}
					else
					{
						mPlayController.ShowMessagePopup(LO.String("text_3_2_4"), this, "Not");
					}
				}
			}
			else if(mCharType == "Priscilla")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_2_4"), this, "Not");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			// Unlike ACTION, item use is not limited to one character.
			string itemKey = _info["ITEM"];

			if(itemKey == "item_3_5_joker")
			{
				mInfoController.SubItemCount("item_3_5_joker", "1");
				mInfoController.SetStringData("Use_item_3_5_joker", "Y");

				mPlayController.ShowCenterMessageSingle(LO.String("text_3_2_2"), this, "Broken", string.Empty);
			}
		}
		else if(_tag == "Broken")
		{
			csBGMManager.PlayEffect("sound_1_35_wood_toy_ca_2");

			mShowObj.SetActive(true);
			mHideObj.SetActive(false);
			
			mPlayController.ShowMessagePopup(LO.String("text_3_2_5"), this, "AskCon");
		}
		else if(_tag == "AskCon")
		{
			List<string> butList = new List<string>();
			
			butList.Add(LO.SysString("sys_event_confirmation"));
			butList.Add(LO.SysString("sys_event_nothing"));
			
			mPlayController.ShowActionPopup(butList, this, "ConItem");
		}
		else if(_tag == "ConItem")
		{
			string result = _info["RESULT"];
			
			// Result "0" is the confirmation button. The key is granted in the same step as its
			// message.
			if(result == "0")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_2_6"), this, "Not");

				mInfoController.AddItemCount("item_3_2_scale_room_key", "1");
				mInfoController.SetStringData("Get_item_3_2_scale_room_key", "Y");
			}
		}
	}
}

/*
 * Each instance accepts one piece, mItemKey. Using it shows mShowObj, consumes the piece and sets
 * Use_<mItemKey>. After every item use, CheckItemKey tests the Use_ flags of the king, queen and
 * jack pieces; when all three are set, it plays the unlock sound and message once, guarded by
 * PyramidMsgState. Demian's inspection text depends on Map_3_3_Animation and on whether this
 * instance's piece was placed.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_3_2_Pyramid : csEventObjectBase 
{
	public GameObject mShowObj;
	
	public string mMsg = string.Empty;
	public string mItemKey = string.Empty;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_3_04_magic4");

			if(mCharType == "Demian")
			{
				string pyramidState = mInfoController.GetStringData("Map_3_3_Animation");
				
				if(pyramidState != "Y")
				{
					mPlayController.ShowMessagePopup(LO.String("text_3_2_7"), this, "Not");
				}
				else
				{
					string checkKey = mInfoController.GetStringData("Use_" + mItemKey);
					
					if(checkKey != "Y")
					{
						mPlayController.ShowMessagePopup(LO.String(mMsg), this, "Not");
					}
					else
					{
						mPlayController.ShowMessagePopup(LO.String("text_3_2_14"), this, "Not");
					}
				}
			}
			else if(mCharType == "Priscilla")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_2_14"), this, "Not");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			string itemKey = _info["ITEM"];

			if(itemKey == mItemKey)
			{
				csBGMManager.PlayEffect("sound_3_03_magic3");

				mShowObj.SetActive(true);

				mInfoController.SubItemCount(mItemKey, "1");
				mInfoController.SetStringData("Use_" + mItemKey, "Y");
			}

			// Runs even when the used item did not match, so a wrong item still triggers the
			// check.
			CheckItemKey();
		}
	}

	private void CheckItemKey()
	{
		// Example: king and queen were placed earlier and the jack is placed now. All three flags
		// are "Y", so the message shows, and PyramidMsgState then blocks it on every later use.
		string msgKey = mInfoController.GetStringData("PyramidMsgState");
		
		if(msgKey != "Y")
		{
			string itemKey_1 = mInfoController.GetStringData("Use_item_3_5_king_piece");
			string itemKey_2 = mInfoController.GetStringData("Use_item_3_6_queen_piece");
			string itemKey_3 = mInfoController.GetStringData("Use_item_3_1_jack_piece");
			
			if(itemKey_1 == "Y" && itemKey_2 == "Y" && itemKey_3 == "Y")
			{
				csBGMManager.PlayEffect("sound_0_17_door_lock_open");
				
				mPlayController.ShowMessagePopup(LO.SysString("sys_event_open2"), this, "Not");
				
				mInfoController.SetStringData("PyramidMsgState", "Y");
			}
		}
	}
}

/*
 * Runs a piano event as a chain of popups. Each popup is given this object and a tag, and Listener
 * handles that tag as the next step. Using the score starts the piano music, consumes the score,
 * and then runs CharMsg, CharMsg_1, FadeIn and Msg. The last step sets Map_2_7_Piano_Aim, so later
 * inspections show the second text.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_2_7_Piano : csEventObjectBase 
{
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_2_61_piano");
			
			// Any value other than "Y", including empty, counts as not yet solved.
			string confirm =  mInfoController.GetStringData("Map_2_7_Piano_Aim");
			
			if(confirm != "Y")
			{
				mPlayController.ShowMessagePopup(LO.String("text_2_7_13"), this, "Not");
			}
			else if(confirm == "Y")
			{
				mPlayController.ShowMessagePopup(LO.String("text_2_7_17"), this, "Not");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			string itemKey = _info["ITEM"];
			
			if(itemKey == "item_2_8_score")
			{
				csBGMManager.PlayBGM("BGM_Mozart_Piano_sonata_No7_inC_K309");
				
				mInfoController.SubItemCount("item_2_8_score", "1");
				mInfoController.SetStringData("Use_item_2_8_score", "Y");

				mPlayController.ShowCharacterMessagePopup(LO.SysString("sys_event_gotit2"), "ui_gameplay_priscilla2_spooky", this, "CharMsg");
			}
		}
		else if(_tag == "CharMsg")
		{
			mPlayController.EnableBlackCoverUnderUI(this, "Not");
			mPlayController.ShowImage("Atlas_UI_Image_3", "ui_play_im10", this, "CharMsg_1");

			// Unlocks album image 12 through the player store rather than through mInfoController.
			csPlayerSecure.GetInstance().SetString("Album_Image_12", "Y");
		}
		else if(_tag == "CharMsg_1")
		{
			mPlayController.ShowCharacterMessagePopup(LO.SysString("sys_event_c2"), "ui_gameplay_priscilla2_basic", this, "FadeIn");
		}
		else if(_tag == "FadeIn")
		{
			mPlayController.DisableBlackCoverUnderUI(this, "Msg");
		}
		else if(_tag == "Msg")
		{
			mPlayController.ShowMessagePopup(LO.SysString("sys_event_open2"), this, "Not");
			
			// Set only in the last step of the chain. Until then, ACTION still shows the unsolved
			// text_2_7_13.
			mInfoController.SetStringData("Map_2_7_Piano_Aim", "Y");
		}
	}
}

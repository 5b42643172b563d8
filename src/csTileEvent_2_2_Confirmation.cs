/*
 * An inspect-only tile with two variants chosen by mState. "Flower" plays a wither sound and shows
 * centred text, and any other value plays a metal sound and shows an atlas image. Demian must
 * confirm through a two-option popup first, Priscilla gets text directly, and other character
 * types hear only the sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_2_2_Confirmation : csEventObjectBase
{
	public string mState = string.Empty;
	
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			if(mState == "Flower") { csBGMManager.PlayEffect("sound_3_43_flower_wither"); }
			else if(mState != "Flower") { csBGMManager.PlayEffect("sound_2_13_metal_handling_bars"); }
			
			if(mCharType == "Demian") 
				mPlayController.ShowMessagePopup(LO.SysString("sys_event_what"), this, "AskCon");	
			else if(mCharType == "Priscilla")
			{
				// Priscilla skips the confirm popup, and her text is picked by the same mState
				// split.
				if(mState == "Flower")
					mPlayController.ShowMessagePopup(LO.String("text_1_4_1"), this, "Not");
				else
					mPlayController.ShowMessagePopup(LO.String("text_2_2_36"), this, "Not");
				
			}
		}
		else if(_tag == "AskCon")
		{
			var lMSG = new List<string>();
			lMSG.Add(LO.SysString("sys_event_confirmation"));
			lMSG.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(lMSG, this, "ShowImage");
		}
		else if(_tag == "ShowImage")
		{
			var lResult = _info["RESULT"];
			// Only the first option, confirm, shows anything.
			if(lResult == "0") 
			{
				if(mState == "Flower")
				{ mPlayController.ShowCenterMessageSingle(LO.String("text_2_2_3"), this, "Not", "1"); }
				else if(mState != "Flower")
				{ mPlayController.ShowImage("Atlas_UI_Image_4", "ui_play_im1", null); }
			}
		}
    }
}

/*
 * A painting tile whose reaction depends on the active character and on the art knife. Demian can
 * choose to read it, while Priscilla gets fixed text. Cutting it with the knife reveals
 * mShowPictureObj and consumes the knife. After one message it grants an item and starts an
 * ending-controller animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_2_1_Picture : csEventObjectBase
{
	public GameObject mShowPictureObj;
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_1_31_frame");
			// A character type other than these two gets only the sound.
			if(mCharType == "Demian") { mPlayController.ShowMessagePopup(LO.String("text_2_1_6"), this, "AskRead"); }
			else if(mCharType == "Priscilla") { mPlayController.ShowMessagePopup(LO.String("text_2_1_13"), this, "Not"); }
		}
		else if(_tag == "AskRead")
		{
			var lMSG = new List<string>();
			lMSG.Add(LO.SysString("sys_event_read"));
			lMSG.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(lMSG, this, "Read");
		}
		else if(_tag == "Read")
		{
			var lResult = _info["RESULT"];
			// Only the first option, read, shows the centred text.
			if(lResult == "0") { mPlayController.ShowCenterMessageSingle(LO.String("text_2_1_7"), this, "Not"); }
		}
		else if(_tag == "ITEMUSE")
		{
			var lItem = _info["ITEM"];
			if(lItem == "item_2_4_art_knife")
			{
				csBGMManager.PlayEffect("sound_2_06_art_cut");
				mShowPictureObj.SetActive(true);

				mInfoController.SubItemCount("item_2_4_art_knife", "1");
				mInfoController.SetStringData("Use_item_2_4_art_knife", "Y");
				
				// The white king item is granted in Animation_Go, which runs only after this
				// message popup hands back that tag.
				mPlayController.ShowMessagePopup(LO.String("text_2_1_9"), this, "Animation_Go");
			}	
		}
		else if(_tag == "Animation_Go")
		{
			mInfoController.AddItemCount("item_2_1_white_king", "1");
			mInfoController.SetStringData("Get_item_2_1_white_king", "Y");
			
			mPlayController.mEndingController.Listener("ANIMATION_1");
		}	
    }
}

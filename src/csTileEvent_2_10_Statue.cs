/*
 * A statue tile cleared with the small hammer. Plain interaction only plays a sound and some text.
 * Using the hammer consumes one, records its use, hides mHideObj and makes the tile walkable with
 * no event.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_2_10_Statue : csEventObjectBase
{
	public GameObject mHideObj;

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_2_64_statue");
			mPlayController.ShowMessagePopup(LO.String("text_2_10_3"), this, "Not");
		}
		else if(_tag == "ITEMUSE")
		{
			var lItem = _info["ITEM"];
			// Any other item falls through with no response.
			if(lItem == "item_2_9_small_hammer")
			{
				csBGMManager.PlayEffect("sound_2_34_crash");	
				mInfoController.SubItemCount("item_2_9_small_hammer", "1");
				mInfoController.SetStringData("Use_item_2_9_small_hammer", "Y");
				
				mPlayController.ShowCenterMessageSingle(LO.String("text_2_6_15"), this, "Not");
				mHideObj.SetActive(false);
				
				gameObject.GetComponent<csTileInfo>().mHaveEvent = false;
				gameObject.GetComponent<csTileInfo>().mEnableMove = true;
			}
		}
    }
}

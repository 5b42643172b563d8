/*
 * Trades the bat eye for the small hammer. Using item_2_6_bat_eye shows mShowObj, consumes the
 * eye, grants item_2_9_small_hammer and sets its Get_ flag. Inspecting shows one of two texts
 * keyed on that flag.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_2_9_CenterFrame : csEventObjectBase 
{
	public GameObject mShowObj;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			string getKey = mInfoController.GetStringData("Get_item_2_9_small_hammer");
			
			if(getKey != "Y")
			{
				mPlayController.ShowMessagePopup(LO.String("text_2_9_5"), this, "Not");
			}
			else
			{
				mPlayController.ShowMessagePopup(LO.String("text_2_9_7"), this, "Not");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			string itemKey = _info["ITEM"];
			
			if(itemKey == "item_2_6_bat_eye")
			{
				csBGMManager.PlayEffect("sound_1_53_box_open2");
				
				mShowObj.SetActive(true);
				
				// Unlike most item uses in this code, no Use_ flag is recorded for the eye.
				mInfoController.SubItemCount("item_2_6_bat_eye", "1");
				
				mInfoController.AddItemCount("item_2_9_small_hammer", "1");
				mInfoController.SetStringData("Get_item_2_9_small_hammer", "Y");
				
				mPlayController.ShowMessagePopup(LO.String("text_2_9_6"), this, "Not");
			}
		}
	}
}

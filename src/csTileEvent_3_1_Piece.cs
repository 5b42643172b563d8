/*
 * Lets the jack piece be picked up. After the get choice it hides mHideObj, grants
 * item_3_1_jack_piece with its Get_ flag and rewrites this tile's csTileInfo flags.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_3_1_Piece : csEventObjectBase 
{
	public GameObject mHideObj;
	
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			// No Get_ flag is checked, so every inspection before the tile flags change repeats
			// the offer.
			mPlayController.ShowMessagePopup(LO.String("text_3_1_7"), this, "AskGet");
		}
		else if(_tag == "AskGet")
		{
			List<string> butList = new List<string>();
			
			butList.Add(LO.SysString("sys_event_item_get"));
			butList.Add(LO.SysString("sys_event_nothing"));
			
			mPlayController.ShowActionPopup(butList, this, "GetItem");
		}
		else if(_tag == "GetItem")
		{
			string result = _info["RESULT"];
			
			if(result == "0")
			{
				mHideObj.SetActive(false);	
				
				mInfoController.AddItemCount("item_3_1_jack_piece", "1");
				mInfoController.SetStringData("Get_item_3_1_jack_piece", "Y");
				
				// Marks the tile as passable and clears mHaveEvent. A csTileInfo component must be
				// on the same object.
				gameObject.GetComponent<csTileInfo>().mEnableMove = true;
				gameObject.GetComponent<csTileInfo>().mHaveEvent = false;
			}
		}
	}
}

/*
 * Runs the tutorial box. Using the box key opens it, and the follow-up messages hide the guide
 * arrow and hand over the exit key. Each popup is given this object and a tag, and the Listener
 * branch for that tag carries the sequence on.
 */
using System.Collections.Generic;
using UnityEngine;

public class csTileEvent_0_0_Box : csEventObjectBase
{
	public GameObject mOpenObj;
	public GameObject mArrowObj;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			mPlayController.ShowMessagePopup(LO.String("text_2_6_13"), this, "Not");
		}
		else if(_tag == "ITEMUSE")
		{
			// ITEMUSE needs _info with an ITEM entry. The Dictionary indexer throws on null info
			// or a missing key.
			string itemKey = _info["ITEM"];
			if(itemKey == "item_0_0_tutorial_box_key")
			{
				mInfoController.SubItemCount("item_0_0_tutorial_box_key", "1");
				mPlayController.ShowMessagePopup(LO.String("text_0_0_12"), this, "Tu_5");
				mOpenObj.SetActive(true);
			}
		}
		else if(_tag == "Tu_5")
		{
			mArrowObj.SetActive(false);
			mInfoController.AddItemCount("item_0_0_tutorial_exit_key", "1");
			mInfoController.SetStringData("Get_item_0_0_tutorial_exit_key", "Y");
			List<string> messageKeyList = new List<string>();
			messageKeyList.Add(LO.String("text_0_0_6"));
			messageKeyList.Add(LO.String("text_0_0_7"));
			messageKeyList.Add(LO.String("text_0_0_8"));
			messageKeyList.Add(LO.String("text_0_0_9"));
			mPlayController.ShowUserMessagePopup(messageKeyList, this, "Tu_7");
		}
		else if(_tag == "Tu_6")
		{
			string result = _info["RESULT"];
			if(result == "0")
			{
			}
		}
		else if(_tag == "Tu_7")
		{
		}
	}
}

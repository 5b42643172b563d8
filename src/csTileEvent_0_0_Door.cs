/*
 * Runs the tutorial exit door. Using the exit key pays 5 of the CURRENT_PLAYER_ZEM item, marks the
 * tutorial passed and starts the PROLOGUE_DEMIAN ending.
 */
using System.Collections.Generic;
using UnityEngine;

public class csTileEvent_0_0_Door : csEventObjectBase
{
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			// The Use_ flag written in the ITEMUSE branch silences this closed-door message once
			// the key has been used.
			string item1_result = mInfoController.GetStringData("Use_item_0_0_tutorial_exit_key");
			if(item1_result != "Y")
			{
				mPlayController.ShowMessagePopup(LO.SysString("sys_event_close1"), this, "Not");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			string itemKey = _info["ITEM"];
			if(itemKey == "item_0_0_tutorial_exit_key")
			{
				csCashItemInfoManager.GetInstance().AddItemCount("CURRENT_PLAYER_ZEM", "5");
				csPlayerSecure.GetInstance().SetString("TutorialSuccess", "Y");
				mInfoController.SubItemCount("item_0_0_tutorial_exit_key", "1");
				mInfoController.SetStringData("Use_item_0_0_tutorial_exit_key", "Y");
				mPlayController.mEndingController.Listener("PROLOGUE_DEMIAN");
			}
		}
	}
}

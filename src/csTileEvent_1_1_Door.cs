/*
 * Door tile: on ACTION, a missing key flag plays the locked sound and shows a popup whose
 * "CharMSG" callback re-enters Listener to show a line chosen by mCharType.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_1_1_Door : csEventObjectBase
{
	public override void Listener( string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		if (_tag == "ACTION")
		{
			string keyUsed = mInfoController.GetStringData("Use_item_5_2_B1_key");
			// Only exactly "Y" counts as used; null, empty or anything else takes the locked path.
			if (keyUsed != "Y")
			{
				csBGMManager.PlayEffect("sound_0_19_door_lock_already");
				mPlayController.ShowMessagePopup(LO.String("text_1_1_1"), this, "CharMSG");
			}
		}
		else if (_tag == "CharMSG")
		{
			// Any other character type gets no follow-up line.
			if (mCharType == "Demian")
			{
				mPlayController.ShowCharacterMessagePopup(LO.String("text_1_3_9"), "ui_gameplay_demian1_upset", this, "Not");
			}
			else if (mCharType == "Priscilla")
			{
				mPlayController.ShowCharacterMessagePopup(LO.SysString("sys_event_c2"), "ui_gameplay_priscilla2_basic", this, "Not");
			}
		}
	}
}

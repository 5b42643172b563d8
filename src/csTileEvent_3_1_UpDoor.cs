/*
 * Shows a locked-door message and then a Demian line when inspected while the csItemHaveEvent on
 * the same object has mEventType "EVENT". For any other type, ACTION does nothing here.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_3_1_UpDoor : csEventObjectBase 
{
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			string openKey = gameObject.GetComponent<csItemHaveEvent>().mEventType;
			
			if(openKey == "EVENT")
			{
				csBGMManager.PlayEffect("sound_0_19_door_lock_already");

				mPlayController.ShowMessagePopup(LO.SysString("sys_event_close1"), this, "Next");
			}
		}
		else if(_tag == "Next")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_3_1_8"), "ui_gameplay_demian1_upset", this, "Not");
		}
	}
}

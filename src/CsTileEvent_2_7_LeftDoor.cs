/*
 * Shows a locked-door message on inspection while Get_item_2_8_score is not "Y". After that, this
 * override adds nothing beyond the base listener.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_2_7_LeftDoor : csEventObjectBase 
{
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			string getKey = mInfoController.GetStringData("Get_item_2_8_score");
			
			if(getKey != "Y")
			{
				mPlayController.ShowMessagePopup(LO.String("text_2_1_15"), this, "Not");
			}
		}
	}
}

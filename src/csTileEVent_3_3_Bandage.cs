/*
 * Handles a bandage tile. The first inspection shows a message whose Blood step sets
 * Map_3_3_BloodEffect and shows mShowObj. Once that flag is "Y", inspecting only shows a centered
 * message.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEVent_3_3_Bandage : csEventObjectBase 
{
	public GameObject mShowObj;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_3_97_bandage");
			
			string bleedingKey = mInfoController.GetStringData("Map_3_3_BloodEffect");
			
			// Any value but "Y", including empty, leads to the Blood step.
			if(bleedingKey != "Y")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_3_9"), this, "Blood");
			}
			else
			{
				mPlayController.ShowCenterMessageSingle(LO.String("text_3_3_10"), this, "Not", string.Empty);
			}
		}
		else if(_tag == "Blood")
		{
			mInfoController.SetStringData("Map_3_3_BloodEffect", "Y"); 
			
			mShowObj.SetActive(true);
		}
	}
}

/*
 * Plays the mirror sound and shows text_3_2_10 on inspection. For Priscilla, the NextMsg tag adds
 * a character line; for Demian the chain ends there.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_3_2_Mirror : csEventObjectBase 
{
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_4_24_mirror_fine");

			if(mCharType == "Demian")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_2_10"), this, "Not");
			}
			else if(mCharType == "Priscilla")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_2_10"), this, "NextMsg");
			}
		}
		else if(_tag == "NextMsg")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_3_2_17"), "ui_gameplay_priscilla2_basic", this, "Not");
		}
	}
}

/*
 * Inspecting as Demian shows the picture image while Map_3_3_Animation is not "Y". As Priscilla,
 * until the picture is obtained, it chains a character line and then ShowImage, which unlocks
 * album image 13 and leads to Pr_Msg. Pr_Msg grants item_3_2_girl_picture and hides mHideObj.
 */
using UnityEngine;

using System.Collections.Generic;

public class csTileEvent_3_2_Picture : csEventObjectBase 
{
	public GameObject mHideObj;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_3_02_gynation_paper2");

			if(mCharType == "Demian")
			{
				string pyramidState = mInfoController.GetStringData("Map_3_3_Animation");

				if(pyramidState != "Y")
				{
					// No callback target or tag is passed, so no further Listener step follows the
					// image.
					mPlayController.ShowImage("Atlas_UI_Image_2", "ui_play_im5_1", null, string.Empty);
				}
			}
			else if(mCharType == "Priscilla")
			{
				string itemKey = mInfoController.GetStringData("Get_item_3_2_girl_picture");

				if(itemKey != "Y")
				{
					mPlayController.ShowCharacterMessagePopup(LO.String("text_3_2_18"), "ui_gameplay_priscilla2_basic", this, "ShowImage");
				}

			}
		}
		else if(_tag == "Pr_Msg")
		{
			// The picture is granted in the last step of the chain, after the image has been
			// shown.
			mPlayController.ShowCharacterMessagePopup(LO.SysString("sys_event_c2"), "ui_gameplay_priscilla2_basic", this, "Not");

			mInfoController.AddItemCount("item_3_2_girl_picture", "1");
			mInfoController.SetStringData("Get_item_3_2_girl_picture", "Y");
			
			mHideObj.SetActive(false);
		}
		else if(_tag == "ShowImage")
		{
			mPlayController.ShowImage("Atlas_UI_Image_2", "ui_play_im5_1", this, "Pr_Msg");
			
			csPlayerSecure.GetInstance().SetString("Album_Image_13", "Y");
		}
	}
}

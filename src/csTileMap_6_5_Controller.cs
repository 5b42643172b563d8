/*
 * Sets up map 6-5 at start. It hides the pick once taken and starts the earthquake shake loop when
 * the Sue book flag is Y or N. Listener moves back to map 6-4, picks the ending and ends the
 * earthquake.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_6_5_Controller : csEventTileMapBase
{
	public GameObject mPickObj;

	#region implemented abstract members of csEventTileMapBase

	public override void CustomStart ()
	{
		mPlayController.DisableBlackCoverUnderUI (null, "Not");

		string Get_item_6_5_pick = mInfoController.GetStringData ("Get_item_6_5_pick");

		csBGMManager.PlayBGM ("BGS_floor6_jdoe_dark1");

		string isSueSuccess = mInfoController.GetStringData ("Sue_book_success");
		
		if (isSueSuccess == "Y" || isSueSuccess == "N") {
			csBGMManager.PlayEffect("sound_4_02_earthquake_cracking_stone");
			mPlayController.mTimerUIController.ResumeTimer(mPlayController, "SueBookStoryDie");
			ScreenShake ();
			mPlayController.mSaveState = false;
		}

		if (Get_item_6_5_pick == "Y") {
			mPickObj.SetActive(false);
		}
	}

	void ScreenShake()
	{
		mPlayController.ShakeScreen (true);
		Invoke ("ScreenShake", 0.2f);
	}

	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener (_tag, _info);
		
		if (_tag == "Move_6_4_Map") {
			mPlayController.CompulsionMapMove(new Vector2(6,4),"DOWN",new Vector2(1,0));
		} else if (_tag == "Sue_Ending") {
			// Re-read at event time: only "Y" selects Sue_Ending_2, and any other value, N
			// included, gives Sue_Ending_1.
			string isSueSuccess = mInfoController.GetStringData ("Sue_book_success");
			
			if (isSueSuccess == "Y") {
				mPlayController.mEndingController.Listener("Sue_Ending_2",null);
			} else {
				mPlayController.mEndingController.Listener("Sue_Ending_1",null);
			}
		} else if(_tag == "RemoveDoneListener") {
			csBGMManager.StopEffect("sound_4_02_earthquake_cracking_stone");
			// Undoes the earthquake setup from CustomStart by stopping its sound and letting the
			// game save again.
			mPlayController.mSaveState = true;
		}
	}
	
	#endregion
}

/*
 * Sets up map 6-4 at start and plays its background sound. It shows the open box if the key flag
 * is "Y", and triggers the Baphomet animator's Empty state if the life flower was used. It starts
 * the same earthquake shake loop as map 6-3 while the Sue book flag is Y or N. Listener moves the
 * player to map 6-5 or 6-3 and ends the earthquake on RemoveDoneListener.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_6_4_Controller : csEventTileMapBase
{
	public GameObject mCloseBoxObj;
	public GameObject mOpenBoxObj;
	public Animator mBaphometAnim;

	#region implemented abstract members of csEventTileMapBase

	public override void CustomStart ()
	{
		mPlayController.DisableBlackCoverUnderUI (null, "Not");

		string Use_item_6_1_box_key = mInfoController.GetStringData ("Use_item_6_1_box_key");
		string Use_item_6_3_life_flower = mInfoController.GetStringData ("Use_item_6_3_life_flower");

		csBGMManager.PlayBGM ("BGS_floor6_jdoe_dark1");

		string isSueSuccess = mInfoController.GetStringData ("Sue_book_success");
		
		if (isSueSuccess == "Y" || isSueSuccess == "N") {
			csBGMManager.PlayEffect("sound_4_02_earthquake_cracking_stone");
			mPlayController.mTimerUIController.ResumeTimer(mPlayController, "SueBookStoryDie");
			ScreenShake ();
			// Saving stays off until the RemoveDoneListener tag turns it back on.
			mPlayController.mSaveState = false;
		}
		
		if (Use_item_6_1_box_key == "Y") {
			mCloseBoxObj.SetActive(false);
			mOpenBoxObj.SetActive(true);
		}
		
		if (Use_item_6_3_life_flower == "Y") {
			mBaphometAnim.SetTrigger("Empty");
		}
	}

	void ScreenShake()
	{
		mPlayController.ShakeScreen (true);
		// Repeats every 0.2 seconds from the first call on.
		Invoke ("ScreenShake", 0.2f);
	}

	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener (_tag, _info);
		
		if (_tag == "Move_6_5_Map") {
			mPlayController.CompulsionMapMove(new Vector2(6,5),"UP",new Vector2(13,26));
		} else if (_tag == "Move_6_3_Map") {
			mPlayController.CompulsionMapMove(new Vector2(6,3),"DOWN",new Vector2(24,0));
		} else if (_tag == "RemoveDoneListener") {
			csBGMManager.StopEffect("sound_4_02_earthquake_cracking_stone");
			mPlayController.mSaveState = true;
		}
	}

	#endregion
}

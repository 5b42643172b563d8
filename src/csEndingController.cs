using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Starts a story scene or ending: stores its name in CURRENT_ENDING_STATE_LEVEL, covers the screen
/// and moves to the map whose controller reads that state and plays the scene (the map uncovers it).
/// </summary>
public class csEndingController : csEventReceiver
{
	public csPlayGameController mPlayController;

	string mEnding = string.Empty;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "EndingMapMove")
		{
			// Each state goes to the first map of its chain (the maps' forced moves lead on from there).
			if (mEnding == "Sue_Ending_1" || mEnding == "Sue_Ending_2" || mEnding == "Demian_Ending_1")
			{
				// Maps 1_9 and 3_9 have no controller of their own: their scene starts when the cover
				// lifts, and the player stays hidden, since the scene shows its own characters.
				bool isSue = mEnding != "Demian_Ending_1";
				mPlayController.CompulsionMapMove(new Vector2(isSue ? 1 : 3, 9), "DOWN", new Vector2(3, 4));
				mPlayController.mPlayerObject.SetActive(false);
				GameObject map = mPlayController.mCurrentMapObject;
				if (isSue)
					mPlayController.DisableBlackCoverUnderUI(map.GetComponent<csTileMap_1_9_Sue>(), "Sue_Ending_1_Start");
				else
					mPlayController.DisableBlackCoverUnderUI(map.GetComponent<csTileMap_3_9_Demian>(), "Demian_Ending_1_Start");
			}
			else if (mEnding == "Priscilla_Ending_2")
			{
				// 6_6, then 4_7; Dorothy walks up beside the player.
				mPlayController.CompulsionMapMove(new Vector2(6, 6), "LEFT", new Vector2(5, 5));
			}
			else if (mEnding == "Priscilla_Ending_3")
			{
				// 4_8, 7_1, 7_2, then 4_8 again, which ends it.
				mPlayController.CompulsionMapMove(new Vector2(4, 8), "UP", new Vector2(4, 6));
			}
			else if (new List<string> { "Demian_Ending_2", "Demian_Ending_3", "Demian_Ending_5", "PROLOGUE_SUE", "PROLOGUE_PRISCILLA" }.Contains(mEnding))
			{
				mPlayController.CompulsionMapMove(new Vector2(7, 1), "DOWN", new Vector2(13, 8));
			}
			else
			{
				// PROLOGUE_DEMIAN, ANIMATION_1, ANIMATION_2, Demian_Ending_4 and Priscilla_Ending_1 play on map 5_3.
				mPlayController.CompulsionMapMove(new Vector2(5, 3), "DOWN", new Vector2(5, 8));
			}
			return;
		}

		mEnding = _tag;
		mPlayController.GetComponent<csGameInfoController>().SetStringData("CURRENT_ENDING_STATE_LEVEL", _tag);
		mPlayController.HideKeyPad();
		mPlayController.EnableBlackCoverUnderUI(this, "EndingMapMove");
	}
}

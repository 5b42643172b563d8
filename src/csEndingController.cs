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
			if (mEnding == "Sue_Ending_1" || mEnding == "Sue_Ending_2")
			{
				// Map 1_9 has no controller of its own: its Sue scene starts when the cover lifts,
				// and the player stays hidden, since the scene spawns Sue herself.
				mPlayController.CompulsionMapMove(new Vector2(1, 9), "DOWN", new Vector2(3, 4));
				mPlayController.mPlayerObject.SetActive(false);
				mPlayController.DisableBlackCoverUnderUI(mPlayController.mCurrentMapObject.GetComponent<csTileMap_1_9_Sue>(), "Sue_Ending_1_Start");
			}
			else if (mEnding == "Demian_Ending_5")
			{
				mPlayController.CompulsionMapMove(new Vector2(7, 1), "DOWN", new Vector2(13, 8));
			}
			else
			{
				// PROLOGUE_DEMIAN, ANIMATION_1 and Priscilla_Ending_1 play on map 5_3.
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

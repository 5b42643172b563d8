/*
 * Plays a rock-fall sound and shakes the screen on CharDie. When mIsFuction is set, it also kills
 * the character standing in a listed column.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_2_9_Rock : csEventTileMapBase
{
	public bool mIsFuction;

	public List<int> mDieIndex = new List<int>();
	
	public void CharDie()
	{
		csBGMManager.PlayEffect("sound_4_83_hammer_get_rock_fall_bang");
		mPlayController.ShakeScreen(false);

		if(mIsFuction)
		{
			// The x index is truncated to int and compared with entries 0 to 2, so mDieIndex needs
			// at least three entries.
			int index = (int)mCharController.mCurrentIndex.x;

			if(index == mDieIndex[0] || index == mDieIndex[1] || index == mDieIndex[2])
			{
				mCharController.CharacterDie();
			}
		}
	}
}

/*
 * Sets Map_1_Doll_Monster_Stop to Y on the first visit, turning on mSaveState at the same time,
 * then plays a sound chosen by character type; any other type gets none.
 */
using UnityEngine;

public class csTileMap_1_11_Controller : csEventTileMapBase 
{
	public override void CustomStart()
    {
        string doll_Monster_Stop = mInfoController.GetStringData("Map_1_Doll_Monster_Stop");

        if (doll_Monster_Stop != "Y")
        {
            mPlayController.mSaveState = true;
            mInfoController.SetStringData("Map_1_Doll_Monster_Stop", "Y");
        }

        if (mCharType == "Demian")
        {
            csBGMManager.PlayBGM("BGS_floor1_userthree_dmmmmdmddmmm");
        }
        else if (mCharType == "Priscilla")
        {
            csBGMManager.PlayBGM("BGM_floor_1");
        }
    }
    
}

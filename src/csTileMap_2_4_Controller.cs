/*
 * On Demian's entry, re-creates the following rat when Map_2_3_FollowMonster is Y and unlocks the
 * tile 9_0 event after the chess success flag. Priscilla only gets the floor music. Saving stays
 * off while the rat exists, until the RemoveDoneListener tag restores it.
 */
using System.Collections.Generic;
using UnityEngine;

public class csTileMap_2_4_Controller : csEventTileMapBase
{
    public csItemHaveEvent mTile_9_0_Event;

    private GameObject mRatMonsterObject;

    public override void CustomStart() 
    {
        if (this.mCharType == "Demian")
        {
            csBGMManager.PlayBGM("BGM_floor2_vanturus_horror_game_menu");
            string tChess = this.mInfoController.GetStringData("Success_Chess");
            string tMonsterFollow = this.mInfoController.GetStringData("Map_2_3_FollowMonster");
            if (tMonsterFollow == "Y")
            {
                this.CreateMonsterRat();
            }
            if (tChess == "Y")
            {
                // Any other flag value leaves the event's state as set on the component.
                this.mTile_9_0_Event.mEventState = "UNLOCK";
            }
        }
        else if (this.mCharType == "Priscilla")
        {
            csBGMManager.PlayBGM("BGM_floor_2");
        }
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);
        if (_tag == "RemoveDoneListener")
        {
            this.mPlayController.mSaveState = true;
            csBGMManager.StopEffect("sound_2_10_rat_monster_walk");
        }
    }

    /// <summary>
    /// The rat starts on the player's start tile and the guard field keeps it to one per instance.
    /// It is skipped for non-Demian characters and once Map_3_Pyramid_State is Y.
    /// </summary>
    private void CreateMonsterRat()
    {
        string tMap3_Mummy = this.mInfoController.GetStringData("Map_3_Pyramid_State");
        if (tMap3_Mummy != "Y")
        {
            if (this.mCharType != "Demian") return;

            if (this.mRatMonsterObject != null)
            {
                return;
            }

            GameObject tPlayer = this.mPlayController.mPlayerObject;
            GameObject tStartTitle = this.mCharController.mPlayerStartTile;

            this.mRatMonsterObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("DemianRatDollBase");
            this.mRatMonsterObject.transform.parent = this.mPlayController.mMapContainer.transform;
            csCharacterController tController = tPlayer.GetComponent<csCharacterController>();
            csMonsterNav tNav = this.mRatMonsterObject.GetComponent<csMonsterNav>();
            tNav.mTileController = this.gameObject.GetComponent<csTileController>();
            tNav.mStartPosition = tStartTitle;
            this.mRatMonsterObject.transform.position = tNav.mStartPosition.transform.position;

            csMonsterDirection tMonsterDirection = this.mRatMonsterObject.GetComponent<csMonsterDirection>();
            tMonsterDirection.mPlayerObject = tPlayer;
            csBGMManager.PlayBGM("BGM_monster");
            csBGMManager.PlayEffect("sound_2_10_rat_monster_walk");
            this.mPlayController.mSaveState = false;
        }
    }
}

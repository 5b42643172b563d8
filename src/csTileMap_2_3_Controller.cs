/*
 * Restores one map's props from mInfoController flags for each character, and starts the following
 * rat for Demian. The Listener's FollowMonster tag writes Map_2_3_FollowMonster. The other maps'
 * CustomStart methods read that flag to re-create the rat on entry. Both spawn paths share the
 * one-rat guard field and turn saving off, and RemoveDoneListener turns it back on.
 */
using System.Collections.Generic;
using UnityEngine;

public class csTileMap_2_3_Controller : csEventTileMapBase
{
    /// <summary>
    /// Shown once the red apple has been used.
    /// </summary>
    public GameObject mBrakeFloor;
    /// <summary>
    /// Its event type becomes DOOR after the catcher room key is used for Demian, or when Priscilla
    /// lacks the bat eye.
    /// </summary>
    public csItemHaveEvent mTile_3_4_Event;
    public GameObject mMonsterStartTile;
    public GameObject mBloodFloorObj;
    public GameObject mBrokenBirdObj;
    public GameObject mBirdObj;
    public csItemHaveEvent mTile_7_9_Event;

    private GameObject mRatMonsterObject;

    public override void CustomStart()
    {
        if (this.mCharType == "Demian")
        {
            csBGMManager.PlayBGM("BGM_floor2_vanturus_horror_game_menu");
            string tApple = this.mInfoController.GetStringData("Use_item_2_5_red_apple");
            string tKey = this.mInfoController.GetStringData("Use_item_2_2_catcher_room_key");
            string tMonster = this.mInfoController.GetStringData("Map_2_3_FollowMonster");
            string tMummyState = this.mInfoController.GetStringData("Map_3_Pyramid_State");
            // After the pyramid state, the intact bird is swapped for the broken one and the blood
            // floor appears.
            if (tMummyState == "Y")
            {
                this.mBirdObj.SetActive(false);
                this.mBloodFloorObj.SetActive(true);
                this.mBrokenBirdObj.SetActive(true);
            }
            // Recreates the following rat; CreateMonsterRat itself skips this when the pyramid
            // state is Y.
            if (tMonster == "Y")
            {
                this.CreateMonsterRat();
            }
            if (tKey == "Y")
            {
                this.mTile_3_4_Event.mEventType = "DOOR";
            }
            if (tApple == "Y")
            {
                this.mBrakeFloor.SetActive(true);
            }
        }
        else if (this.mCharType == "Priscilla")
        {
            string tGlove = this.mInfoController.GetStringData("Use_item_2_2_glove");
            string tWatch = this.mInfoController.GetStringData("Get_item_2_10_watch");
            string tSword = this.mInfoController.GetStringData("Get_item_2_10_shot_sword");
            string tEyeState = this.mInfoController.GetStringData("Get_item_2_6_bat_eye");

            csBGMManager.PlayBGM("BGM_floor_2");
            if (tGlove == "Y")
            {
                this.mBirdObj.SetActive(false);
                this.mBrokenBirdObj.SetActive(true);
            }
            // The blood floor needs both the watch and the short sword.
            if (tWatch == "Y" && tSword == "Y")
            {
                this.mBloodFloorObj.SetActive(true);
            }
            // With the bat eye taken, the scream and the endless shake run until the sledgehammer
            // is obtained, and tile 7_9 shows the close message. Without it, tile 7_9 is unlocked
            // and tile 3_4 becomes a door.
            if (tEyeState == "Y")
            {
                string tUseSuledge = this.mInfoController.GetStringData("Get_item_3_7_sledgehammer");
                if (tUseSuledge != "Y")
                {
                    csBGMManager.PlayEffect("sound_2_01_animal_scream");
                    this.ScreenShake();
                }
                this.mTile_7_9_Event.mEventCurrentInfo = "sys_event_close3";
            }
            else
            {
                this.mTile_7_9_Event.mEventState = "UNLOCK";
                this.mTile_3_4_Event.mEventType = "DOOR";
            }
        }
    }

    /// <summary>
    /// Re-schedules itself through Invoke every 0.2 seconds, so a single call keeps the screen
    /// shaking.
    /// </summary>
    void ScreenShake()
    {
        this.mPlayController.ShakeScreen(true);
        this.Invoke("ScreenShake", 0.2f);
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);
        if (_tag == "FollowMonster")
        {
            // Starts the follow chase only after the third-floor key, and only once per save,
            // through the flag that the neighbouring maps also read.
            string tKey = this.mInfoController.GetStringData("Get_item_2_6_3floor_key");
            if (tKey == "Y")
            {
                string tMonster = this.mInfoController.GetStringData("Map_2_3_FollowMonster");
                if (tMonster != "Y")
                {
                    this.mInfoController.SetStringData("Map_2_3_FollowMonster", "Y");
                    this.TilePassCreateMonsterRat();
                }
            }
        }
        else if (_tag == "RemoveDoneListener")
        {
            // Allows saving again and stops both effects this map can start.
            this.mPlayController.mSaveState = true;
            csBGMManager.StopEffect("sound_2_10_rat_monster_walk");
            csBGMManager.StopEffect("sound_2_01_animal_scream");
        }
    }

    /// <summary>
    /// Spawns the rat at this map's mMonsterStartTile and records Create_Monster_RatMonster. It
    /// does nothing for other characters, or if this instance already has a rat.
    /// </summary>
    private void TilePassCreateMonsterRat()
    {
        if (this.mCharType != "Demian") return;

        if (this.mRatMonsterObject != null)
        {
            return;
        }

        GameObject tPlayer = this.mPlayController.mPlayerObject;

        this.mRatMonsterObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("DemianRatDollBase");
        this.mRatMonsterObject.transform.parent = this.mPlayController.mMapContainer.transform;
        csCharacterController tController = tPlayer.GetComponent<csCharacterController>();
        csMonsterNav tNav = this.mRatMonsterObject.GetComponent<csMonsterNav>();
        tNav.mTileController = this.gameObject.GetComponent<csTileController>();
        tNav.mStartPosition = this.mMonsterStartTile;
        this.mRatMonsterObject.transform.position = this.mMonsterStartTile.transform.position;

        csMonsterDirection tMonsterDirection = this.mRatMonsterObject.GetComponent<csMonsterDirection>();
        tMonsterDirection.mPlayerObject = tPlayer;
        this.mInfoController.SetStringData("Create_Monster_RatMonster", "Y");
        csBGMManager.PlayBGM("BGM_monster");
        csBGMManager.PlayEffect("sound_2_10_rat_monster_walk");
        this.mPlayController.mSaveState = false;
    }

    /// <summary>
    /// Entry-time rat at the player's start tile, skipped once Map_3_Pyramid_State is Y. It does
    /// not record Create_Monster_RatMonster.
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

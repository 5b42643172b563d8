/*
 * Sets up one tile map for two playable characters, chosen by mCharType. CustomStart rebuilds the
 * scene from "Y" flags in mInfoController, so the dolls, the two gate tiles and a following rat
 * reappear as they were left. Listener takes tags from map events and from popups and timers that
 * were given this controller and a follow-up tag, so each sequence runs as a chain of tags.
 * Demian's chain ends with a rat spawned at a fixed start tile. Priscilla's ends with a chasing
 * monster at the player's start tile. While a monster is out, mSaveState stays false until
 * RemoveDoneListener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csTileMap_2_2_Controller : csEventTileMapBase
{
    /// <summary>
    /// Tile where TilePassCreateMonsterRat places the rat; the Map_2_2_Sec_Monster tag overwrites
    /// it with mMonsterStartTile_Sec before spawning.
    /// </summary>
    public GameObject mMonsterStartTile;
    public GameObject mMonsterStartTile_Sec;
    public GameObject mPictureCutObj;
    /// <summary>
    /// These two tiles are always switched together: blocked means mEnableMove false with
    /// mHaveEvent true, and open means the reverse.
    /// </summary>
    public csTileInfo mTile_11_4_Info;
    public csTileInfo mTile_11_8_Info;
    /// <summary>
    /// Entries 0 and 1 are used, and each needs an Animator on itself or a child for the Down and
    /// Default triggers.
    /// </summary>
    public List<GameObject> mDownDoll = new List<GameObject>();
    /// <summary>
    /// Entries 0 and 1 are either hidden or lowered to y -3.68, depending on the
    /// Map_2_2_Donw_Doll_Anim_2 flag.
    /// </summary>
    public List<GameObject> mUpDollObj = new List<GameObject>();

    /// <summary>
    /// While set, both spawn methods return early, so this instance never holds two rats.
    /// </summary>
    private GameObject mRatMonsterObject;
    /// <summary>
    /// Same one-monster guard for CreateMonsterDad.
    /// </summary>
    private GameObject mDadObj;

    public override void CustomStart() 
    {
        if (this.mCharType == "Demian")
        {
            csBGMManager.PlayBGM("BGM_floor2_vanturus_horror_game_menu");
            // Every check below compares with exactly "Y", so any other stored value counts as not
            // done.
            string tDoolMotion = this.mInfoController.GetStringData("Map_2_2_Donw_Doll_Anim_1");
            string tMachine = this.mInfoController.GetStringData("Use_item_2_2_machete");
            string tMonsterFollow = this.mInfoController.GetStringData("Map_2_3_FollowMonster");

            if (tMonsterFollow == "Y")
            {
                // Brings back the rat that follows the player from map to map.
                this.CreateMonsterRat();
            }

            if (tMachine == "Y")
            {
                this.mPictureCutObj.SetActive(true);
            }

            // Anim_1 done: the lower dolls stay hidden, and the gate tiles depend on whether the
            // rat was ever spawned.
            if (tDoolMotion == "Y")
            {
                string tCreateMonster = this.mInfoController.GetStringData("Create_Monster_RatMonster");
                this.mDownDoll[0].SetActive(false);
                this.mDownDoll[1].SetActive(false);
                if (tCreateMonster == "Y")
                {
                    string tDollAnim = this.mInfoController.GetStringData("Map_2_2_Donw_Doll_Anim_2");
                    // Anim_2 is set when the upper dolls move, two seconds before the scripted rat
                    // spawns. So with both flags Y the scene is finished: the dolls are hidden and
                    // both tiles are open.
                    if (tDollAnim == "Y")
                    {
                        this.mUpDollObj[0].SetActive(false);
                        this.mUpDollObj[1].SetActive(false);
                        this.mTile_11_4_Info.mEnableMove = true;
                        this.mTile_11_4_Info.mHaveEvent = false;
                        this.mTile_11_8_Info.mEnableMove = true;
                        this.mTile_11_8_Info.mHaveEvent = false;
                    }
                    else
                    {
                        // Rat created but Anim_2 not Y: restore the lowered height used by the
                        // Map_2_2_Monster tag and keep both tiles blocked.
                        this.mUpDollObj[0].transform.position = new Vector3(this.mUpDollObj[0].transform.position.x, -3.68f, 0f);
                        this.mUpDollObj[1].transform.position = new Vector3(this.mUpDollObj[1].transform.position.x, -3.68f, 0f);
                        this.mTile_11_4_Info.mEnableMove = false;
                        this.mTile_11_4_Info.mHaveEvent = true;
                        this.mTile_11_8_Info.mEnableMove = false;
                        this.mTile_11_8_Info.mHaveEvent = true;
                    } 
                }
                else
                {
                    // No rat was ever created, so nothing guards the tiles and both stay open.
                    this.mTile_11_4_Info.mEnableMove = true;
                    this.mTile_11_4_Info.mHaveEvent = false;
                    this.mTile_11_8_Info.mEnableMove = true;
                    this.mTile_11_8_Info.mHaveEvent = false;
                }
            }
            else
            {
                // Start_Anim is set by the Map_2_2_Doll_Down tag. On re-entry the dolls are shown
                // in their Default state instead of replaying Down, and the tiles are blocked as
                // that tag leaves them.
                string tDoolStart = this.mInfoController.GetStringData("Map_2_2_Start_Anim");
                if (tDoolStart == "Y")
                {
                    this.mDownDoll[0].SetActive(true);
                    this.mDownDoll[1].SetActive(true);
                    Animator tAni = this.mDownDoll[0].GetComponentInChildren<Animator>();
                    tAni.SetTrigger("Default");
                    tAni = this.mDownDoll[1].GetComponentInChildren<Animator>();
                    tAni.SetTrigger("Default");

                    this.mTile_11_4_Info.mEnableMove = false;
                    this.mTile_11_4_Info.mHaveEvent = true;
                    this.mTile_11_8_Info.mEnableMove = false;
                    this.mTile_11_8_Info.mHaveEvent = true;
                }
            }
        }
        else if (this.mCharType == "Priscilla")
        {
            csBGMManager.PlayBGM("BGM_floor_2");
            // The countdown starts only after Map_2_7_Start_Anim is Y and Map_2_2_Hide_Character
            // is not. The message passes TimeStart, which Listener handles below.
            string tDollAnim = this.mInfoController.GetStringData("Map_2_7_Start_Anim");
            if (tDollAnim == "Y")
            {
                string tHide = this.mInfoController.GetStringData("Map_2_2_Hide_Character");
                if (tHide != "Y")
                {
                    this.mPlayController.ShowCenterMessageSingle(LO.String("text_2_1_16"), this, "TimeStart", string.Empty);
                }
            }
        }
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        // Base handling runs first for every tag, then the map-specific cases.
        base.Listener(_tag, _info);

        if (_tag == "Map_2_2_Doll_Down")	// 땅밑으로 들어가는 장치 
        {
            if (this.mCharType == "Demian")
            {
                string tValue = this.mInfoController.GetStringData("Map_2_2_Start_Anim");
                // Start_Anim makes this a one-time event: the first pass plays Down and blocks
                // both tiles, and later passes do nothing.
                if (tValue != "Y")
                {
                    this.mDownDoll[0].SetActive(true);
                    this.mDownDoll[1].SetActive(true);
                    Animator tAni = this.mDownDoll[0].GetComponentInChildren<Animator>();
                    tAni.SetTrigger("Down");
                    tAni = this.mDownDoll[1].GetComponentInChildren<Animator>();
                    tAni.SetTrigger("Down");
                    this.mInfoController.SetStringData("Map_2_2_Start_Anim", "Y");
                    this.mTile_11_4_Info.mEnableMove = false;
                    this.mTile_11_4_Info.mHaveEvent = true;
                    this.mTile_11_8_Info.mEnableMove = false;
                    this.mTile_11_8_Info.mHaveEvent = true;
                }
            }
        }
        else if (_tag == "Map_2_2_Monster")
        {
            // With the machete unused, the event needs Map_2_2_Picture set. It plays once, guarded
            // by Anim_2: sound, message, dolls lowered to y -3.68. The message's follow-up tag
            // Map_2_2_Monster_1 leads on to CreateMonster. With the machete used, only the screen
            // shakes.
            string tMachine = this.mInfoController.GetStringData("Use_item_2_2_machete");
            if (tMachine != "Y")
            {
                string tPicture = this.mInfoController.GetStringData("Map_2_2_Picture");
                if (tPicture == "Y")
                {
                    string tDollAnim = this.mInfoController.GetStringData("Map_2_2_Donw_Doll_Anim_2");
                    if (tDollAnim != "Y")
                    {
                        csBGMManager.PlayEffect("sound_2_15_doll_move");
                        this.mPlayController.ShowCenterMessageSingle(LO.String("text_2_2_24"), this, "Map_2_2_Monster_1", "2");
                        this.mUpDollObj[0].transform.position = new Vector3(this.mUpDollObj[0].transform.position.x, -3.68f, 0f);
                        this.mUpDollObj[1].transform.position = new Vector3(this.mUpDollObj[1].transform.position.x, -3.68f, 0f);
                        this.mInfoController.SetStringData("Map_2_2_Donw_Doll_Anim_2", "Y");
                    }
                }
            }
            else if(tMachine == "Y")
            {
                this.mPlayController.ShakeScreen(false);
            }
        }
        else if (_tag == "Map_2_2_Monster_1")
        {
            // Second link of the chain: the popup's follow-up tag is CreateMonster.
            this.mPlayController.ShowCharacterMessagePopup(LO.SysString("sys_event_q1"), "ui_gameplay_demian1_hate", this, "CreateMonster");
        }
        else if (_tag == "CreateMonster")
        {
            // Blocks both tiles first. Invoke then calls TilePassCreateMonsterRat by name two
            // seconds later.
            this.mTile_11_4_Info.mEnableMove = false;
            this.mTile_11_4_Info.mHaveEvent = true;
            this.mTile_11_8_Info.mEnableMove = false;
            this.mTile_11_8_Info.mHaveEvent = true;
            this.Invoke("TilePassCreateMonsterRat", 2f);
        }
        else if (_tag == "Map_2_2_Sec_Monster")
        {
            // Needs the key tail item and runs once per save through the Map_2_2_Sec_Monster flag.
            // The flag is written before spawning, so it is recorded even when the spawn returns
            // early because this instance already holds a rat.
            string tKey = this.mInfoController.GetStringData("Get_item_2_2_catcher_room_key_tail");
            if (tKey == "Y")
            {
                string tMonster = this.mInfoController.GetStringData("Map_2_2_Sec_Monster");
                if (tMonster != "Y")
                {
                    this.mInfoController.SetStringData("Map_2_2_Sec_Monster", "Y");
                    // The new start tile stays for the rest of this instance's life. The rat then
                    // spawns at once, with no delay.
                    this.mMonsterStartTile = this.mMonsterStartTile_Sec;
                    this.TilePassCreateMonsterRat();
                }
            }
        }
        else if(_tag == "TimeStart")
        {
            // Starts a countdown of 10 with CharStop as its follow-up tag.
            this.mPlayController.ShowTimerUI(10, this, "CharStop");
        }
        else if(_tag == "CharStop")
        {
            this.mPlayController.HideKeyPad();
            // Zeroing the csCharacterNav speed freezes the player before the chaser appears.
            this.mCharController.gameObject.GetComponent<csCharacterNav>().mSpeed = 0f;
            this.CreateMonsterDad();
        }
        else if(_tag == "TimeStop")
        {
            this.mPlayController.StopTimerUI();
        }
        else if (_tag == "RemoveDoneListener")
        {
            // Reverses what the spawn methods set: saving is allowed again, and both the rat and
            // footsteps effects are stopped, whichever one was playing.
            this.mPlayController.mSaveState = true;
            csBGMManager.StopEffect("sound_2_10_rat_monster_walk");
            csBGMManager.StopEffect("sound_2_11_footsteps");
        }
    }

    /// <summary>
    /// Scripted rat spawn: Demian only, at most one per instance. It is placed on
    /// mMonsterStartTile, paths over this object's csTileController and tracks the player object.
    /// Unlike CreateMonsterRat, it sets Create_Monster_RatMonster, which CustomStart reads to
    /// rebuild the gate tiles. Saving stays off until RemoveDoneListener.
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
    /// Re-creates the following rat on map entry, skipped once Map_3_Pyramid_State is Y. It starts
    /// on the player's start tile, so it appears where the player came in. It does not write
    /// Create_Monster_RatMonster.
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

    /// <summary>
    /// Priscilla's chaser, at most one per instance. Unlike the rat, its csMonsterNav and
    /// csMonsterDirection are explicitly enabled, marked as playing and set to follow. It starts on
    /// the player's start tile and plays the footsteps effect that RemoveDoneListener stops.
    /// </summary>
    private void CreateMonsterDad()
    {
        if (this.mCharType != "Priscilla") return;

        if (this.mDadObj != null)
        {
            return;
        }

        GameObject tPlayer = this.mPlayController.mPlayerObject;
        GameObject tStartTitle = this.mCharController.mPlayerStartTile;

        this.mDadObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("DemianDadBase");
        this.mDadObj.transform.parent = this.mPlayController.mMapContainer.transform;
        csCharacterController tController = tPlayer.GetComponent<csCharacterController>();
        csMonsterNav tNav = this.mDadObj.GetComponent<csMonsterNav>();
        tNav.enabled = true;
        tNav.mTileController = this.gameObject.GetComponent<csTileController>();
        tNav.mStartPosition = tStartTitle;
        this.mDadObj.transform.position = tNav.mStartPosition.transform.position;

        csMonsterDirection tMonsterDirection = this.mDadObj.GetComponent<csMonsterDirection>();
        tMonsterDirection.enabled = true;
        tMonsterDirection.mPlayerObject = tPlayer;
        tMonsterDirection.mIsPlaying = true;
        tNav.mCharFollowStop = false;

        csBGMManager.PlayBGM("BGM_monster");
        csBGMManager.PlayEffect("sound_2_11_footsteps");
        this.mPlayController.mSaveState = false;
    }
}

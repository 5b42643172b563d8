/*
 * Runs the map 1_3 story events for each character. At start, saved flags unlock doors and may
 * trigger one-time sounds, popups or an intro conversation. For Demian, a one-time shop prompt is
 * kept in csPlayerSecure rather than mInfoController. Listener is a chain of tags: each popup,
 * message or move is given this controller and the next tag, and it calls back when it finishes.
 * Demian's chase runs FollowMonster, then FollowMonster_1 to _5, then CharDie. Here the fire doll
 * is walked by csCharacterNav along a script instead of chasing the player. Priscilla's doll is
 * spawned as on map 1_1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csTileMap_1_3_Controller : csEventTileMapBase
{
    /// <summary>
    /// Turned on just before the scripted death in CharDie.
    /// </summary>
    public GameObject mRedBgObj;
    public csItemHaveEvent mTile_3_5_Event;
    public csItemHaveEvent mTile_6_0_Event;

    public List<csItemHaveEvent> mDownDoor_Event = new List<csItemHaveEvent>();

    /// <summary>
    /// Overwritten with mDe_MonsterStartTile in the FollowMonster step before the fire doll is
    /// made, so CreateMonsterFireDoll relies on that step having run first.
    /// </summary>
    public GameObject mMonsterStartTile;
    public GameObject mDe_MonsterStartTile;
    public GameObject mMonsterMoveTileObj;
    public GameObject mSmallDollObj;

    GameObject mFireMonsterObject;
    GameObject mDollMonsterObj;

	public override void CustomStart () {
		if(mCharType == "Demian")
		{
            csBGMManager.PlayBGM("BGS_floor1_sampleartist1_dmmmmdmddmmm");
            mPlayController.DisableBlackCoverUnderUI (null);

            string useRoom4key = mInfoController.GetStringData ("Use_item_1_1_room4_key");
            if (useRoom4key == "Y")
            {
                mTile_3_5_Event.mEventType = "DOOR";
            }
        
            // The shop prompt is considered only when the stored lamp type is empty or "TYPE_0".
            string curr_lamp_type = csPlayerSecure.GetInstance().GetString("CURRENT_LAMP_TYPE");
            if (curr_lamp_type == string.Empty || curr_lamp_type == "TYPE_0")
			{
                string start_event = csPlayerSecure.GetInstance().GetString("Demian_Map_1_3_Start_Event");
                if (start_event != "Y")
                {
                    // When closed, the popup calls back with "ShowShopMsg", which then offers the
                    // shop choice.
                    mPlayController.ShowCharacterMessagePopup (LO.String("text_1_3_19"), "ui_gameplay_demian1_upset", this, "ShowShopMsg");

                    // The flag is written as soon as the popup opens, so the prompt shows once
                    // even if the player never reaches the shop.
                    csPlayerSecure.GetInstance().SetString("Demian_Map_1_3_Start_Event", "Y");
                }
			}
        }
        else if(mCharType == "Priscilla")
        {
            csBGMManager.PlayBGM("BGM_floor_1");
            // For Priscilla this door is open from the start, with no item needed.
            mTile_3_5_Event.mEventType = "DOOR";

            string getMagicStone = mInfoController.GetStringData ("Get_item_1_5_magic_stone");
            string getWhiteRose = mInfoController.GetStringData ("Get_item_1_6_white_rose");

            if(getWhiteRose == "Y")
            {
                string map_1_7_Tile_2 = mInfoController.GetStringData ("Map_1_7_Pr_Tile_Event_2");
                // With the white rose but without the map 1_7 tile event, the small doll is shown
                // and the keypad hidden. The popup then leads through CharDieAnim_1 to _3, which
                // end in death. Otherwise the doll monster is scheduled unless it has been
                // stopped.
                if(map_1_7_Tile_2 != "Y")
                {
                    mSmallDollObj.SetActive (true);
                    mPlayController.HideKeyPad();
                    mPlayController.ShowCharacterMessagePopup (LO.SysString("sys_event_gotit2"), "ui_gameplay_priscilla2_basic", this, "CharDieAnim_1");
                }
                else
                {
                    string stopMonter = mInfoController.GetStringData ("Map_1_Doll_Monster_Stop");
                    if(stopMonter != "Y")
                    {
                        Invoke ("CreateMonsterDoll", 1f);
                    }
                }
            }
            // The magic stone unlocks tile 6_0 on every visit, but its walking sound plays only
            // the first time.
            if(getMagicStone == "Y")
            {
                mTile_6_0_Event.mEventState = "UNLOCK";
                string map_1_3_page_11_event = mInfoController.GetStringData ("Map_1_3_Pr_Page_11_Event");
                if(map_1_3_page_11_event != "Y")
                {
                    csBGMManager.PlayEffect ("sound_1_41_walk");
                    mInfoController.SetStringData ("Map_1_3_Pr_Page_11_Event", "Y");
                }
            }

            string playerStartAnim = mInfoController.GetStringData ("Map_1_3_Priscilla_Start_Anim");
            // The intro runs once. The player is shown facing up in idle, and a five-line
            // conversation is queued. The flag is saved right after the popup opens, not when it
            // is finished.
            if(playerStartAnim != "Y")
            {
                csBGMManager.PlayEffect ("sound_7_09_sampleartist2_slow_down_magic");
                mPlayController.mPlayerObject.SetActive (true);
                mPlayController.mPlayerObject.GetComponentInChildren<csCharacterController>().SetCharAnimStateCompulsionDirection ("idle", "UP");
                mPlayController.DisableBlackCoverUnderUI (null);

                List<ConversationData> dataList = new List<ConversationData> ();
                dataList.Add (ConversationData.CreateData (LO.SysString ("sys_event_c1"), "ui_gameplay_priscilla2_basic"));
                dataList.Add (ConversationData.CreateData (LO.String ("text_1_3_15"), "ui_gameplay_priscilla2_basic"));
                dataList.Add (ConversationData.CreateData (LO.SysString ("sys_event_c2"), "ui_gameplay_priscilla2_sigh"));
                dataList.Add (ConversationData.CreateData (LO.String ("text_1_3_16"), "ui_gameplay_priscilla2_basic"));
                dataList.Add (ConversationData.CreateData (LO.String ("text_1_3_17"), "ui_gameplay_priscilla2_spooky"));
                

                // "Not" matches no branch of this Listener, so closing the conversation starts
                // nothing here.
                mPlayController.ShowCharacterUserMessagePopup (dataList, this, "Not");

                mInfoController.SetStringData ("Map_1_3_Priscilla_Start_Anim", "Y");
            }
        }

    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		if(_tag == "FollowMonster")
		{
            // The chase starts only when the pyramid state is not "Y", the magic lens is not held
            // and the fire monster flag is "Y".
            string pyramidState = mInfoController.GetStringData ("Map_3_Pyramid_State");   
            if(pyramidState != "Y")
            {
                string getMagicLens = mInfoController.GetStringData ("Get_item_0_0_magiclens");
                if(getMagicLens != "Y")
                {
                    string createFireMonster = mInfoController.GetStringData ("Create_Monster_FireMonster");        
                    if(createFireMonster == "Y")
                    {
                        mMonsterStartTile = mDe_MonsterStartTile;
                        mPlayController.HideKeyPad();
                        csCharacterNav nav = mCharController.gameObject.GetComponent<csCharacterNav>();
                        // Walks the player to (5, 9) facing down, then calls back with
                        // FollowMonster_1.
                        nav.MoveAndShowDirection (new Vector2 (5, 9), "DOWN", this, "FollowMonster_1");
                    }
                }
            }
		}
        else if (_tag == "FollowMonster_1")
        {
            csBGMManager.PlayEffect("sound_0_19_door_lock_already");
            mPlayController.ShowCharacterMessagePopup (LO.String("text_1_3_12"), "ui_gameplay_demian1_upset", this, "FollowMonster_2");
        }
        else if(_tag == "FollowMonster_2")
        {
            mPlayController.HideKeyPad();
            // CreateMonsterFireDoll calls Listener("FollowMonster_3") itself, so the chain goes on
            // without another callback.
            CreateMonsterFireDoll();
        }
        else if(_tag == "FollowMonster_3")
        {
            // This step is reached only from CreateMonsterFireDoll after mFireMonsterObject has
            // been set. The doll walks to (4, 9) facing right, next to the player's spot.
            csCharacterNav monsterNav = mFireMonsterObject.GetComponent<csCharacterNav>();
            monsterNav.MoveAndShowDirection (new Vector2 (4, 9), "RIGHT", this, "FollowMonster_4");
        }
        else if(_tag == "FollowMonster_4")
        {

            csBGMManager.PlayEffect("sound_2_16_laugh");
            mPlayController.ShowCenterMessageSingle(LO.String("text_1_3_13"), this, "FollowMonster_5");
        }
        else if(_tag == "FollowMonster_5")
        {
            mPlayController.HideKeyPad();
            // The keypad is hidden again so the player cannot move during the final message before
            // death.
            mPlayController.ShowCenterMessageSingle(LO.String("text_1_3_14"), this, "CharDie");
        }
        else if(_tag == "CharDie")
        {
            mRedBgObj.SetActive(true);
            mCharController.CharacterDie("Default");
        }
        else if(_tag == "Map_1_3_Pr_Page_11_Event_1")
        {
            string getMagicStone = mInfoController.GetStringData ("Get_item_1_5_magic_stone");
            if(getMagicStone == "Y")
            {
                string map_1_3_page_11_event = mInfoController.GetStringData ("Map_1_3_Pr_Page_11_Event_1");
                if(map_1_3_page_11_event != "Y")
                {
                    csBGMManager.PlayEffect ("sound_1_42_seal");
                    mInfoController.SetStringData ("Map_1_3_Pr_Page_11_Event_1", "Y");
                }
            }
        }
        else if(_tag == "CharDieAnim_1")
        {
            mPlayController.ShowCenterMessageSingle (LO.String ("text_1_3_13"), this, "CharDieAnim_2");
        }
        else if(_tag == "CharDieAnim_2")
        {
            mPlayController.ShowCenterMessageSingle (LO.String ("text_1_3_18"), this, "CharDieAnim_3");
        }
        else if(_tag == "CharDieAnim_3")
        {
            csBGMManager.PlayEffect ("sound_1_43_doll_walk");
            mCharController.CharacterDie ("Default");
        }
        else if(_tag == "CharacterDie")
        {
            mPlayController.ShowCenterMessageSingle (LO.String("text_1_7_3"), this, "CharacterDie_1");
        }
        else if(_tag == "CharacterDie_1")
        {
            mCharController.CharacterDie ("Default");
        }
        else if (_tag == "RemoveDoneListener")
        {
            // Unlike map 1_1, this turns saving back on once the monster's listener is removed.
            mPlayController.mSaveState = true;
            csBGMManager.StopEffect("sound_1_16_footstep");
        }
        else if (_tag == "ShowShopMsg")
        {
            List<string> buttons = new List<string>();
            buttons.Add(LO.SysString("sys_event_shop1"));
            buttons.Add(LO.SysString("sys_event_shop2"));
            // The callback's _info carries the chosen button under "RESULT".
            mPlayController.ShowActionPopup(buttons, this, "CheckMsg");
        }
        else if (_tag == "CheckMsg")
        {
            // The indexer throws if "RESULT" is missing. Only "0" opens the lamp store; any other
            // result closes with no action.
            string result = _info["RESULT"];
            if (result == "0")
            {
                mPlayController.ShowCashStorePopupController (csCashStorePopupController.CashPopupType.CashPopupType_Lamp, this);
            }
        }
	}

    /// <summary>
    /// Builds the fire doll for the scripted scene only. The chase and facing components are turned
    /// off, so the doll moves only when csCharacterNav is told to.
    /// </summary>
    void CreateMonsterFireDoll()
    {
        if(mCharType != "Demian")
            return;

        if(mFireMonsterObject != null)
            return;
        
        GameObject playerObject = mPlayController.mPlayerObject;
        GameObject startTile = mCharController.mPlayerStartTile;

        mFireMonsterObject = csGameObjectManager.GetInstance ().GetGameObjectFromPrefabString ("DemianSmallDollBase");
        mFireMonsterObject.transform.parent = mPlayController.mMapContainer.transform;

        csCharacterController playerController = playerObject.GetComponent<csCharacterController>();
        csMonsterNav monsterNav = mFireMonsterObject.GetComponent<csMonsterNav> ();
        monsterNav.enabled = false;

        csMonsterDirection monsterDir = mFireMonsterObject.GetComponent<csMonsterDirection>();
        monsterDir.enabled = false;

        csCharacterNav monsterCharNav = mFireMonsterObject.GetComponent<csCharacterNav>();
        monsterCharNav.enabled = true;

        monsterCharNav.mTileController = this.gameObject.GetComponent<csTileController>();
        monsterCharNav.mStartPosition = mMonsterStartTile;
        mFireMonsterObject.transform.position = mMonsterStartTile.transform.position;
        // The doll is posed idle facing down until FollowMonster_3 moves it.
        monsterCharNav.SetCharAnimState ("DOWN_idle");

        mInfoController.SetStringData ("Create_Monster_FireMonster", "Y");

        // Called last among the setup steps so that mFireMonsterObject is already set when
        // FollowMonster_3 reads it.
        Listener ("FollowMonster_3");
        csBGMManager.PlayBGM("BGM_monster");        
        csBGMManager.PlayEffect ("sound_1_16_footstep");
        mPlayController.mSaveState = false;
    }

    /// <summary>
    /// Set up like the doll on map 1_1, but the enabled state of csMonsterNav and
    /// csMonsterDirection is not changed here.
    /// </summary>
    void CreateMonsterDoll()
    {
        if(mCharType != "Priscilla")
            return;

        if(mDollMonsterObj != null)
            return;

        GameObject playerObject = mPlayController.mPlayerObject;
        GameObject startTile = mCharController.mPlayerStartTile;

        mDollMonsterObj = csGameObjectManager.GetInstance ().GetGameObjectFromPrefabString ("DemianSmallDollBase");
        mDollMonsterObj.transform.parent = mPlayController.mMapContainer.transform;

        csCharacterController playerController = playerObject.GetComponent<csCharacterController>();
        csMonsterNav monsterNav = mDollMonsterObj.GetComponent<csMonsterNav> ();
        monsterNav.mTileController = this.gameObject.GetComponent<csTileController>();
        monsterNav.mStartPosition = startTile;
        mDollMonsterObj.transform.position = monsterNav.mStartPosition.transform.position;

        csMonsterDirection monsterDir = mDollMonsterObj.GetComponent<csMonsterDirection>();
        monsterDir.mPlayerObject = playerObject;
        monsterDir.mSpecailDie = true;
        monsterDir.mListener = this;

        csBGMManager.PlayBGM("BGM_monster");        
        csBGMManager.PlayEffect ("sound_1_16_footstep");
        mPlayController.mSaveState = false;
    }
}

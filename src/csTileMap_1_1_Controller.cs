/*
 * Sets up the floor-1 map when it opens, branching on the character type. It reads saved "Y" flags
 * from mInfoController to turn an event tile into a door, hide or show scenery and choose the
 * background audio. Where the flags call for it, it schedules a chasing monster one second later
 * with Invoke. Both spawn methods refuse to make a second monster, build it from a prefab at the
 * player's start tile, and clear mSaveState while it is active. Listener turns popup callbacks
 * into a two-step death: a centred message first, then the death itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csTileMap_1_1_Controller : csEventTileMapBase
{
    public GameObject mShowPlantsObj;
    public GameObject mHideWardrobeObj;
    public GameObject mSmallPlantsObj;
    public GameObject mDefaultPlantsObj;
    /// <summary>
    /// Becomes a door once the B1 key flag is set.
    /// </summary>
    public csItemHaveEvent mTile_3_3_Event;
	
	/// <summary>
	/// Holds the spawned monster; a non-null value makes the matching spawn method return at once.
	/// </summary>
	GameObject mFireMonsterObject;
	GameObject mDollMonsterObj;

	/// <summary>
	/// Character types other than "Demian" and "Priscilla" get no setup. Every flag test compares
	/// against exactly "Y", so any other stored value counts as not done.
	/// </summary>
	public override void CustomStart () {
        if(mCharType == "Demian")
        {
            string useTorchlight = mInfoController.GetStringData("Use_item_1_3_torchlight");
            string useRustySword = mInfoController.GetStringData("Use_item_1_2_rusty_sword");
            string createFireMonster = mInfoController.GetStringData("Create_Monster_FireMonster");
            string useB1Key = mInfoController.GetStringData ("Use_item_5_2_B1_key");

            csBGMManager.PlayBGM("BGS_floor1_sampleartist1_dmmmmdmddmmm");

            if (useB1Key == "Y")
            {
                mTile_3_3_Event.mEventType = "DOOR";
            }

            if(createFireMonster == "Y")
            {
                // Invoke finds the method by its name, so renaming CreateMonsterFireDoll breaks
                // this call without a compile error. Because the spawn method saves this same
                // flag, the monster comes back each time the map is loaded.
                Invoke("CreateMonsterFireDoll", 1f);
            }

            if(useRustySword == "Y")
            {
                mHideWardrobeObj.SetActive(false);
            }

            if(useTorchlight == "Y")
            {
                mShowPlantsObj.SetActive(true);
            }
        }
        else if(mCharType == "Priscilla")
        {
            csBGMManager.PlayBGM("BGM_floor_1");

            string seedUsed = mInfoController.GetStringData ("Use_item_1_4_flower_seed");
            // Until the seed is used, the default plants are swapped for the small ones.
            if(seedUsed != "Y")
            {
                mDefaultPlantsObj.SetActive(false);
                mSmallPlantsObj.SetActive(true);
            }
            string map_1_7_Tile_2 = mInfoController.GetStringData ("Map_1_7_Pr_Tile_Event_2");
            // The doll appears only after the map 1_7 tile event. It stays away for good once
            // Map_1_Doll_Monster_Stop is "Y".
            if(map_1_7_Tile_2 == "Y")
            {
                string stopMonter = mInfoController.GetStringData ("Map_1_Doll_Monster_Stop");
                if(stopMonter != "Y")
                {
                    Invoke ("CreateMonsterDoll", 1f);
                }
            }
        }
	}

	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener (_tag, _info);
        if(_tag == "CharacterDie")
        {
            // Passing this with the next tag makes the popup call back with "CharacterDie_1" when
            // it closes, so the death waits for the message.
            mPlayController.ShowCenterMessageSingle (LO.String("text_1_7_3"), this, "CharacterDie_1");
        }
        else if(_tag == "CharacterDie_1")
        {
            mCharController.CharacterDie ("Default");
        }
		else if (_tag == "RemoveDoneListener")
		{
			// The monster's footstep loop is stopped here, and saving stays off.
			mPlayController.mSaveState = false;
            csBGMManager.StopEffect("sound_1_16_footstep");
        }
	}

    void CreateMonsterFireDoll()
    {
        // A "Y" pyramid state skips the spawn entirely, even though the flag that scheduled it is
        // still set.
        string pyramidState = mInfoController.GetStringData ("Map_3_Pyramid_State");   
        if(pyramidState != "Y")
        {
            if(mCharType != "Demian")
                return;

            if(mFireMonsterObject != null)
                return;
            
            GameObject playerObject = mPlayController.mPlayerObject;
            GameObject startTile = mCharController.mPlayerStartTile;

            // Both monsters on this map use the same prefab.
            mFireMonsterObject = csGameObjectManager.GetInstance ().GetGameObjectFromPrefabString ("DemianSmallDollBase");
            mFireMonsterObject.transform.parent = mPlayController.mMapContainer.transform;

            csCharacterController playerController = playerObject.GetComponent<csCharacterController>();
            csMonsterNav monsterNav = mFireMonsterObject.GetComponent<csMonsterNav> ();
            monsterNav.enabled = true;
            monsterNav.mTileController = this.gameObject.GetComponent<csTileController>();
            monsterNav.mStartPosition = startTile;
            // The monster starts on the player's start tile, so it enters where the player did.
            mFireMonsterObject.transform.position = monsterNav.mStartPosition.transform.position;

            csMonsterDirection monsterDir = mFireMonsterObject.GetComponent<csMonsterDirection>();
            monsterDir.enabled = true;
            monsterDir.mPlayerObject = playerObject;

            // Saving the flag is what lets CustomStart schedule this monster again on the next
            // visit.
            mInfoController.SetStringData ("Create_Monster_FireMonster", "Y");

            csBGMManager.PlayBGM("BGM_monster");        
            csBGMManager.PlayEffect ("sound_1_16_footstep");
            mPlayController.mSaveState = false;
        }       
    }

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
        monsterNav.enabled = true;
        monsterNav.mTileController = this.gameObject.GetComponent<csTileController>();
        monsterNav.mStartPosition = startTile;
        mDollMonsterObj.transform.position = monsterNav.mStartPosition.transform.position;

        csMonsterDirection monsterDir = mDollMonsterObj.GetComponent<csMonsterDirection>();
        monsterDir.enabled = true;
        monsterDir.mPlayerObject = playerObject;
        // Unlike the fire doll, this one gets mSpecailDie and this controller as its listener.
        monsterDir.mSpecailDie = true;
        monsterDir.mListener = this;

        csBGMManager.PlayBGM("BGM_monster");        
        csBGMManager.PlayEffect ("sound_1_16_footstep");
        mPlayController.mSaveState = false;
    }
}

/*
 * Restores one map from mInfoController flags for each character and re-creates the following rat
 * for Demian. For Priscilla without the watch, the keypad is disabled and a popup leads through
 * the CharPrDie tag to the character's death. Listener also plays a door-slam shake on the Sound
 * tag once the third-floor key is held.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csTileMap_2_6_Controller : csEventTileMapBase
{
    public GameObject mOpenBoxObj;
    public GameObject mChainBoxClose;
    public GameObject mChainBoxOpen;
    /// <summary>
    /// Carries csEvent_2_6_CharMoveSpeed, whose updates Priscilla's start turns off and whose
    /// CharDie the CharPrDie tag calls.
    /// </summary>
    public GameObject mCharSpeedObj;
    public GameObject mBatManObj;
    /// <summary>
    /// Shown only after the pyramid state, when the bat man and the speed object are hidden.
    /// </summary>
    public List<GameObject> mShowObj = new List<GameObject>();

    private GameObject mRatMonsterObject;

    public override void CustomStart()
    {
        if (this.mCharType == "Demian")
        {
            csBGMManager.PlayBGM("BGM_floor2_vanturus_horror_game_menu");
            string tKey = this.mInfoController.GetStringData("Get_item_2_6_3floor_key");
            string tMonster = this.mInfoController.GetStringData("Map_2_3_FollowMonster");
            string tLock = this.mInfoController.GetStringData("Get_item_2_6_chain");
            string tMummyState = this.mInfoController.GetStringData("Map_3_Pyramid_State");
            if (tMummyState == "Y")
            {
                this.mBatManObj.SetActive(false);
                this.mCharSpeedObj.SetActive(false);
                for (int i = 0; i < this.mShowObj.Count; i++)
                {
                    this.mShowObj[i].SetActive(true);
                }
            }
            // Once the chain has been taken, the closed box is swapped for the open one.
            if (tLock == "Y")
            {
                this.mChainBoxClose.SetActive(false);
                this.mChainBoxOpen.SetActive(true);
            }
            if (tMonster == "Y")
            {
                this.CreateMonsterRat();
            }
            if (tKey == "Y")
            {
                this.mOpenBoxObj.SetActive(true);
            }
        }
        else if (this.mCharType == "Priscilla")
        {
            csBGMManager.PlayBGM("BGM_floor_2");  
            string tWatch = this.mInfoController.GetStringData("Get_item_2_10_watch");
            // The speed object's updates are turned off for Priscilla whether or not she has the
            // watch.
            this.mCharSpeedObj.GetComponent<csEvent_2_6_CharMoveSpeed>().mIsUpdate = false;
            if (tWatch != "Y")
            {
                // Without the watch, input is cut before the popup, and the popup's follow-up tag
                // CharPrDie runs the death.
                this.mPlayController.SettingEnableKeyPad(false);
                this.mPlayController.HideKeyPad();
                this.mPlayController.ShowMessagePopup(LO.String("text_2_6_12"), this, "CharPrDie");
            }
        }
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);
        if (_tag == "Sound")
        {
            string tKey = this.mInfoController.GetStringData("Get_item_2_6_3floor_key");
            string tSound = this.mInfoController.GetStringData("Map_2_6_Sound");
            // Plays only while Map_2_6_Sound is not Y and the third-floor key is held, and again
            // each time the tag arrives under those conditions.
            if (tKey == "Y" && tSound != "Y")
            {
                csBGMManager.PlayEffect("sound_3_103_door_slam");
                this.mPlayController.ShakeScreen(false);
            }
        }
        else if (_tag == "RemoveDoneListener")
        {
            this.mPlayController.mSaveState = true;
            csBGMManager.StopEffect("sound_2_10_rat_monster_walk");
        }
        else if(_tag == "CharPrDie")
        {
            // The keypad is hidden again before CharDie runs.
            this.mPlayController.HideKeyPad();
            this.mCharSpeedObj.GetComponent<csEvent_2_6_CharMoveSpeed>().CharDie();
        }
    }

    /// <summary>
    /// Rat at the player's start tile, one per instance. It is skipped for non-Demian characters
    /// and once Map_3_Pyramid_State is Y, and saving stays off until RemoveDoneListener.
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

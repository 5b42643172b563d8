/*
 * Handles the bird tile for both characters as a small state machine in Listener, keyed by tag
 * strings. ACTION picks a message from stored flags and names the next tag. AskDie and AskGet turn
 * that message into a two-choice popup whose answer comes back as CharDie or GetItem with a RESULT
 * entry. ITEMUSE consumes items and writes Use_ and Get_ flags that later ACTION calls read back,
 * so the order in which items are used changes what the bird says. Pr_Msg swaps the intact bird
 * for the broken one after Priscilla's glove message.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class csTileEvent_2_3_Bird : csEventObjectBase
{
    public GameObject mHoleFloor;
    public GameObject mBrakeFloor;

    public GameObject mDefault_Bird;
    public GameObject mBroken_Bird;

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            // Demian's branch splits first on the pyramid flag. Any value other than "Y" leads
            // toward the fatal choice, while "Y" offers the puzzle piece.
            if (mCharType == "Demian")
            {
                string pyramidState = mInfoController.GetStringData("Map_3_Pyramid_State");

                if (pyramidState != "Y")
                {
                    // 사과를 먹었으면
                    if (mInfoController.GetStringData("Use_item_2_5_red_apple") == "Y")
                    {
                        // Reached only after the apple has been used. The red stone flag checked
                        // here is written by the red stone branch of ITEMUSE below.
                        if (mInfoController.GetStringData("Use_MAp_2_3_item_2_3_red_stone") == "Y")
                        {
                            mPlayController.ShowMessagePopup(LO.String("text_2_3_2"), this, "AskDie");
                        }
                        else
                        {
                            mPlayController.ShowMessagePopup(LO.String("text_2_3_5"), this, "AskDie");
                        }
                    }
                    // 사과를 먹지 않음
                    else
                    {
                        mPlayController.ShowMessagePopup(LO.String("text_2_3_2"), this, "AskDie");
                    }
                }
                else
                {
                    // Once Map_2_3_Bird_Pyramid_Item_Get is "Y", ACTION shows nothing, so the
                    // puzzle piece can be taken only once.
                    if (mInfoController.GetStringData("Map_2_3_Bird_Pyramid_Item_Get") != "Y")
                    {
                        mPlayController.ShowMessagePopup(LO.String("text_2_3_4"), this, "AskGet");
                    }
                }
            }
            else if (mCharType == "Priscilla")
            {
                // Priscilla only gets a message here, and which one depends on whether ITEMUSE has
                // set the glove flag.
                if (mInfoController.GetStringData("Use_item_2_2_glove") != "Y")
                {
                    mPlayController.ShowMessagePopup(LO.String("text_2_3_7"), this, "Not");
                }
                else
                {
                    mPlayController.ShowMessagePopup(LO.String("text_2_3_6"), this, "Not");
                }
            }
        }
        else if (_tag == "AskDie")
        {
            List<string> choiceList = new List<string>();
            // Choice order matters: the CharDie branch acts only on RESULT "0", which is expected
            // to match this first entry.
            choiceList.Add(LO.SysString("sys_event_item_get"));
            choiceList.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(choiceList, this, "CharDie");
        }
        else if (_tag == "CharDie")
        {
            // _info must hold a RESULT key, because indexing a Dictionary with a missing key
            // throws KeyNotFoundException.
            string result = _info["RESULT"];
            // Any other result leaves the floor and the character untouched.
            if (result == "0")
            {
                // 레드 스톤 앞 바닥 사라짐
                csBGMManager.PlayEffect("sound_2_51_broken_glass");

                mHoleFloor.SetActive(true);

                mCharController.CharacterDie("Default", 0.5f);
            }
        }
        else if (_tag == "ITEMUSE")
        {
            if (mCharType == "Demian")
            {
                string itemName = _info["ITEM"];
                // Using the apple grants the red stone and marks the apple used in one step.
                // Use_item_2_5_red_apple then changes Demian's ACTION message above.
                if (itemName == "item_2_5_red_apple")
                {
                    csBGMManager.PlayEffect("sound_2_83_breaking");

                    // Brake Floor Background
                    mBrakeFloor.SetActive(true);

                    // Red Stone 획득 처리
                    mInfoController.AddItemCount("item_2_3_red_stone", "1");
                    mInfoController.SetStringData("Get_Map_2_3_item_2_3_red_stone", "Y");

                    // 사과 소비 처리
                    mInfoController.SubItemCount("item_2_5_red_apple", "1");
                    mInfoController.SetStringData("Use_item_2_5_red_apple", "Y");
                }
                else if (itemName == "item_2_3_red_stone")
                {
                    // The red stone works here only after csTileEvent_2_5_Stone has placed it on
                    // the 2_5 map and written this flag. Otherwise using it does nothing and the
                    // stone is kept.
                    if (mInfoController.GetStringData("Use_Map_2_5_item_2_3_red_stone") == "Y")
                    {
                        csBGMManager.PlayEffect("sound_2_83_breaking");
                        // 레드 스톤 소비 처리
                        mInfoController.SubItemCount("item_2_3_red_stone", "1");
                        mInfoController.SetStringData("Use_MAp_2_3_item_2_3_red_stone", "Y");

                        mPlayController.ShowMessagePopup(LO.String("text_2_3_3"), this, "Not");

                        // The key head is added in the same call as the popup request, not from a
                        // follow-up tag.
                        mInfoController.AddItemCount("item_2_2_catcher_room_key_head", "1");
                        mInfoController.SetStringData("Get_item_2_2_catcher_room_key_head", "Y");
                    }
                }
            }
            else if (mCharType == "Priscilla")
            {
                string itemName = _info["ITEM"];
                // The glove must be used before the bucket, because the bucket branch below checks
                // the Use_item_2_2_glove flag written here.
                if (itemName == "item_2_2_glove")
                {
                    csBGMManager.PlayEffect("sound_2_18_crate_break4");
                

                    // 장갑 소비 처리
                    mInfoController.SubItemCount("item_2_2_glove", "1");
                    mInfoController.SetStringData("Use_item_2_2_glove", "Y");

                    // The Pr_Msg tag given to this centre message drives the bird-swap branch at
                    // the end.
                    mPlayController.ShowCenterMessageSingle(LO.String("text_2_3_8"), this, "Pr_Msg", string.Empty);
                }
                else if (itemName == "item_2_4_bucket")
                {
                    // 장갑을 사용했으면
                    if (mInfoController.GetStringData("Use_item_2_2_glove") == "Y")
                    {
                        csBGMManager.PlayEffect("sound_2_19_fxartist_potiondrinklong");
                        // Bucket 소비
                        mInfoController.SubItemCount("item_2_4_bucket", "1");

                        // Bucket Blood 획득
                        mInfoController.AddItemCount("item_2_4_blood_bucket", "1");
                        mInfoController.SetStringData("Get_item_2_4_blood_bucket", "Y");
                    }
                }
            }
        }
        else if (_tag == "AskGet")
        {
            List<string> choiceList = new List<string>();
            choiceList.Add(LO.SysString("sys_event_item_get"));
            choiceList.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(choiceList, this, "GetItem");
        }
        else if (_tag == "GetItem")
        {
            string result = _info["RESULT"];
            if (result == "0")
            {
                // 아이템 획득 처리
                mInfoController.AddItemCount("item_3_6_puzzle_E", "1");
                // This is the flag checked in the ACTION branch. Declining leaves it unset, so the
                // offer repeats.
                mInfoController.SetStringData("Map_2_3_Bird_Pyramid_Item_Get", "Y");
            }
        }
        else if (_tag == "Pr_Msg")
        {
            // Swapping the active objects changes the bird's look. The text_2_3_6 message shown
            // next is the same one ACTION gives Priscilla once the glove flag is set.
            mDefault_Bird.SetActive(false);
            mBroken_Bird.SetActive(true);

            mPlayController.ShowMessagePopup(LO.String("text_2_3_6"), this, "Not");
        }
    }
}

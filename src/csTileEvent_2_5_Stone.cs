/*
 * Acts as one stone slot on the 2_5 map, with mItemKey naming the stone it takes; all of its state
 * lives in flags built from that key. A pickup is allowed only after the magic marble has been
 * taken from the box and used on it. Placing the matching stone shows it and records a
 * Use_Map_2_5_ flag, while any other item kills the character. After each placement, CheckSetStone
 * opens the box view once both the black and red stones are placed, which is also what unlocks
 * csTileEvent_2_5_Box's ACTION.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class csTileEvent_2_5_Stone : csEventObjectBase
{

    public string mItemKey = string.Empty;
	public GameObject mShowObj;
	public GameObject mRedBgObj;

	public GameObject mCloseObj;
	public GameObject mOpenObj;

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            csBGMManager.PlayEffect("sound_2_64_statue");

            // 매직 스톤을 획득했으면...
            string getMagicMarbleState = mInfoController.GetStringData("Get_Map_2_5_item_2_1_magic_marble");
            // Before the marble is taken, ACTION only plays the statue sound.
            if (getMagicMarbleState == "Y")
            {
                string useMagicMarbleState = mInfoController.GetStringData("Use_Map_2_5_item_2_1_magic_marble");
                // 매직 마블을 사용한 상태이면...
                if (useMagicMarbleState == "Y")
                {
                    // 해당 아이템을 이미 획득했는지 체크
                    string getStoneState = mInfoController.GetStringData("Get_Map_2_5_" + mItemKey);
                    // Flag keys are built by prefix: an mItemKey of item_2_2_black_stone gives
                    // Get_Map_2_5_item_2_2_black_stone. Once that is "Y", later ACTIONs skip the
                    // pickup.
                    if (getStoneState != "Y")
                    {
                        csBGMManager.PlayEffect("sound_2_42_pick_up_set_down");

                        mInfoController.AddItemCount(mItemKey, "1");
                        mInfoController.SetStringData("Get_Map_2_5_" + mItemKey, "Y");

                        mShowObj.SetActive(false);
                    }
                }
                else
                {
                    mPlayController.ShowMessagePopup(LO.String("text_2_5_7"), this, "Not");
                }
            }
        }
        else if (_tag == "ITEMUSE")
        {
            string usedItemKey = _info["ITEM"];

            if (usedItemKey == mItemKey)
            {
                csBGMManager.PlayEffect("sound_2_42_pick_up_set_down");

                mShowObj.SetActive(true);

                mInfoController.SubItemCount(mItemKey, "1");
                mInfoController.SetStringData("Use_Map_2_5_" + mItemKey, "Y");

                CheckSetStone();
            }
            else
            {
                // Any item other than mItemKey, not just another stone, is treated as wrong and is
                // fatal.
                mRedBgObj.SetActive(true);

                mCharController.CharacterDie("Default",0.5f);
            }
        }
    }

    private void CheckSetStone()
    {
        string useMapBlack = mInfoController.GetStringData("Use_Map_2_5_item_2_2_black_stone");
        string useMapRed = mInfoController.GetStringData("Use_Map_2_5_item_2_3_red_stone");

        // The two flags are written by different Stone instances, so whichever stone is placed
        // second opens the box.
        if (useMapBlack == "Y" && useMapRed == "Y")
        {
            csBGMManager.PlayEffect("sound_1_53_box_open2");
        
            mCloseObj.SetActive(false);
            mOpenObj.SetActive(true);
        }
    }
}

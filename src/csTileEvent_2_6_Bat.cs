/*
 * Chains message callbacks after Priscilla uses item_2_10_shot_sword on the bat, then hands off to
 * the shared death sequence. NextMsg grants the bat eye. NextMsg_1 removes the watch and starts
 * the timer UI with 5. The timer's CharDie tag then hides the keypad and calls mCharDie.CharDie.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class csTileEvent_2_6_Bat : csEventObjectBase
{
    public csEvent_2_6_CharMoveSpeed mCharDie;

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {

        }
        else if (_tag == "ITEMUSE")
        {
            if (mCharType == "Priscilla")
            {
                string itemName = _info["ITEM"];
                if (itemName == "item_2_10_shot_sword")
                {
                    csBGMManager.PlayEffect("sound_2_45_strike");

                    // 아이템 소비 처리
                    mInfoController.SubItemCount("item_2_10_shot_sword", "1");

                    mPlayController.ShowCenterMessageSingle(LO.String("text_2_6_15"), this, "NextMsg", string.Empty);
                }
            }
        }
        else if (_tag == "NextMsg")
        {
            mPlayController.ShowMessagePopup(LO.String("text_2_6_16"), this, "NextMsg_1");
            mInfoController.AddItemCount("item_2_6_bat_eye", "1");
            // The bat eye flag also changes how csTileEvent_2_3_Door responds to Priscilla.
            mInfoController.SetStringData("Get_item_2_6_bat_eye", "Y");
        }
        else if (_tag == "NextMsg_1")
        {
            csBGMManager.PlayEffect("sound_2_30_crack");

            mPlayController.ShowMessagePopup(LO.String("text_2_6_17"), this, "Not");

            mInfoController.SubItemCount("item_2_10_watch", "1");
            mInfoController.SetStringData("Use_item_2_10_watch", "Y");
            
            // When the CharDie tag comes back, the keypad is hidden before the camera sequence
            // starts, as it is in the move-speed check.
            mPlayController.ShowTimerUI(5, this, "CharDie");
        }
        else if (_tag == "CharDie")
        {
            mPlayController.HideKeyPad();
            mCharDie.CharDie();
        }
    }
}

/*
 * Offers the bucket to Priscilla through a message, a two-choice popup and a RESULT check; Demian
 * only ever gets a plain message. The Get_item_2_4_bucket flag written on acceptance switches
 * Priscilla's ACTION message, so the offer keeps appearing until the bucket is taken.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class csTileEvent_2_4_Bucket : csEventObjectBase
{
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            // The sound plays on every ACTION for either character, before the message is chosen.
            csBGMManager.PlayEffect("sound_2_20_fxauthor_wooden_panel");

            if (mCharType == "Demian")
            {
                mPlayController.ShowMessagePopup(LO.String("text_2_4_13"), this, "Not");
            }
            else if (mCharType == "Priscilla")
            {
                if (mInfoController.GetStringData("Get_item_2_4_bucket") != "Y")
                {
                    mPlayController.ShowMessagePopup(LO.String("text_2_4_16"), this, "AskGet");
                }
                else
                {
                    mPlayController.ShowMessagePopup(LO.String("text_2_4_13"), this, "Not");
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
                mInfoController.AddItemCount("item_2_4_bucket", "1");
                mInfoController.SetStringData("Get_item_2_4_bucket", "Y");
                csBGMManager.PlayEffect("sound_2_24_laugh_comic");
            }
        }
    }
}

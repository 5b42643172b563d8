/*
 * Gives Demian the art knife through the ask-and-confirm chain. ACTION shows a message tagged
 * AskGet, AskGet shows two choices, and GetItem adds the knife on RESULT "0". After the
 * Get_item_2_4_art_knife flag is set, Demian sees the same text_2_4_14 message as Priscilla.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class csTileEvent_2_4_Easel : csEventObjectBase
{
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            csBGMManager.PlayEffect("sound_2_20_fxauthor_wooden_panel");

            if (mCharType == "Demian")
            {
                if (mInfoController.GetStringData("Get_item_2_4_art_knife") == "Y")
                {
                    mPlayController.ShowMessagePopup(LO.String("text_2_4_14"), this, "Not");
                }
                else
                {
                    mPlayController.ShowMessagePopup(LO.String("text_2_4_10"), this, "AskGet");
                }
            }
            else if (mCharType == "Priscilla")
            {
                mPlayController.ShowMessagePopup(LO.String("text_2_4_14"), this, "Not");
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
                mInfoController.AddItemCount("item_2_4_art_knife", "1");
                mInfoController.SetStringData("Get_item_2_4_art_knife", "Y");
            }
        }
    }
}

/*
 * Lets either character pick the apple once. While Get_item_2_5_red_apple is not "Y", ACTION plays
 * a sound and starts the ask-and-confirm chain; after that, ACTION does nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class csTileEvent_2_5_Apple : csEventObjectBase
{

    public GameObject mAppleObj;

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            if (mInfoController.GetStringData("Get_item_2_5_red_apple") != "Y")
            {
                csBGMManager.PlayEffect("sound_2_26_apple_flicking");

                mPlayController.ShowMessagePopup(LO.String("text_2_5_3"), this, "AskGet");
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
                mInfoController.AddItemCount("item_2_5_red_apple", "1");
                mInfoController.SetStringData("Get_item_2_5_red_apple", "Y");

                // Hiding mAppleObj takes the apple out of view, and the flag set just above keeps
                // it from being offered again.
                mAppleObj.SetActive(false);
            }
        }
    }
}

/*
 * Shows Demian a message chosen per instance after he confirms a two-choice prompt, while
 * Priscilla only sees a fixed text.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class csTileEvent_2_4_Msg : csEventObjectBase
{
    /// <summary>
    /// The localization key shown by the Con branch. It is a public field, so each instance can
    /// point at different text.
    /// </summary>
    public string mMsgKey = string.Empty;

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            csBGMManager.PlayEffect("sound_2_64_statue");

            if (mCharType == "Demian")
            {
                mPlayController.ShowMessagePopup(LO.String("text_2_4_1"), this, "AskCon");
            }
            else if (mCharType == "Priscilla")
            {
                mPlayController.ShowMessagePopup(LO.String("text_2_4_15"), this, "Not");
            }
        }
        else if (_tag == "AskCon")
        {
            List<string> choiceList = new List<string>();
            choiceList.Add(LO.SysString("sys_event_confirmation"));
            choiceList.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(choiceList, this, "Con");
        }
        else if (_tag == "Con")
        {
            string result = _info["RESULT"];
            if (result == "0")
            {
                // Only the first choice, RESULT "0", shows the message. The centre message's Not
                // tag has no branch here, so the flow ends there.
                mPlayController.ShowCenterMessageSingle(LO.String(mMsgKey), this, "Not", string.Empty);
            }
        }
    }
}

/*
 * Runs the 2_6 box. For Demian it offers the chain once the pyramid flag is "Y"; otherwise it
 * shows a message whose follow-up tag triggers the shared death sequence through mCharDieCom.
 * Priscilla always finds it locked. Taking the chain swaps mHideObj for mShowObj, records the flag
 * and shows a character message with a portrait.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class csTileEvent_2_6_Box : csEventObjectBase
{
    public csEvent_2_6_CharMoveSpeed mCharDieCom;
	
	public GameObject mHideObj;
	public GameObject mShowObj;
	
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            if (mCharType == "Demian")
            {
                // Any pyramid value other than "Y" counts as off and leads to death.
                string pyramidState = mInfoController.GetStringData("Map_3_Pyramid_State");

                /// 피라미드 스위치가 켜지면...     
                if (pyramidState == "Y")
                {
                    // 체인을 얻을 수 있음..
                    if (mInfoController.GetStringData("Get_item_2_6_chain") != "Y")
                    {
                        // Once the chain flag is set, ACTION for Demian with the pyramid on shows
                        // nothing at all.
                        csBGMManager.PlayEffect("sound_1_53_box_open2");
                        
                        mPlayController.ShowMessagePopup(LO.String("text_2_6_5"), this, "AskGet");
                    }

                }
                // 피라미드 스위치가 꺼져 있으면...
                else
                {
                    csBGMManager.PlayEffect("sound_2_33_box_lock");

                    // The CharDie tag here is handled below and reuses
                    // csEvent_2_6_CharMoveSpeed.CharDie, so the camera turns to the monster eye as
                    // in the speed check.
                    mPlayController.ShowMessagePopup(LO.String("text_2_6_10"), this, "CharDie");
                }
            }
            else if (mCharType == "Priscilla")
            {
                csBGMManager.PlayEffect("sound_2_33_box_lock");

                mPlayController.ShowMessagePopup(LO.String("text_2_6_13"), this, "Not");
            }
        }
        else if (_tag == "CharDie")
        {
            // 캐릭터 한대 맞고 죽는 처리
            mCharDieCom.CharDie();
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
            // Any RESULT other than "0" leaves the box closed and the chain offer open for the
            // next ACTION.
            if (result == "0")
            {
                

                csBGMManager.PlayEffect("sound_1_53_box_open2");
				
				
				mHideObj.SetActive(false);
				mShowObj.SetActive(true);
				
				// 체인 획득 처리
				mInfoController.AddItemCount("item_2_6_chain", "1");
				mInfoController.SetStringData("Get_item_2_6_chain", "Y");

                mPlayController.ShowCharacterMessagePopup(LO.String("text_2_6_18"), "ui_gameplay_demian1_basic", this, "Not");
            }
        }
    }
}

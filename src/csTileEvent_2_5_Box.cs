/*
 * Runs the colour box on the 2_5 map, a puzzle shared with csTileEvent_2_5_Stone through string
 * flags. The box stays locked until both the black and red stones have been placed, and then it
 * offers the magic marble once. Taking the marble empties the box, shows the gray stone objects
 * and rewrites each stone message to text_2_5_7. Using the marble when Use_item_2_1_magic_marble
 * is "Y" closes the box again and brings back the black and red stones in place of the first two
 * gray ones.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class csTileEvent_2_5_Box : csEventObjectBase
{

    public GameObject mOpenObj;
    public GameObject mOpenEmptyObj;
    public GameObject mCloseObj;
    public GameObject mColorStoneObj;
    public GameObject mBlackStoneObj;
    public GameObject mRedStoneObj;
    public List<GameObject> mGrayStoneObj = new List<GameObject>();

    public List<csEventInfoMessage> mStoneMsg = new List<csEventInfoMessage>();

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            string blackStone = mInfoController.GetStringData("Use_Map_2_5_item_2_2_black_stone");
            string redStone = mInfoController.GetStringData("Use_Map_2_5_item_2_3_red_stone");

            // 블랙 스톤, 레드 스톤 획득
            if (blackStone == "Y" && redStone == "Y")
            {
                // The checks run in order. If the marble is not yet taken, it is offered; if taken
                // but not used on the box, text_2_5_9 shows; if used, the locked message returns.
                string getMagicMarbleState = mInfoController.GetStringData("Get_Map_2_5_item_2_1_magic_marble");
                if (getMagicMarbleState == "Y")
                {
                    string state = mInfoController.GetStringData("Use_Map_2_5_item_2_1_magic_marble");
                    if (state == "Y")
                    {
                        csBGMManager.PlayEffect("sound_2_33_box_lock");

                        mPlayController.ShowMessagePopup(LO.SysString("sys_event_close1"), this, "Not");

                    }
                    else
                    {
                        mPlayController.ShowMessagePopup(LO.String("text_2_5_9"), this, "Not");
                    }
                }
                else
                {
                    mPlayController.ShowMessagePopup(LO.String("text_2_5_8"), this, "AskGet");
                }
            }
            else
            {
                csBGMManager.PlayEffect("sound_2_33_box_lock");

                // 닫혀 있음
                mPlayController.ShowMessagePopup(LO.SysString("sys_event_close1"), this, "Not");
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
            // Only RESULT "0" opens the box; any other answer leaves every object and flag as it
            // was.
            if (result == "0")
            {
                csBGMManager.PlayEffect("sound_1_53_box_open2");

                // Of the box state objects, only the open empty one is left active.
                mColorStoneObj.SetActive(false);
                mOpenEmptyObj.SetActive(true);
                mOpenObj.SetActive(false);
                mCloseObj.SetActive(false);

                // 매직 마블 획득 처리
                mInfoController.AddItemCount("item_2_1_magic_marble", "1");
                mInfoController.SetStringData("Get_Map_2_5_item_2_1_magic_marble", "Y");

                // 회색 상자 보임
                for (int i = 0; i < mGrayStoneObj.Count; ++i)
                {
                    // Every entry of mGrayStoneObj is shown, however many are assigned.
                    mGrayStoneObj[i].SetActive(true);
                }

                // Stone 획득할 수 없음
                for (int i = 0; i < mStoneMsg.Count; ++i)
                {
                    // Rewrites the message key held by each csEventInfoMessage, so those stones
                    // show text_2_5_7 from now on.
                    mStoneMsg[i].mMessage = "text_2_5_7";
                }
                csBGMManager.PlayEffect("sound_2_27_magic2");
            }
        }
        else if (_tag == "ITEMUSE")
        {
            string usedItemKey = _info["ITEM"];

            // 아이템 체크
            if (usedItemKey == "item_2_1_magic_marble")
            {
                // The box reacts only if this flag is already "Y"; otherwise using the marble here
                // changes nothing and consumes nothing.
                string usedMagicMarble = mInfoController.GetStringData("Use_item_2_1_magic_marble");

                if (usedMagicMarble == "Y")
                {
                    // The Use_Map_2_5 marble flag written below is what csTileEvent_2_5_Stone
                    // checks before allowing a pickup, and what turns this class's ACTION into the
                    // locked message.
                    csBGMManager.PlayEffect("sound_2_25_close_box");

                    // 닫힌 컬러 상자
                    mCloseObj.SetActive(true);
                    mOpenEmptyObj.SetActive(false);
                    mOpenObj.SetActive(false);

                    // 매직 마블 사용 처리
                    mInfoController.SetStringData("Use_Map_2_5_item_2_1_magic_marble", "Y");

                    // 매직 마블 상자 사용 중지
                    mInfoController.SubItemCount("item_2_1_magic_marble", "1");

					// 블랙 스톤 보임
					mBlackStoneObj.SetActive(true);
					
					// 레드 스톤 보임
					mRedStoneObj.SetActive(true);
					
					// 회색 상자 숨김
					mGrayStoneObj[0].SetActive(false);
					// Indexes 0 and 1 need mGrayStoneObj to hold at least two entries, or
					// ArgumentOutOfRangeException is thrown. Only these two are hidden, even if
					// GetItem showed more.
					mGrayStoneObj[1].SetActive(false);
					
                    csBGMManager.PlayEffect("sound_2_27_magic2");

				}
			}
        }
    }
}

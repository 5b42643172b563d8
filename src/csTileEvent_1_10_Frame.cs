/*
 * Runs the frame's dialogue as a chain of tags, where each popup is given this object and the tag
 * of the branch below that continues it. Before Use_item_3_2_girl_picture is "Y", the player may
 * read the frame and receive the first-floor corridor key. After it is "Y", the player may take
 * the scissors instead. The Get_ flags set with SetStringData keep each item from being given a
 * second time.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_1_10_Frame : csEventObjectBase
{ 
  // 액션 이벤트.
  public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
  {
    base.Listener (_tag, _info);
    if (_tag == "ACTION") {
      csBGMManager.PlayEffect("sound_1_31_frame");
      string ret = this.mInfoController.GetStringData ("Use_item_3_2_girl_picture");
      // Any value other than "Y" counts as not done.
      if (ret != "Y") {
        this.mPlayController.ShowMessagePopup(LO.String("text_1_10_4"), this, "AskRead");
      } else {  // 액자 정답을 찾았을 떄.
        string ret2 = this.mInfoController.GetStringData("Get_item_1_10_scissors");
        if (ret2 != "Y") {
          this.mPlayController.ShowMessagePopup(LO.String("text_1_10_10"), this, "AskGet");
        } else {
          this.mPlayController.ShowMessagePopup(LO.String("text_1_10_11"), this, "Not");
        }
      }
    } else if (_tag == "AskRead") {
      var menuList = new List<string>();
      menuList.Add(LO.SysString("sys_event_read"));
      menuList.Add(LO.SysString("sys_event_nothing"));
      this.mPlayController.ShowActionPopup(menuList, this, "ReadMsg");        
    } else if (_tag == "ReadMsg") {
      // _info must hold RESULT; only "0" (the first menu entry, read) goes on, and any other
      // choice ends the chain here.
      string resultString = _info["RESULT"];
      if (resultString == "0") {
        string checkStr = this.mInfoController.GetStringData ("Get_item_1_10_1floor_corridor_key");
        // Both branches show text_1_10_5, but only while the key has not been taken does the chain
        // go on to NextMsg, which grants it.
        if (checkStr != "Y") {
          this.mPlayController.ShowCenterMessageSingle(LO.String("text_1_10_5"), this, "NextMsg", string.Empty);
        } else {
          this.mPlayController.ShowCenterMessageSingle(LO.String("text_1_10_5"), this, "Not", string.Empty);
        }
      }
    } else if (_tag == "NextMsg") {
      this.mPlayController.ShowMessagePopup(LO.String("text_1_10_6"), this, "Not");
      // The item count and the Get_ flag are set together; the flag is what ReadMsg checks on
      // later reads.
      this.mInfoController.AddItemCount("item_1_10_1floor_corridor_key", "1");
      this.mInfoController.SetStringData("Get_item_1_10_1floor_corridor_key", "Y");
    } else if (_tag == "AskGet") {
      var menuList = new List<string>();
      menuList.Add(LO.SysString("sys_event_item_get"));
      menuList.Add(LO.SysString("sys_event_nothing"));
      this.mPlayController.ShowActionPopup(menuList, this, "GetItem");        
    } else if (_tag == "GetItem") {
      string resultString = _info["RESULT"];
      // Only "0" grants the scissors, and the flag it sets switches ACTION to text_1_10_11 from
      // then on.
      if (resultString == "0") {
        this.mInfoController.AddItemCount("item_1_10_scissors", "1");
        this.mInfoController.SetStringData("Get_item_1_10_scissors", "Y");
      }
    }
  } 
 
}

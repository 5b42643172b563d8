/*
 * Lets Priscilla take item_1_5_nohead_doll through a chain of steps. ACTION shows text_1_4_17,
 * AskCon offers a confirm menu, Con shows text_1_4_18, AskGet offers a take menu, and GetItem
 * grants the doll. Demian gets nothing here.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_1_4_Table : csEventObjectBase
{ 
  // 액션 이벤트.
  public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
  {
    base.Listener (_tag, _info);
    if (_tag == "ACTION") {
      if (this.mCharType == "Priscilla") {
        string ret = this.mInfoController.GetStringData ("Get_item_1_5_nohead_doll");
        // After the Get_ flag is "Y", ACTION no longer starts the chain.
        if (ret != "Y") {
          this.mPlayController.ShowMessagePopup(LO.String("text_1_4_17"), this, "AskCon");
        }
      }
    } else if (_tag == "AskCon") {
      var menuList = new List<string>();
      menuList.Add(LO.SysString("sys_event_confirmation"));
      menuList.Add(LO.SysString("sys_event_nothing"));
      this.mPlayController.ShowActionPopup(menuList, this, "Con");        
    } else if (_tag == "Con") {
      string resultString = _info["RESULT"];
      // Only "0" moves on; any other choice ends the chain with no popup, and ACTION can start it
      // again.
      if (resultString == "0") {
        this.mPlayController.ShowMessagePopup(LO.String("text_1_4_18"), this, "AskGet");
      }
    } else if (_tag == "AskGet") {
      var menuList = new List<string>();
      menuList.Add(LO.SysString("sys_event_item_get"));
      menuList.Add(LO.SysString("sys_event_nothing"));
      this.mPlayController.ShowActionPopup(menuList, this, "GetItem");       
    } else if (_tag == "GetItem") {
      string resultString = _info["RESULT"];
      if (resultString == "0") {
        this.mInfoController.AddItemCount("item_1_5_nohead_doll", "1");
        this.mInfoController.SetStringData("Get_item_1_5_nohead_doll", "Y");
      }
    }
  }
}

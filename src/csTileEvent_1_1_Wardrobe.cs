/*
 * Handles the wardrobe for two characters, and Priscilla only ever gets text_1_1_2. For Demian,
 * using item_1_2_rusty_sword cuts the wardrobe open, consumes the sword, hides mHideObj and leads
 * to the AskGet menu. Later actions offer puzzle3 again until it is taken, then show text_1_1_9.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_1_1_Wardrobe : csEventObjectBase
{ 
  public GameObject mHideObj;
  
  // 액션 이벤트.
  public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
  {
    base.Listener (_tag, _info);
    
    if (_tag == "ACTION") {
      csBGMManager.PlayEffect("sound_1_66_wardrobe_close");
      if (this.mCharType == "Demian") {
        string ret = this.mInfoController.GetStringData ("Use_item_1_2_rusty_sword");
        if (ret == "Y") {
          string ret2 = this.mInfoController.GetStringData ("Get_item_1_1_puzzle3");
          if (ret2 != "Y") {
            // Calls its own AskGet branch directly with no _info, which works because AskGet reads
            // none; this skips the message and goes straight to the menu.
            this.Listener("AskGet");
          } else {
            this.mPlayController.ShowMessagePopup(LO.String("text_1_1_9"), this, "Not");
          }
        } else {
          this.mPlayController.ShowMessagePopup(LO.String("text_1_1_2"), this, "Not");
        }
      } else if (this.mCharType == "Priscilla") {
        this.mPlayController.ShowMessagePopup(LO.String("text_1_1_2"), this, "Not");
      }
    }
    if (_tag == "ITEMUSE") {
      string itemKey = _info["ITEM"];
      // The sword works only for Demian; if Priscilla uses it, this branch does nothing.
      if (itemKey == "item_1_2_rusty_sword" && this.mCharType == "Demian") {
        csBGMManager.PlayEffect("sound_1_15_jun_hayashi_cutting_cabbage");
        var msgList = new List<string>();
        msgList.Add(LO.String("text_1_1_8"));
        msgList.Add(LO.String("text_1_1_10"));
        this.mPlayController.ShowUserMessagePopup(msgList, this, "AskGet");
        // The sword is consumed and its Use_ flag set right after the popup is shown, so ACTION
        // finds the flag from then on.
        this.mInfoController.SubItemCount("item_1_2_rusty_sword", "1");
        this.mInfoController.SetStringData("Use_item_1_2_rusty_sword", "Y");
        this.mHideObj.SetActive(false);
      }
    }    
    
    if (_tag == "AskGet") {
      var menuList = new List<string>();
      menuList.Add(LO.SysString("sys_event_item_get"));
      menuList.Add(LO.SysString("sys_event_nothing"));
      this.mPlayController.ShowActionPopup(menuList, this, "GetItem");    
    }
    
    if (_tag == "GetItem") {
      string resultString = _info["RESULT"];
      // Only "0" grants puzzle3; declining leaves the Get_ flag unset, so ACTION offers it again.
      if (resultString == "0") {
        this.mInfoController.AddItemCount("item_1_1_puzzle3", "1");
        this.mInfoController.SetStringData("Get_item_1_1_puzzle3", "Y");
      }
    }
    
  }
}

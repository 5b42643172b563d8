/*
 * Demian can inspect the tea set, confirm, and take item_1_4_puzzle1. Taking it swaps mHideObj for
 * mShowObj and sets the Get_ flag, so the offer stops. Priscilla only sees text_1_4_16. The teacup
 * sound plays on every ACTION, even when no popup follows.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_1_4_TeaSet : csEventObjectBase
{ 
  /// <summary>
  /// Hidden when the piece is taken, in the same step that shows mShowObj.
  /// </summary>
  public GameObject mHideObj;
  public GameObject mShowObj;
  
  // 액션 이벤트.
  public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
  {
    base.Listener (_tag, _info);
    if (_tag == "ACTION") {
      csBGMManager.PlayEffect("sound_1_72_teacup");
      if (this.mCharType == "Demian") {
        string ret = this.mInfoController.GetStringData ("Get_item_1_4_puzzle1");
        if (ret != "Y") {
          this.mPlayController.ShowMessagePopup(LO.String("text_1_4_4"), this, "AskCheck");
        }
      } else if (this.mCharType == "Priscilla") {
        this.mPlayController.ShowMessagePopup(LO.String("text_1_4_16"), this, "Not");
      } 
    } else if (_tag == "AskCheck") {
      // Checked by character again, so the menu only opens for Demian.
      if (this.mCharType == "Demian") {
        var menuList = new List<string>();
        menuList.Add(LO.SysString("sys_event_confirmation"));
        menuList.Add(LO.SysString("sys_event_nothing"));
        this.mPlayController.ShowActionPopup(menuList, this, "Con_Item");   
      }
    } else if (_tag == "Con_Item") {
      string resultString = _info["RESULT"];
      // Only "0" leads to the take offer, and GetItem applies the same rule to the take menu.
      if (resultString == "0") {
        this.mPlayController.ShowMessagePopup(LO.String("text_1_4_5"), this, "AskGet");
      }     
    } else if (_tag == "AskGet") {
      var menuList = new List<string>();
      menuList.Add(LO.SysString("sys_event_item_get"));
      menuList.Add(LO.SysString("sys_event_nothing"));
      this.mPlayController.ShowActionPopup(menuList, this, "GetItem");       
    } else if (_tag == "GetItem") {
      string resultString = _info["RESULT"];
      if (resultString == "0") {
        csBGMManager.PlayEffect("sound_1_40_bone_crack");
        this.mHideObj.SetActive(false);
        this.mInfoController.AddItemCount("item_1_4_puzzle1", "1");
        this.mInfoController.SetStringData("Get_item_1_4_puzzle1", "Y");
        this.mShowObj.SetActive(true);
      }
    }
  }
}

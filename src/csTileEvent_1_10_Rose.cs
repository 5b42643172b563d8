/*
 * Handles the glass cabinet that holds the blood rose. Looking at it before the rose is taken
 * plays a click and a message. Using item_1_9_glass_key on it breaks the glass, hides mHideObj,
 * swaps the key for the rose and records both flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_1_10_Rose : csEventObjectBase
{ 
  public GameObject mHideObj;
  
  // 액션 이벤트.
  public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
  {
    base.Listener (_tag, _info);
    if (_tag == "ACTION") {
      string ret = this.mInfoController.GetStringData ("Get_item_1_10_blood_rose");
      // Once Get_item_1_10_blood_rose is "Y", ACTION does nothing here.
      if (ret != "Y") {
        csBGMManager.PlayEffect("sound_1_57_glass_clicks");
        this.mPlayController.ShowMessagePopup(LO.String("text_1_10_8"), this, "Not");
      }
    } 
    if (_tag == "ITEMUSE") {
      string itemKey = _info["ITEM"];
      if (itemKey == "item_1_9_glass_key") {
        csBGMManager.PlayEffect("sound_1_55_glass_break");
        this.mHideObj.SetActive(false);
        this.mInfoController.SubItemCount(itemKey, "1");
        this.mInfoController.SetStringData("Use_item_1_9_glass_key", "Y");
        this.mInfoController.AddItemCount("item_1_10_blood_rose", "1");
        this.mInfoController.SetStringData("Get_item_1_10_blood_rose", "Y");
        this.mPlayController.ShowMessagePopup(LO.String("text_1_10_1"), this, "Not");
      }
    }
  }
}

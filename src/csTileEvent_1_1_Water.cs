/*
 * Shows a waterdrop message on ACTION. Using item_1_2_empty_vase here swaps it for
 * item_1_1_holywater_vase and sets both the Use_ and Get_ flags, with a sound but no message.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_1_1_Water : csEventObjectBase
{ 
  // 액션 이벤트.
  public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
  {
    base.Listener (_tag, _info);
    
    if (_tag == "ACTION") {
      csBGMManager.PlayEffect("sound_1_12_bluefinch_waterdrop");
      this.mPlayController.ShowMessagePopup(LO.String("text_1_1_12"), this, "Not");
    }
    
    if (_tag == "ITEMUSE") {
      string itemKey = _info["ITEM"];
      // Any other item used here is ignored.
      if (itemKey == "item_1_2_empty_vase") {
	    csBGMManager.PlayEffect("sound_3_44_honey_get");
        this.mInfoController.SubItemCount(itemKey, "1");
        this.mInfoController.SetStringData("Use_item_1_2_empty_vase", "Y");
        this.mInfoController.AddItemCount("item_1_1_holywater_vase", "1");
        this.mInfoController.SetStringData("Get_item_1_1_holywater_vase", "Y");
      }
    }
  }
}

/*
 * This door never opens from this class. ACTION shows text_1_3_1 with a portrait chosen by the
 * character, and using item_0_0_magiclens sends Demian_Ending_5 to the ending controller.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_1_3_DownDoor : csEventObjectBase
{ 
  // 액션 이벤트.
  public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
  {
    base.Listener (_tag, _info);
    
    if (_tag == "ACTION") {
      if (this.mCharType == "Demian") {
        string ret = this.mInfoController.GetStringData ("Map_3_3_Animation_Second");
        // For Demian, the portrait changes from demian1 to demian2 once Map_3_3_Animation_Second
        // is "Y".
        if (ret != "Y") {
          this.mPlayController.ShowCharacterMessagePopup(LO.String("text_1_3_1"), "ui_gameplay_demian1_upset", this, "Not");
        } else {
          this.mPlayController.ShowCharacterMessagePopup(LO.String("text_1_3_1"), "ui_gameplay_demian2_upset", this, "Not");
        }
      } else if (this.mCharType == "Priscilla") {
        this.mPlayController.ShowCharacterMessagePopup(LO.String("text_1_3_1"), "ui_gameplay_priscilla2_basic", this, "Not");
      }
    }
    
    if (_tag == "ITEMUSE") {
      string itemKey = _info["ITEM"];
      // There is no character check here, so the lens triggers this ending for whoever uses it.
      if (itemKey == "item_0_0_magiclens") {
        this.mPlayController.mEndingController.Listener("Demian_Ending_5");        
      }
    }
  }
}

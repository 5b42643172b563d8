/*
 * Handles a door locked until item_1_5_2floor_key is used. ACTION shows a locked message while
 * Use_item_1_5_2floor_key is not "Y". Using the key consumes it, sets that flag and sets the
 * mEventType of the csItemHaveEvent on this GameObject to "DOOR".
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_1_2_Door : csEventObjectBase
{ 
  // 액션 이벤트.
  public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
  {
    base.Listener (_tag, _info);
    
    if (_tag == "ACTION") {
      string ret = this.mInfoController.GetStringData ("Use_item_1_5_2floor_key");
      if (ret != "Y") {
        csBGMManager.PlayEffect("sound_0_19_door_lock_already");
        this.mPlayController.ShowMessagePopup(LO.SysString("sys_event_close1"), this, "Not");
      }   
    } else if (_tag == "ITEMUSE") {
      // _info must carry ITEM; any other item is ignored.
      string keyItem = _info["ITEM"];
      
      if (keyItem == "item_1_5_2floor_key") {
        csBGMManager.PlayEffect("sound_0_17_door_lock_open");
        
        var haveEvent = this.gameObject.GetComponent<csItemHaveEvent>();
        haveEvent.mEventType = "DOOR";
        this.mInfoController.SubItemCount(keyItem, "1");
        this.mInfoController.SetStringData("Use_item_1_5_2floor_key", "Y");
      }
    }
  }
}

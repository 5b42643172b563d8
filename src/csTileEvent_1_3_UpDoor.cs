/*
 * Handles a door locked by item_1_1_room4_key. Until the key is used, Demian gets a whisper and a
 * two-step message. Using the key consumes it and turns the csItemHaveEvent on the same GameObject
 * into a "DOOR" event.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_1_3_UpDoor : csEventObjectBase
{ 
  // 액션 이벤트.
  public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
  {
    base.Listener (_tag, _info);
    
    if (_tag == "ACTION") {
      if (this.mCharType == "Demian") {
        string ret = this.mInfoController.GetStringData ("Use_item_1_1_room4_key");
        // After the key is used, and for Priscilla at any time, ACTION shows nothing from this
        // class.
        if (ret != "Y") {
          csBGMManager.PlayEffect("sound_0_100_whisper");
          this.mPlayController.ShowMessagePopup(LO.String("text_1_3_6"), this, "DemianMsg");
        }
      }      
    } else if (_tag == "DemianMsg") {
        this.mPlayController.ShowCharacterMessagePopup(LO.SysString("sys_event_q2"), "ui_gameplay_demian1_hate", this, "Not");
    } else if (_tag == "ITEMUSE") {
      string keyItem = _info["ITEM"];
      
      if (keyItem == "item_1_1_room4_key") {   
		csBGMManager.PlayEffect("sound_0_17_door_lock_open");
        
        // Needs a csItemHaveEvent component on this GameObject; setting its mEventType is what
        // changes how the door behaves from here on.
        var haveEvent = this.gameObject.GetComponent<csItemHaveEvent>();
        haveEvent.mEventType = "DOOR";
        this.mInfoController.SubItemCount(keyItem, "1");
        this.mInfoController.SetStringData("Use_item_1_1_room4_key", "Y");
      }
    }
  }
}

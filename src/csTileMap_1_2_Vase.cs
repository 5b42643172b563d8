/*
 * Lets Demian pick up the empty vase. ACTION plays a sound and shows text_1_2_4 until
 * Get_item_1_2_empty_vase is "Y", AskGet opens the take menu, and choosing "0" hides mVaseObj and
 * adds item_1_2_empty_vase. Priscilla only sees text_1_4_1.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_1_2_Vase : csEventObjectBase
{ 
  public GameObject mVaseObj;
  
  // 액션 이벤트.
  public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
  {
    base.Listener (_tag, _info);
    
    if (_tag == "ACTION") {
      if (this.mCharType == "Demian") {
        string ret = this.mInfoController.GetStringData ("Get_item_1_2_empty_vase");
        if (ret != "Y") {
          csBGMManager.PlayEffect("sound_1_67_vase");
          this.mPlayController.ShowMessagePopup(LO.String("text_1_2_4"), this, "AskGet");
        }
      } else if (this.mCharType == "Priscilla") {
        this.mPlayController.ShowMessagePopup(LO.String("text_1_4_1"), this, "Not");
      }
    }
    
    if (_tag == "AskGet") {
      // Checked again, so only Demian gets the menu even if AskGet arrives while playing
      // Priscilla.
      if (this.mCharType == "Demian") {
        var menuList = new List<string>();
        menuList.Add(LO.SysString("sys_event_item_get"));
        menuList.Add(LO.SysString("sys_event_nothing"));
        this.mPlayController.ShowActionPopup(menuList, this, "GetItem");       
      }
    }
    
    if (_tag == "GetItem") {
      string resultString = _info["RESULT"];
      if (resultString == "0") {
        // The vase object is hidden and the flag set in the same step, so the scene and the ACTION
        // check agree.
        this.mVaseObj.SetActive(false);
        this.mInfoController.SetStringData("Get_item_1_2_empty_vase", "Y");
        this.mInfoController.AddItemCount("item_1_2_empty_vase", "1");
      }
    }
  }
}

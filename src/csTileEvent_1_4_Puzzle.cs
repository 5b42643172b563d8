/*
 * Runs a puzzle in which three pieces are placed one at a time, and each instance accepts only the
 * piece named in mItemKey. Placing the right piece shows mShowObj, consumes the piece and sets
 * "Use_" + mItemKey. CheckItem then finishes the puzzle once all three Use_ flags are "Y". Placing
 * either of the other two pieces kills the character. Later, for Demian with Map_3_Pyramid_State
 * set, the same object gives out the R, E and D pieces once and notifies mListener with
 * "Puzzle_Get".
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_1_4_Puzzle : csEventObjectBase
{
  public GameObject mShowObj;
  /// <summary>
  /// Receives "Puzzle_Get" after the pyramid pieces are taken.
  /// </summary>
  public csEventReceiver mListener;
  
  // 아래는 홀로그램 오브젝트 때문에 추가.
  public GameObject mShowObj_1;
  public GameObject mShowObj_2;  
  
  /// <summary>
  /// Set per instance, and the Use_ flag name is built from it, so it must be item_1_4_puzzle1,
  /// item_1_5_puzzle2 or item_1_1_puzzle3 for CheckItem to ever pass.
  /// </summary>
  public string mItemKey = string.Empty;
  // 액션 이벤트.
  public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
  {
    base.Listener (_tag, _info);
    if (_tag == "ACTION") {
      csBGMManager.PlayEffect("sound_1_44_wood_pan");
      if (this.mCharType == "Demian") {
        string stateStr = this.mInfoController.GetStringData ("Map_3_Pyramid_State");
        if (stateStr == "Y") {
          string ret = this.mInfoController.GetStringData ("Map_1_4_Puzzle_Pyramid_Item_Get");
          // Once the pieces have been taken, ACTION shows nothing more for Demian.
          if (ret != "Y") {
            this.mPlayController.ShowMessagePopup(LO.String("text_1_4_13"), this, "AskGet");
          }
        } else {
          this.mPlayController.ShowMessagePopup(LO.String("text_1_4_6"), this, "Not");
        }
      } else if (this.mCharType == "Priscilla") {
        this.mPlayController.ShowMessagePopup(LO.String("text_1_4_6"), this, "Not");
      }
    } else if (_tag == "ITEMUSE") {
      string itemKey = _info["ITEM"];
      // This is checked before the list below, so the right piece never reaches the death branch.
      // Example: with mItemKey set to item_1_4_puzzle1, using puzzle1 places it, while puzzle2 or
      // puzzle3 lead to CharDie.
      if (itemKey == this.mItemKey) {
        csBGMManager.PlayEffect("sound_2_42_pick_up_set_down");
        this.mPlayController.ShowMessagePopup(LO.String("text_1_4_21"), this, "CheckItem");
        this.mShowObj.SetActive(true);
        this.mInfoController.SubItemCount(this.mItemKey, "1");
        this.mInfoController.SetStringData("Use_" + this.mItemKey, "Y");
      } else if ("item_1_1_puzzle3" == itemKey
        || "item_1_4_puzzle1" == itemKey
          || "item_1_5_puzzle2" == itemKey) {
        csBGMManager.PlayEffect("sound_1_45_man_breathing");
        this.mPlayController.ShowMessagePopup(LO.String("text_1_4_7"), this, "CharDie");
      }
    } else if (_tag == "CharDie") {
      this.mCharController.CharacterDie("Default", 0.5f);
    } else if (_tag == "Puzzle_NextMsg") {
      csBGMManager.PlayEffect("sound_3_103_door_slam");
      this.mPlayController.ShakeScreen(false);
      this.mPlayController.ShowMessagePopup(LO.String("text_1_4_9"), this, "Not");
    }
    
    if (_tag == "AskGet") {
      var menuList = new List<string>();
      menuList.Add(LO.SysString("sys_event_item_get"));
      menuList.Add(LO.SysString("sys_event_nothing"));
      this.mPlayController.ShowActionPopup(menuList, this, "GetItem");       
    }
    
    if (_tag == "GetItem") {
      string resultString = _info["RESULT"];
      if (resultString == "0") {
        csBGMManager.PlayEffect("sound_0_100_whisper");
        this.mShowObj.SetActive(false);
        this.mShowObj_1.SetActive(false);
        this.mShowObj_2.SetActive(false);
        this.mInfoController.AddItemCount("item_3_6_puzzle_R", "1");
        this.mInfoController.AddItemCount("item_3_6_puzzle_E", "1");
        this.mInfoController.AddItemCount("item_3_6_puzzle_D", "1");
        this.mInfoController.SetStringData("Map_1_4_Puzzle_Pyramid_Item_Get", "Y");
        
        this.mListener.Listener("Puzzle_Get");
      }
    }
    
    if (_tag == "CheckItem") {
      string ret1 = this.mInfoController.GetStringData ("Use_item_1_4_puzzle1");  
      string ret2 = this.mInfoController.GetStringData ("Use_item_1_5_puzzle2");   
      string ret3 = this.mInfoController.GetStringData ("Use_item_1_1_puzzle3");   
      // Each instance runs this after its own placement, so the success path fires on whichever
      // piece is placed last.
      if (ret1 == "Y" && ret2 == "Y" && ret3 == "Y") {
        csBGMManager.PlayEffect("sound_1_46_smashing_wooden_container");
        this.mInfoController.SetStringData("Map_1_4_Puzzle_Success", "Y");
        this.mPlayController.ShowMessagePopup(LO.String("text_1_4_8"), this, "Puzzle_NextMsg");
      }
    }
  }
}

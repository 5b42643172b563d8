/*
 * Runs the statue for both characters, with each tag in its own if block, so exactly one block
 * matches a given tag. Demian can try to take the rusty sword, which ends in CharDie with the
 * attack animation, or use item_1_5_ugly_arm to swap it for the sword. Priscilla using the sword
 * starts a cutscene chain from Pr_FadeOut to Pr_Anim_3 that covers the screen, plays messages and
 * finally grants item_1_2_dollhead_arm.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_1_2_Statue : csEventObjectBase
{ 
  /// <summary>
  /// Shown only on the death path, together with the Attack trigger.
  /// </summary>
  public GameObject mRedBgObj;
  public Animator mAnim;
  
  // 액션 이벤트.
  public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
  {
    base.Listener (_tag, _info);
    
    if (_tag == "ACTION") {
      if (this.mCharType == "Demian") {
        string ret = this.mInfoController.GetStringData ("Get_item_1_2_rusty_sword");
        if (ret != "Y") {
          // Choosing to take the sword here leads to death; the sword is only granted through the
          // arm swap in ITEMUSE.
          this.mPlayController.ShowMessagePopup(LO.String("text_1_2_1"), this, "AskGetDie");
        } else {
          this.mPlayController.ShowMessagePopup(LO.String("text_1_2_7"), this, "Not");
        }
      } else if (this.mCharType == "Priscilla") {
        string ret = this.mInfoController.GetStringData ("Get_item_1_2_dollhead_arm");
        if (ret != "Y") {
          this.mPlayController.ShowMessagePopup(LO.String("text_1_2_8"), this, "Pr_AskGet");
        } else {
          this.mPlayController.ShowCenterMessageSingle(LO.String("text_1_2_15"), this, "Not", string.Empty);
        }
        
      }
    }
    
    if (_tag == "AskGetDie") {
      var menuList = new List<string>();
      menuList.Add(LO.SysString("sys_event_item_get"));
      menuList.Add(LO.SysString("sys_event_nothing"));
      this.mPlayController.ShowActionPopup(menuList, this, "GetItemDie");        
    }
    
    if (_tag == "GetItemDie") {
      string resultString = _info["RESULT"];
      if (resultString == "0") {
        this.mPlayController.ShowMessagePopup(LO.String("text_1_2_2"), this, "CharDie");
      }     
    }    
    
    if (_tag == "CharDie") {
      csBGMManager.PlayEffect("sound_0_61_350069_SOUNDDOGS_sw");
      this.mAnim.SetTrigger("Attack");
      this.mRedBgObj.SetActive(true);
      this.mCharController.CharacterDie("Default", 0.5f);
    }
    
    if (_tag == "ITEMUSE") {
      
      if (this.mCharType == "Demian") {
        string itemString = _info["ITEM"];
        
        if (itemString == "item_1_5_ugly_arm") {
          var msgList = new List<string>();
          msgList.Add(LO.String("text_1_2_5"));
          msgList.Add(LO.String("text_1_2_6"));
          
          this.mPlayController.ShowUserMessagePopup(msgList, this, "GetItem");       
          csBGMManager.PlayEffect("sound_1_11_cartoon_laugh");
        }   
      } else if (this.mCharType == "Priscilla") {
        string itemString = _info["ITEM"];
        if (itemString == "item_1_2_rusty_sword") {
          csBGMManager.PlayEffect("sound_1_14_greyowl_slashkut");
          
          // The keypad is disabled and hidden for the whole cutscene and only restored in
          // Pr_Anim_3, so every step of the chain must run through to the end.
          this.mPlayController.SettingEnableKeyPad(false);
		  this.mPlayController.HideKeyPad();
          // The sword leaves the inventory at once, but the doll head arm is only added at the end
          // of the chain.
          this.mInfoController.SubItemCount("item_1_2_rusty_sword", "1");
            
          this.mPlayController.ShowCharacterMessagePopup(LO.String("text_1_2_10"), "ui_gameplay_priscilla2_spooky", this, "Pr_FadeOut");
        }     
      }
    }
    
    // Reached from the user message popup in ITEMUSE, not from a menu, so it reads no RESULT and
    // swaps the arm for the sword unconditionally.
    if (_tag == "GetItem") {
      this.mAnim.SetTrigger("Empty");
      this.mInfoController.SubItemCount("item_1_5_ugly_arm", "1");
      this.mInfoController.AddItemCount("item_1_2_rusty_sword", "1");
      this.mInfoController.SetStringData("Get_item_1_2_rusty_sword", "Y");
    }
    
    if (_tag == "Pr_AskGet") {
      var menuList = new List<string>();
      menuList.Add(LO.SysString("sys_event_item_get"));
      menuList.Add(LO.SysString("sys_event_nothing"));
      this.mPlayController.ShowActionPopup(menuList, this, "NoGet");       
    }
    
    if (_tag == "NoGet") {
      string resultString = _info["RESULT"];
      // Even on "0", Priscilla gets only text_1_2_9 and no item; the arm comes only from the sword
      // cutscene.
      if (resultString == "0") {
        this.mPlayController.ShowMessagePopup(LO.String("text_1_2_9"), this, "Not");
      }
    }
    
    if (_tag == "Pr_FadeOut") {
      // The black cover call is given this object and Pr_CenterMsg, which names the next step of
      // the chain.
      this.mPlayController.EnableBlackCoverUnderUI(this, "Pr_CenterMsg");
    }
    
    if (_tag == "Pr_CenterMsg") {
      csBGMManager.PlayEffect("sound_1_18_hurt_man2");
      this.mPlayController.ShowCenterMessageSingle(LO.String("text_1_2_12"), this, "Pr_Msg", string.Empty);
    }
    
    if (_tag == "Pr_Msg") {
      this.mPlayController.ShowMessagePopup(LO.String("text_1_2_11"), this, "Pr_FadeIn");
    }
    
    if (_tag == "Pr_FadeIn") {
      // The statue animation is reset to Default while the screen is still covered, before the
      // cover is removed.
      this.mAnim.SetTrigger("Default");
      this.mPlayController.DisableBlackCoverUnderUI(this, "Pr_Anim_1");
    }
    
    if (_tag == "Pr_Anim_1") {
      this.mPlayController.ShowCharacterMessagePopup(LO.String("text_1_2_13"), "ui_gameplay_priscilla2_basic", this, "Pr_Anim_2");
    }
    
    if (_tag == "Pr_Anim_2") {
      this.mPlayController.ShowMessagePopup(LO.String("text_1_2_14"), this, "Pr_Anim_3");
    }
    
    if (_tag == "Pr_Anim_3") {
      // Restores the keypad disabled in ITEMUSE, then grants the arm and sets the flag that
      // switches ACTION to text_1_2_15.
      this.mPlayController.SettingEnableKeyPad(true);
      this.mPlayController.ShowKeyPad();
      this.mInfoController.AddItemCount("item_1_2_dollhead_arm", "1");
      this.mInfoController.SetStringData("Get_item_1_2_dollhead_arm", "Y");
    }
  }
}

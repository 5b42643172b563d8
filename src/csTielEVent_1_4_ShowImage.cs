/*
 * On ACTION, plays a sound chosen by mState, shows the configured atlas sprite through
 * mPlayController, and records album image 11 in csPlayerSecure when that sprite is ui_play_im11.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTielEVent_1_4_ShowImage : csEventObjectBase
{ 
  // 데이터바인딩.
  public string mAtlasName = string.Empty;
  public string mSpriteName = string.Empty;
  public string mState = string.Empty;
  
  // 액션 이벤트.
  public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
  {
    base.Listener (_tag, _info);
    
    if (_tag == "ACTION") {
      // An empty mState plays the memo sound and "Frame" plays the frame sound; any other value
      // plays nothing, but the image is still shown.
      if (this.mState == string.Empty) {
        csBGMManager.PlayEffect("sound_1_71_memo");  
      } else if (this.mState == "Frame") {
        csBGMManager.PlayEffect("sound_1_31_frame");
      }
      
      this.mPlayController.ShowImage(this.mAtlasName, this.mSpriteName, null, string.Empty);
      
      if (mSpriteName == "ui_play_im11") {
        csPlayerSecure.GetInstance().SetString("Album_Image_11", "Y");
      }
    }
  }
}

/*
 * Plays an ending cutscene in which Demian is spawned on this tile map and a fixed run of
 * dialogue, sound, animation and screen effects leads to an ending label. Listener is the single
 * dispatcher. Each step hands this object plus the next tag to a popup, a character move or an
 * Invoke timer, and when that finishes, the callback re-enters Listener with the tag. The ending
 * state read in CustomStart gates the whole chain, because only the move started in CreateDemian
 * leads into the first dialogue tag.
 */
using UnityEngine;
using System.Collections.Generic;// List<> 사용

public class csTileMap_5_3_DemianEnding : csEventTileMapBase
{
    public GameObject mDemian_Ending_4_StartPos;

    GameObject mDemianObj;
    /// <summary>
    /// Filled once in CustomStart from the info controller; CreateDemian compares it with
    /// "Demian_Ending_4", so it must be read before the start tag arrives.
    /// </summary>
    string mState = string.Empty;

    public override void CustomStart()
    {
        base.CustomStart();
        mState = mInfoController.GetStringData("CURRENT_ENDING_STATE_LEVEL");
    }


    /// <summary>
    /// "Demian_Pro_Start" is tested apart from the else-if chain; a tag that matches no branch does
    /// nothing.
    /// </summary>
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {

        if (_tag == "Demian_Pro_Start")
        {
            CreateDemian();
        }

        if (_tag == "Ending_4_1")
        {
         
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_gotit2"), "ui_gameplay_demian2_hate"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_1"), "ui_gameplay_demian2_basic"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Ending_4_2");
        }
        else if (_tag == "Ending_4_2")
        {
            csBGMManager.PlayEffect("sound_7_05_metal_door_close");
            // Invoke calls Demian_4_Dir by name after half a second, so the door sound plays
            // before Demian turns.
            Invoke("Demian_4_Dir", 0.5f);
        }
        else if (_tag == "Ending_4_3")
        {
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_gotit2"), "ui_gameplay_demian2_angry"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_6_1"), "ui_gameplay_demian2_angry"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_6_2"), "ui_gameplay_demian2_angry"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_6_3"), "ui_gameplay_unknown_basic"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Ending_4_4");
        }
        else if (_tag == "Ending_4_4")
        {
            
            mDemianObj.GetComponent<csCharacterNav>().SetCharAnimState("doridori");
            Invoke("Ending_4_5", 0.8f);
        }
        else if (_tag == "Ending_4_5")
        {
            mPlayController.ShowCharacterMessagePopup(LO.String("text_7_6_4"), "ui_gameplay_demian2_hate", this, "Ending_4_6");
        }
        else if (_tag == "Ending_4_6")
        {
            mPlayController.EnableBlackCoverUnderUI(this, "Ending_4_7");
        }
        else if (_tag == "Ending_4_7")
        {
            mPlayController.ShowImage("Atlas_UI_Image_1", "ui_ending_im3", this, "Ending_4_8");
            //클리어 이미지 오픈
            csPlayerSecure.GetInstance().SetString("Album_Image_8", "Y");
        }
        else if (_tag == "Ending_4_8")
        {
            mPlayController.ShowEnding_4_Label();
        }
    }

    /// <summary>
    /// Timer target for Ending_4_2: it turns Demian to face down, then goes straight into the
    /// Ending_4_3 dialogue.
    /// </summary>
    void Demian_4_Dir()
    {
        mDemianObj.GetComponent<csCharacterNav>().SetCharAnimState("DOWN_idle");
        Listener("Ending_4_3");
    }

    /// <summary>
    /// Timer target with the same name as its tag, because Invoke can only call a method and cannot
    /// pass a tag to Listener.
    /// </summary>
    void Ending_4_5()
    {
        Listener("Ending_4_5");
    }



    void CreateDemian()
    {
       

        // 플레이 컨트롤러 얻기
        csPlayGameController playController = mPlayObject.GetComponent<csPlayGameController>();
        GameObject playerObject = playController.mPlayerObject;

        // 남자친구 - 만들기
        mDemianObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("DemianBase");
        mDemianObj.GetComponentInChildren<Animator>().runtimeAnimatorController =
            Resources.Load("images/object_animation/character_demian/Anim/Demian_face") as RuntimeAnimatorController;
        mDemianObj.transform.parent = playController.mMapContainer.transform;

        // 놈이 참조할것들 넘기기
        csCharacterNav navigator = mDemianObj.GetComponent<csCharacterNav>();
        navigator.mTileController = gameObject.GetComponent<csTileController>();
        navigator.mStartPosition = mDemian_Ending_4_StartPos;

        mDemianObj.transform.position = mDemian_Ending_4_StartPos.transform.position;

        // 컨트롤러 비활성화(플레이어 조작용임)
        mDemianObj.GetComponentInChildren<csCharacterController>().enabled = false;
        navigator.SetCharAnimState("UP_idle");


        // With any other ending state, Demian stays idle at the start position and no later tag in
        // this class is reached.
        if(mState == "Demian_Ending_4")
        {
            // Walks to tile (5, 8), faces up, and on arrival calls Listener with "Ending_4_1".
            navigator.MoveAndShowDirection(new Vector2(5, 8), "UP", this, "Ending_4_1");

            
        }
    }
}

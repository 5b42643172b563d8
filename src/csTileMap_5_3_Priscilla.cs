/*
 * Plays a long two-part ending cutscene on this tile map and then loads scene index 0. Listener
 * dispatches on tags, and each step gives a popup, fade, character move or Invoke timer this
 * object plus the next tag. The sequence therefore runs from Priscilla_Ending_1 through
 * Priscilla_Ending_1_27 in order, with "AnimationEnd" coming between 1_9 and 1_10. The first part
 * spawns Sue, swaps her for a sitting prop and a fading Priscilla object, then destroys her. The
 * second part spawns Dorothy and, by calling CreateSue again with mSecondStart set and a swapped
 * start position, a new Sue. The ending state read in CustomStart decides whether any spawned
 * character starts walking.
 */
using UnityEngine;
using System.Collections.Generic;// List<> 사용

public class csTileMap_5_3_Priscilla : csEventTileMapBase
{
    /// <summary>
    /// Start position for every spawn. Priscilla_Ending_1_23 overwrites it with
    /// mPr_Ending_1_Sue_Second_Pos, so CreateDorothy, which also reads it, must run before that
    /// step.
    /// </summary>
    public GameObject mPriscilla_Ending_1_StartPos;

    /// <summary>
    /// Prop shown in Sue's place from 1_5 on; its Animator receives the "StandUp" trigger in 1_9.
    /// </summary>
    public GameObject mPr_Ending_1_Sue_SitObj;
    public GameObject mPr_Ending_1_PrObj;

    public GameObject mPr_Ending_1_Sue_Second_Pos;

    GameObject mSueObj;
    GameObject mDorothyObj;
    /// <summary>
    /// False for the first CreateSue call; 1_23 sets it true so the second call picks the other
    /// walk target and callback.
    /// </summary>
    bool mSecondStart;
    /// <summary>
    /// Read once in CustomStart; both spawn methods compare it with "Priscilla_Ending_1".
    /// </summary>
    string mState = string.Empty;


    public override void CustomStart()
    {
        base.CustomStart();
        mState = mInfoController.GetStringData("CURRENT_ENDING_STATE_LEVEL");
    }


    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {

        if(_tag == "Priscilla_Ending_1")
        {
            mPlayController.ShowEndingLabel("600 year ago");

            // Keeps the label up for three seconds before the Priscilla_Ending_1_1 method spawns
            // Sue.
            Invoke("Priscilla_Ending_1_1", 3.0f);
        }
        else if(_tag == "Priscilla_Ending_1_1")
        {
            CreateSue();
            
        }
        else if(_tag == "Priscilla_Ending_1_2")
        {
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.String("text_5_3_12"), "ui_gameplay_sue2_smile"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_georg_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_3"), "ui_gameplay_georg_spooky"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_4"), "ui_gameplay_georg_spooky"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Priscilla_Ending_1_3");
        }
        else if(_tag == "Priscilla_Ending_1_3")
        {
            mPlayController.HideEndingLabel();
            // Each EnableBlackCoverUnderUI call is given the next tag, so the following step runs
            // once the screen is covered.
            mPlayController.EnableBlackCoverUnderUI(this, "Priscilla_Ending_1_4");
        }
        else if (_tag == "Priscilla_Ending_1_4")
        {
            // Speed 100 makes the walk to (3, 7) finish quickly while the screen is black. "Not"
            // matches no branch, so arrival triggers nothing, and the dialogue below opens without
            // waiting for the walk.
            mSueObj.GetComponent<csCharacterNav>().mSpeed = 100;
            mSueObj.GetComponent<csCharacterNav>().MoveAndShowDirection(new Vector2(3, 7), "RIGHT", this, "Not");

            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_5"), "ui_gameplay_maria_pathetic"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_georg_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_6"), "ui_gameplay_maria_pathetic"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_georg_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_7"), "ui_gameplay_maria_pathetic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_8"), "ui_gameplay_georg_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_9"), "ui_gameplay_maria_spooky"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_10"), "ui_gameplay_georg_upset"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_11"), "ui_gameplay_georg_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_12"), "ui_gameplay_maria_sad"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_georg_basic"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Priscilla_Ending_1_5");
        }
        else if(_tag == "Priscilla_Ending_1_5")
        {
            // Speed goes back to 1.5 for the later walks, and the walking Sue is hidden while the
            // sitting prop stands in for her.
            mSueObj.GetComponent<csCharacterNav>().mSpeed = 1.5f;
            mSueObj.SetActive(false);
            // The prop gets this object as its listener before it is activated.
            mPr_Ending_1_Sue_SitObj.GetComponent<csEvent_5_3_SueSit>().mListener = this;
            mPr_Ending_1_Sue_SitObj.SetActive(true);
            // Removing the cover reveals the sitting prop; the callback opens the 1_6 dialogue.
            mPlayController.DisableBlackCoverUnderUI(this, "Priscilla_Ending_1_6");
        }
        else if(_tag == "Priscilla_Ending_1_6")
        {
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_sue2_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_13"), "ui_gameplay_sue2_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_14"), "ui_gameplay_unknown_basic"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Priscilla_Ending_1_7");
        }
        else if (_tag == "Priscilla_Ending_1_7")
        {
            csBGMManager.PlayEffect("sound_5_13_fade_in_fade_out");
            mPr_Ending_1_PrObj.SetActive(true);
            // Fires the "alpha" trigger on the Priscilla object right after activating it; the
            // half-second Invoke gives the animation a start before the dialogue.
            mPr_Ending_1_PrObj.GetComponent<Animator>().SetTrigger("alpha");
            Invoke("Priscilla_Ending_1_8", 0.5f);
        }
        else if(_tag == "Priscilla_Ending_1_8")
        {
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_15"), "ui_gameplay_sue2_smile"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c1"), "ui_gameplay_priscilla1_spooky"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_16"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_17"), "ui_gameplay_sue2_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_18"), "ui_gameplay_sue2_smile"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c1"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_19"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_4_5"), "ui_gameplay_sue2_sneaky"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_20"), "ui_gameplay_sue2_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_21"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_22"), "ui_gameplay_sue2_smile"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Priscilla_Ending_1_9");
        }
        else if (_tag == "Priscilla_Ending_1_9")
        {
            // No next tag is passed here; the chain continues only when "AnimationEnd" arrives.
            mPr_Ending_1_Sue_SitObj.GetComponent<Animator>().SetTrigger("StandUp");
        }
        else if(_tag == "AnimationEnd")
        {
            // This class never sends this tag; the chain resumes only when another object, such as
            // the sit prop holding this object as mListener, calls Listener with it. Sue is
            // reactivated where the 1_4 walk left her, then walks to (5, 8).
            mSueObj.SetActive(true);
            mSueObj.GetComponent<csCharacterNav>().MoveAndShowDirection(new Vector2(5, 8), "RIGHT", this, "Priscilla_Ending_1_10");
        }
        else if(_tag == "Priscilla_Ending_1_10")
        {
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_23"), "ui_gameplay_sue2_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_24"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_25"), "ui_gameplay_sue2_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_26"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_27"), "ui_gameplay_sue2_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_28"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_29"), "ui_gameplay_priscilla1_spooky"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_sue2_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_30"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_31"), "ui_gameplay_sue2_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_32"), "ui_gameplay_priscilla1_smile"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c1"), "ui_gameplay_sue2_sneaky"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_33"), "ui_gameplay_priscilla1_spooky"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_34"), "ui_gameplay_sue2_smile"));

            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_35"), "ui_gameplay_sue2_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_36"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_37"), "ui_gameplay_sue2_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_38"), "ui_gameplay_priscilla1_sad"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_39"), "ui_gameplay_sue2_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_40"), "ui_gameplay_sue2_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_41"), "ui_gameplay_priscilla1_smile"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Priscilla_Ending_1_11");
        }
        else if(_tag == "Priscilla_Ending_1_11")
        {
            mPlayController.EnableBlackCoverUnderUI(this, "Priscilla_Ending_1_12");
        }
        else if(_tag == "Priscilla_Ending_1_12")
        {
            // Again "Not": Sue moves to (8, 5) under the black cover while the dialogue opens
            // without waiting.
            mSueObj.GetComponent<csCharacterNav>().MoveAndShowDirection(new Vector2(8, 5), "RIGHT", this, "Not");
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_maria_pathetic"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_maria_pathetic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_42"), "ui_gameplay_maria_puzzled"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_43"), "ui_gameplay_georg_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_44"), "ui_gameplay_maria_puzzled"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_45"), "ui_gameplay_georg_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_46"), "ui_gameplay_maria_basic"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Priscilla_Ending_1_13");
        }
        else if (_tag == "Priscilla_Ending_1_13")
        {
            
            // A 0.8-second pause, then the story popup.
            Invoke("Priscilla_Ending_1_14", 0.8f);
        }
        else if(_tag == "Priscilla_Ending_1_14")
        {
            // One story page: an image from the atlas and three message lines, each built from a
            // csUIStringConverter value, ": " and a localized string.
            List<StoryData> storyList = new List<StoryData>();
            StoryData story = new StoryData();

            story.mImageFileName = "ui_ending_im11";
            story.mAtlasFileName = "Atlas_UI_Image_2";
            story.mMessageContainer.Add(csUIStringConverter.StringKeyMessage59 + ": " + LO.String("text_7_9_47"));
            story.mMessageContainer.Add(csUIStringConverter.StringKeyMessage58 + ": " + LO.String("text_7_9_48"));
            story.mMessageContainer.Add(csUIStringConverter.StringKeyMessage59 + ": " + LO.String("text_7_9_49"));
            storyList.Add(story);


            // The album flag below is written as soon as the popup opens, not when it closes.
            mPlayController.ShowStoryPopup(storyList, this, "Priscilla_Ending_1_15");
            //클리어 이미지 오픈
            csPlayerSecure.GetInstance().SetString("Album_Image_16", "Y");
        }
        else if(_tag == "Priscilla_Ending_1_15")
        {
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_50"), "ui_gameplay_georg_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_51"), "ui_gameplay_maria_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_52"), "ui_gameplay_georg_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_53"), "ui_gameplay_maria_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_54"), "ui_gameplay_georg_upset"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_55"), "ui_gameplay_maria_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_56"), "ui_gameplay_maria_smile"));

            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Priscilla_Ending_1_16");
        }
        else if(_tag == "Priscilla_Ending_1_16")
        {
            // Footsteps play for 0.8 seconds; Priscilla_Ending_1_17 stops the effect before its
            // dialogue.
            csBGMManager.PlayEffect("sound_2_11_footsteps");
            Invoke("Priscilla_Ending_1_17", 0.8f);
        }
        else if(_tag == "Priscilla_Ending_1_17")
        {
            csBGMManager.StopEffect("sound_2_11_footsteps");
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_georg_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_57"), "ui_gameplay_georg_spooky"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Priscilla_Ending_1_18");
        }
        else if(_tag == "Priscilla_Ending_1_18")
        {
            // Clearing the field leaves no reference to the destroyed object until CreateSue
            // assigns a new one in 1_23.
            DestroyObject(mSueObj);
            mSueObj = null;
            mPr_Ending_1_PrObj.SetActive(false);
            // The label stays up through the three-second wait and is hidden only in 1_20, after
            // Dorothy arrives.
            mPlayController.ShowEndingLabel("after 600 year");
            Invoke("Priscilla_Ending_1_19", 3.0f);
        }
        else if(_tag == "Priscilla_Ending_1_19")
        {
            // Null and an empty tag remove the cover with no callback; CreateDorothy follows at
            // once and drives the chain from here.
            mPlayController.DisableBlackCoverUnderUI(null, string.Empty);
            CreateDorothy();
        }
        else if(_tag == "Priscilla_Ending_1_20")
        {
            mPlayController.HideEndingLabel();
            mPlayController.ShowCharacterMessagePopup(LO.String("text_7_2_1"), "ui_gameplay_dorothy_basic", this, "Priscilla_Ending_1_21");
        }
        else if (_tag == "Priscilla_Ending_1_21")
        {
            // The message popup's callback only waits half a second before the 1_22 dialogue.
            Invoke("Priscilla_Ending_1_22", 0.5f);
        }
        else if(_tag == "Priscilla_Ending_1_22")
        {
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_q2"), "ui_gameplay_dorothy_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_58"), "ui_gameplay_dorothy_sad"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Priscilla_Ending_1_23");
        }
        else if(_tag == "Priscilla_Ending_1_23")
        {
            // Swaps the shared start position before CreateSue reads it, so the second Sue appears
            // at the second-position object and, with mSecondStart true, walks to (8, 5) and fires
            // 1_24.
            mPriscilla_Ending_1_StartPos = mPr_Ending_1_Sue_Second_Pos;
            mSecondStart = true;
            CreateSue();
        }
        else if(_tag == "Priscilla_Ending_1_24")
        {
            // Runs after the second Sue reaches (8, 5); Dorothy walks from (5, 8) to (8, 6) facing
            // up, then the 1_25 dialogue opens.
            mDorothyObj.GetComponent<csCharacterNav>().MoveAndShowDirection(new Vector2(8,6), "UP", this, "Priscilla_Ending_1_25");
        }
        else if(_tag == "Priscilla_Ending_1_25")
        {
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_59"), "ui_gameplay_dorothy_upset"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_60"), "ui_gameplay_sue1_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_61"), "ui_gameplay_dorothy_delight"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_22"), "ui_gameplay_sue1_sneaky"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_62"), "ui_gameplay_sue1_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_9_63"), "ui_gameplay_dorothy_delight"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Priscilla_Ending_1_26");
        }
        else if(_tag == "Priscilla_Ending_1_26")
        {
            mPlayController.EnableBlackCoverUnderUI(this, "Priscilla_Ending_1_27");
        }
        else if(_tag == "Priscilla_Ending_1_27")
        {
            mPlayController.ShowEndingLabel("Girl meets Boy");
            // One second after the final label, END leaves the scene.
            Invoke("END", 1.0f);
        }
    }

    /// <summary>
    /// Loads the scene at build index 0 through Unity's Application.LoadLevel, which ends the
    /// cutscene.
    /// </summary>
    void END()
    {
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Each of these small methods exists so that Invoke, which calls only by name, can re-enter
    /// Listener with a tag after a delay.
    /// </summary>
    void Priscilla_Ending_1_1()
    {
        Listener("Priscilla_Ending_1_1");
    }

    void Priscilla_Ending_1_8()
    {
        Listener("Priscilla_Ending_1_8");
    }

    void Priscilla_Ending_1_10()
    {
        Listener("Priscilla_Ending_1_10_1");
    }

    void Priscilla_Ending_1_14()
    {
        Listener("Priscilla_Ending_1_14");
    }

    void Priscilla_Ending_1_17()
    {
        Listener("Priscilla_Ending_1_17");
    }

    void Priscilla_Ending_1_19()
    {
        Listener("Priscilla_Ending_1_19");
    }

    void Priscilla_Ending_1_22()
    {
        Listener("Priscilla_Ending_1_22");
    }

    /// <summary>
    /// Builds Sue from the "DemianSueBase" prefab under the map container and binds her navigator
    /// to this map's tile controller and the current value of mPriscilla_Ending_1_StartPos.
    /// </summary>
    void CreateSue()
    {
        csPlayGameController playController = mPlayObject.GetComponent<csPlayGameController>();
        GameObject playerObject = playController.mPlayerObject;

        mSueObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("DemianSueBase");
        mSueObj.transform.parent = playController.mMapContainer.transform;

        csCharacterNav navigator = mSueObj.GetComponent<csCharacterNav>();
        navigator.mTileController = gameObject.GetComponent<csTileController>();
        navigator.mStartPosition = mPriscilla_Ending_1_StartPos;

        mSueObj.transform.position = mPriscilla_Ending_1_StartPos.transform.position;

        // 컨트롤러 비활성화(플레이어 조작용임)
        mSueObj.GetComponentInChildren<csCharacterController>().enabled = false;
        navigator.mAnimator = mSueObj.GetComponentInChildren<Animator>();
        navigator.SetCharAnimState("UP_idle");
        navigator.mPlayerController = mSueObj.GetComponentInChildren<csCharacterController>();



        // Outside this state Sue stays idle at the start position and no later tag fires.
        if(mState == "Priscilla_Ending_1")
        {
            // First call: gate sound, a walk down to (5, 8), then 1_2. Second call, after 1_23: a
            // walk to (8, 5), then 1_24.
            if(!mSecondStart)
            {
                csBGMManager.PlayEffect("sound_7_04_cgeffex_dungeon_gates");
                navigator.MoveAndShowDirection(new Vector2(5, 8), "DOWN", this, "Priscilla_Ending_1_2");
            }
            else if(mSecondStart)
            {
                navigator.MoveAndShowDirection(new Vector2(8, 5), "DOWN", this, "Priscilla_Ending_1_24");
            }
        }
        
    }


    /// <summary>
    /// Builds Dorothy the same way from "DemianDorothyBase" at mPriscilla_Ending_1_StartPos, which
    /// still holds the original start because 1_23 has not run yet.
    /// </summary>
    void CreateDorothy()
    {
        csPlayGameController playController = mPlayObject.GetComponent<csPlayGameController>();
        GameObject playerObject = playController.mPlayerObject;

        mDorothyObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("DemianDorothyBase");
        mDorothyObj.transform.parent = playController.mMapContainer.transform;

        csCharacterNav navigator = mDorothyObj.GetComponent<csCharacterNav>();
        navigator.mTileController = gameObject.GetComponent<csTileController>();
        navigator.mStartPosition = mPriscilla_Ending_1_StartPos;

        mDorothyObj.transform.position = mPriscilla_Ending_1_StartPos.transform.position;

        // As in CreateSue, the input controller is turned off.
        mDorothyObj.GetComponentInChildren<csCharacterController>().enabled = false;
        navigator.mAnimator = mDorothyObj.GetComponentInChildren<Animator>();
        navigator.mPlayerController = mDorothyObj.GetComponentInChildren<csCharacterController>();

        navigator.SetCharAnimState("UP_idle");

        if(mState == "Priscilla_Ending_1")
        {
            // The camera switches its target to Dorothy; "Not" gives this change no follow-up
            // step.
            mPlayController.mPlayerCamera.GetComponent<csCameraTracking>().ChangeTarget(mDorothyObj, 200, this, "Not");
            csBGMManager.PlayEffect("sound_7_04_cgeffex_dungeon_gates");
            // Arrival at (5, 8) facing up fires 1_20, which hides the era label.
            navigator.MoveAndShowDirection(new Vector2(5, 8), "UP", this, "Priscilla_Ending_1_20");
        }
    }
}

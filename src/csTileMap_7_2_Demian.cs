/*
 * Runs this map's cutscenes as a chain of tagged steps through Listener. Each step either opens a
 * dialogue, image, story or cover popup that calls Listener back with the next tag, or uses Invoke
 * to schedule a private method that re-enters the chain after a delay. The ending state read at
 * start picks the branch: the prologue, the Demian_Ending_3 path, or a path shared by
 * Demian_Ending_5 and Priscilla_Ending_3 that splits off at Demian_Ending_3_4 and again at
 * Demian_Ending_5_10. CreatePriest spawns the priest into mPriestObj; later steps move, hide or
 * destroy it, and the final steps reload scene 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class csTileMap_7_2_Demian : csEventTileMapBase 
{
    /// <summary>
    /// Bed object shown at the start of the prologue and swapped for mProBedDemian_1_Obj at
    /// Demian_Pro_Anim_4.
    /// </summary>
    public GameObject mProBedDemianObj;
    public GameObject mProBedDemian_1_Obj;
    /// <summary>
    /// Same swap pattern for the ending paths: shown at Demian_Ending_3_Start and replaced by
    /// mEnding_3_BedDemian_1_Obj at Demian_Ending_3_2.
    /// </summary>
    public GameObject mEnding_3_BedDemianObj;
    public GameObject mEnding_3_BedDemian_1_Obj;
    /// <summary>
    /// Start marker for the spawned priest. CreatePriest copies its position and also hands it to
    /// the nav as its start position.
    /// </summary>
    public GameObject mProPriest_Start_Pos;
    /// <summary>
    /// Shown with an alpha trigger at Demian_Ending_5_2, then hidden and deactivated at
    /// Demian_Ending_5_8 and 5_9.
    /// </summary>
    public GameObject mEnding_5_i_Obj;
    /// <summary>
    /// Shown at Demian_Ending_5_4, then hidden and deactivated at Demian_Ending_5_6 and 5_7.
    /// </summary>
    public GameObject mEnding_5_Pr_obj;

    /// <summary>
    /// Assigned only in CreatePriest, so every tag that touches it relies on the priest having been
    /// spawned earlier in the same chain.
    /// </summary>
    private GameObject mPriestObj;
    /// <summary>
    /// Ending state compared against fixed names in CreatePriest and at the branch tags. A value
    /// that matches none of them leaves those branches doing nothing, and the chain stops there.
    /// </summary>
    private string mState = string.Empty;

    public override void CustomStart()
    {
        base.CustomStart();
        // Read once at start, so the branch choices stay fixed for the whole scene even if the
        // stored value changes later.
        mState = mInfoController.GetStringData("CURRENT_ENDING_STATE_LEVEL");
    }

    /// <summary>
    /// Tags must match exactly; an unknown tag does nothing. Tags arrive from outside (the *_Start
    /// tags), from popup and nav callbacks that are given this and the next tag, and from the
    /// private methods below.
    /// </summary>
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        if (_tag == "Demian_Pro_Start")
        {
            mProBedDemianObj.SetActive(true);
            // After 0.8 s, Invoke runs the method Demian_Pro_Anim_1, which re-enters here with the
            // tag of the same name.
            Invoke("Demian_Pro_Anim_1", 0.8f);
        }
        else if (_tag == "Demian_Pro_Anim_1")
        {
            mPlayController.ShowCharacterMessagePopup(LO.SysString("sys_event_c1"), "ui_gameplay_demian1_hate", this, "Demian_Pro_Anim_2");
        }
        else if (_tag == "Demian_Pro_Anim_2")
        {
            // Invoke targets the method named Demian_Pro_Anim_3, not the tag. That method shows
            // the text_7_2_19 popup, and the popup's callback brings back the tag
            // Demian_Pro_Anim_3, which spawns the priest.
            csBGMManager.PlayEffect("sound_7_03_userone_doorknock");
            Invoke("Demian_Pro_Anim_3", 0.5f);
        }
        else if (_tag == "Demian_Pro_Anim_3")
        {
            // In the PROLOGUE_DEMIAN state, the priest's move inside CreatePriest calls back
            // Demian_Pro_Anim_4.
            CreatePriest();
        }
        else if (_tag == "Demian_Pro_Anim_4")
        {
            // The bed swap happens before the dialogue opens, so the new object is already visible
            // behind it.
            mProBedDemianObj.SetActive(false);
            mProBedDemian_1_Obj.SetActive(true);

            // Lines are shown in list order, each with its portrait key. The popup is handed this
            // and Demian_Pro_Anim_5 as its callback.
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_20"), "ui_gameplay_demian1_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_21"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_22"), "ui_gameplay_demian1_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_23"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_24"), "ui_gameplay_demian1_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_25"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_26"), "ui_gameplay_demian1_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_27"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_q2"), "ui_gameplay_demian1_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_28"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_29"), "ui_gameplay_demian1_upset"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Demian_Pro_Anim_5");
        }
        else if (_tag == "Demian_Pro_Anim_5")
        {
            csBGMManager.PlayEffect("sound_7_06_alex_morgan_letter");
            // The image is looked up by atlas name and sprite name; its callback continues at
            // Demian_Pro_Anim_6.
            mPlayController.ShowImage("Atlas_UI_Image_4", "ui_play_im2", this, "Demian_Pro_Anim_6");
        }
        else if (_tag == "Demian_Pro_Anim_6")
        {
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c1"), "ui_gameplay_demian1_hate"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_30"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_31"), "ui_gameplay_demian1_hate"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_32"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_16"), "ui_gameplay_demian1_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_33"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_34"), "ui_gameplay_demian1_upset"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_35"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_36"), "ui_gameplay_demian1_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_37"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_38"), "ui_gameplay_demian1_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_39"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_40"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_2_41"), "ui_gameplay_demian1_smile"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Demian_Pro_Anim_7");
        }
        else if (_tag == "Demian_Pro_Anim_7")
        {
            // The prologue ends with a forced map move; no further tag is chained from this class.
            mPlayController.CompulsionMapMove(new Vector2(7, 1), "DOWN", new Vector2(13, 8));
        }
        else if (_tag == "Demian_Ending_3_Start")
        {
            // Entry point for the ending paths, also reached from Demian_Ending_5_Start.
            mEnding_3_BedDemianObj.SetActive(true);
            mPlayController.ShowCharacterMessagePopup(LO.String("text_7_5_1"), "ui_gameplay_demian2_basic", this, "Demian_Ending_3_1");
        }
        else if (_tag == "Demian_Ending_3_1")
        {
            // Spawns the priest as in the prologue. For the three ending states, the move calls
            // back Demian_Ending_3_2 instead.
            CreatePriest();
        }
        else if (_tag == "Demian_Ending_3_2")
        {
            mEnding_3_BedDemianObj.SetActive(false);
            mEnding_3_BedDemian_1_Obj.SetActive(true);

            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_2"), "ui_gameplay_demian2_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_3"), "ui_gameplay_demian2_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_4"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_5"), "ui_gameplay_demian2_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_6"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_7"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_8"), "ui_gameplay_demian2_basic"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Demian_Ending_3_3_1");
        }
        else if (_tag == "Demian_Ending_3_3_1")
        {
            // Turns the priest to face down. After 0.3 s, the method Demian_Ending_3_3 shows
            // text_7_5_9, whose callback returns the tag Demian_Ending_3_3.
            mPriestObj.GetComponent<csCharacterNav>().SetCharAnimState("DOWN_idle");
            Invoke("Demian_Ending_3_3", 0.3f);
        }
        else if (_tag == "Demian_Ending_3_3")
        {
            // After 0.5 s, PriestDir_1 turns the priest to the right and re-enters with
            // Demian_Ending_3_4. From tag 3_3_1 the timing is therefore 0.3 s, a popup, then 0.5
            // s.
            Invoke("PriestDir_1", 0.5f);
        }
        else if (_tag == "Demian_Ending_3_4")
        {
            // Split point: only Demian_Ending_3 continues through 3_5 to 3_9. The other two ending
            // states jump to the Demian_Ending_5 chain.
            if (mState == "Demian_Ending_3")
            {
                List<ConversationData> conversation = new List<ConversationData>();
                conversation.Add(ConversationData.CreateData(LO.String("text_7_5_10"), "ui_gameplay_priest_smile"));
                conversation.Add(ConversationData.CreateData(LO.String("text_7_5_11"), "ui_gameplay_demian2_basic"));
                mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Demian_Ending_3_5");
            }
            else if (mState == "Demian_Ending_5" || mState == "Priscilla_Ending_3")
            {
                // Called directly with no delay, and the priest is still present for the following
                // steps.
                Listener("Demian_Ending_5_1");
            }
        }
        else if (_tag == "Demian_Ending_3_5")
        {
            // The priest walks to (5, 8) and faces down; its arrival calls back Demian_Ending_3_6.
            mPriestObj.GetComponent<csCharacterNav>().MoveAndShowDirection(new Vector2(5, 8), "DOWN", this, "Demian_Ending_3_6");
        }
        else if (_tag == "Demian_Ending_3_6")
        {
            // Here the priest is only deactivated. It is destroyed only in Demian_Ending_5_2,
            // which this path never reaches.
            mPriestObj.SetActive(false);

            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_demian2_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_12"), "ui_gameplay_demian2_smile"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Demian_Ending_3_7");
        }
        else if (_tag == "Demian_Ending_3_7")
        {
            // The cover's callback continues at Demian_Ending_3_8.
            mPlayController.EnableBlackCoverUnderUI(this, "Demian_Ending_3_8");
        }
        else if (_tag == "Demian_Ending_3_8")
        {
            // Builds a single story page from an atlas image and one message line made of a
            // converter key, ": " and localized text.
            List<StoryData> storyList = new List<StoryData>();
            StoryData story = new StoryData();
            story.mImageFileName = "ui_ending_im4";
            story.mAtlasFileName = "Atlas_UI_Image_1";
            story.mMessageContainer.Add(csUIStringConverter.StringKeyMessage55 + ": " + LO.String("text_7_5_13"));
            storyList.Add(story);
            mPlayController.ShowStoryPopup(storyList, this, "Demian_Ending_3_9");

            // The album flag is written as soon as the story popup is requested, before its
            // callback runs.
            csPlayerSecure.GetInstance().SetString("Album_Image_7", "Y");
        }
        else if (_tag == "Demian_Ending_3_9")
        {
            // One second after the ending label, END reloads scene 0.
            mPlayController.ShowEndingLabel("Life is but a dream");
            Invoke("END", 1f);
        }
        else if (_tag == "Demian_Ending_5_Start")
        {
            // Same opening as ending 3. The two paths diverge later, at Demian_Ending_3_4, based
            // on mState.
            Listener("Demian_Ending_3_Start");
        }
        else if (_tag == "Demian_Ending_5_1")
        {
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_10"), "ui_gameplay_priest_smile"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_14"), "ui_gameplay_demian2_basic"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_priest_smile"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Demian_Ending_5_2");
        }
        else if (_tag == "Demian_Ending_5_2")
        {
            // The priest is removed for good here; no later tag on this path uses mPriestObj.
            csBGMManager.PlayEffect("sound_7_08_magic_shield");
            Destroy(mPriestObj);
            // Activated first, then its Animator gets the alpha trigger. After 0.5 s the method
            // Demian_Ending_5_3 re-enters with that tag.
            mEnding_5_i_Obj.SetActive(true);
            mEnding_5_i_Obj.GetComponent<Animator>().SetTrigger("alpha");
            Invoke("Demian_Ending_5_3", 0.5f);
        }
        else if (_tag == "Demian_Ending_5_3")
        {
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_15"), "ui_gameplay_ai_lol"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_16"), "ui_gameplay_demian2_angry"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_17"), "ui_gameplay_ai_lol"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_18"), "ui_gameplay_unknown_basic"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Demian_Ending_5_4");
        }
        else if (_tag == "Demian_Ending_5_4")
        {
            csBGMManager.PlayEffect("sound_5_13_fade_in_fade_out");
            // Same show pattern as Demian_Ending_5_2, applied to the second object.
            mEnding_5_Pr_obj.SetActive(true);
            mEnding_5_Pr_obj.GetComponent<Animator>().SetTrigger("alpha");
            Invoke("Demian_Ending_5_5", 0.5f);
        }
        else if (_tag == "Demian_Ending_5_5")
        {
            // The long exchange ends with the callback Demian_Ending_5_6.
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_19"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_gotit2"), "ui_gameplay_demian2_angry"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_20"), "ui_gameplay_ai_spooky"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_21"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_22"), "ui_gameplay_demian2_angry"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_23"), "ui_gameplay_demian3_angry"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_24"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_25"), "ui_gameplay_demian3_hate"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_26"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_27"), "ui_gameplay_demian3_hate"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_28"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_29"), "ui_gameplay_demian3_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_30"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_31"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_32"), "ui_gameplay_demian3_upset"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_33"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_demian3_hate"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_34"), "ui_gameplay_demian3_upset"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_35"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_demian3_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_36"), "ui_gameplay_demian3_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_37"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_38"), "ui_gameplay_demian3_basic"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_priscilla1_spooky"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_39"), "ui_gameplay_demian3_hate"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_40"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_41"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_42"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_demian3_basic"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_demian3_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_43"), "ui_gameplay_demian2_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_44"), "ui_gameplay_ai_upset"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_45"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_46"), "ui_gameplay_demian2_basic"));
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_priscilla1_sad"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_47"), "ui_gameplay_priscilla1_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_48"), "ui_gameplay_demian2_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_49"), "ui_gameplay_priscilla1_basic"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Demian_Ending_5_6");
        }
        else if (_tag == "Demian_Ending_5_6")
        {
            // Hide pattern: the hide trigger is set now, and 0.5 s later the method
            // Demian_Ending_5_7 deactivates the object and re-enters with the same tag.
            mEnding_5_Pr_obj.GetComponent<Animator>().SetTrigger("hide");
            Invoke("Demian_Ending_5_7", 0.5f);
        }
        else if (_tag == "Demian_Ending_5_7")
        {
            mPlayController.ShowCharacterMessagePopup(LO.String("text_7_5_50"), "ui_gameplay_ai_lol", this, "Demian_Ending_5_8");
        }
        else if (_tag == "Demian_Ending_5_8")
        {
            // Same hide pattern for the other object, finished by the method Demian_Ending_5_9.
            mEnding_5_i_Obj.GetComponent<Animator>().SetTrigger("hide");
            Invoke("Demian_Ending_5_9", 0.5f);
        }
        else if (_tag == "Demian_Ending_5_9")
        {
            List<ConversationData> conversation = new List<ConversationData>();
            conversation.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_demian2_basic"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_3_7"), "ui_gameplay_theophilus_sneaky"));
            conversation.Add(ConversationData.CreateData(LO.String("text_7_5_51"), "ui_gameplay_demian2_basic"));
            mPlayController.ShowCharacterUserMessagePopup(conversation, this, "Demian_Ending_5_10");
        }
        else if (_tag == "Demian_Ending_5_10")
        {
            // Second split: Demian_Ending_5 ends the game through the black cover,
            // Priscilla_Ending_3 leaves by a forced map move, and any other state stops the chain
            // here.
            if (mState == "Demian_Ending_5")
            {
                mPlayController.EnableBlackCoverUnderUI(this, "Demian_Ending_5_11");
            }
            else if (mState == "Priscilla_Ending_3")
            {
                mPlayController.CompulsionMapMove(new Vector2(4, 8), "UP", new Vector2(4, 6));
            }
        }
        else if (_tag == "Demian_Ending_5_11")
        {
            // Two localized lines shown in sequence; the callback is Demian_Ending_5_12, and the
            // last argument is passed through unchanged.
            List<string> messages = new List<string>();
            messages.Add(LO.String("text_7_1_4"));
            messages.Add(LO.String("text_7_1_5"));
            mPlayController.ShowCenterMessageMulti(messages, this, "Demian_Ending_5_12", "1");
        }
        else if (_tag == "Demian_Ending_5_12")
        {
            // Like Demian_Ending_3_9, this shows a label and then reloads scene 0 one second
            // later.
            mPlayController.ShowEndingLabel("Demian is Dämon");
            Invoke("END", 1f);
        }
    }

    /// <summary>
    /// Loads the scene at build index 0. It is reached only through Invoke, one second after an
    /// ending label.
    /// </summary>
    void END()
    {
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Run by Invoke from tag Demian_Ending_3_3. It turns the priest to face right before
    /// re-entering the chain at Demian_Ending_3_4.
    /// </summary>
    void PriestDir_1()
    {
        mPriestObj.GetComponent<csCharacterNav>().SetCharAnimState("RIGHT_idle");
        Listener("Demian_Ending_3_4");
    }

    /// <summary>
    /// Invoke can call only methods by name, so wrappers like this one turn a delayed call back
    /// into a Listener tag.
    /// </summary>
    void Demian_Pro_Anim_1()
    {
        Listener("Demian_Pro_Anim_1");
    }

    /// <summary>
    /// Shares its name with a tag but shows a popup first; the tag Demian_Pro_Anim_3 only arrives
    /// through the popup's callback.
    /// </summary>
    void Demian_Pro_Anim_3()
    {
        mPlayController.ShowCharacterMessagePopup(LO.String("text_7_2_19"), "ui_gameplay_demian1_basic", this, "Demian_Pro_Anim_3");
    }

    /// <summary>
    /// Shares its name with a tag as well. The popup's callback delivers the tag Demian_Ending_3_3,
    /// which then schedules PriestDir_1.
    /// </summary>
    void Demian_Ending_3_3()
    {
        mPlayController.ShowCharacterMessagePopup(LO.String("text_7_5_9"), "ui_gameplay_demian2_basic", this, "Demian_Ending_3_3");
    }

    /// <summary>
    /// Delayed re-entry, 0.5 s after the first alpha show.
    /// </summary>
    void Demian_Ending_5_3()
    {
        Listener("Demian_Ending_5_3");
    }

    /// <summary>
    /// Delayed re-entry, 0.5 s after the second alpha show.
    /// </summary>
    void Demian_Ending_5_5()
    {
        Listener("Demian_Ending_5_5");
    }

    /// <summary>
    /// Deactivates the object only after its hide animation has had 0.5 s to play, then continues
    /// the chain.
    /// </summary>
    void Demian_Ending_5_7()
    {
        mEnding_5_Pr_obj.SetActive(false);
        Listener("Demian_Ending_5_7");
    }

    /// <summary>
    /// Same delayed deactivation for the first object before continuing.
    /// </summary>
    void Demian_Ending_5_9()
    {
        mEnding_5_i_Obj.SetActive(false);
        Listener("Demian_Ending_5_9");
    }

    /// <summary>
    /// Spawns the priest, places it at the start marker facing up, then starts its walk to (5, 5)
    /// facing right. Which tag the walk calls back depends on mState.
    /// </summary>
    void CreatePriest()
    {
        // Fetched again from mPlayObject, the same object the base class read mPlayController
        // from.
        csPlayGameController playController = mPlayObject.GetComponent<csPlayGameController>();

        mPriestObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("DemianPriestBase");
        // Parented under the map container so that it sits among the map's objects.
        mPriestObj.transform.parent = playController.mMapContainer.transform;

        csCharacterNav priestNav = mPriestObj.GetComponent<csCharacterNav>();
        // The nav uses a csTileController found on this script's own GameObject, so one must be
        // attached there.
        priestNav.mTileController = gameObject.GetComponent<csTileController>();
        priestNav.mStartPosition = mProPriest_Start_Pos;
        // The position is set before the idle state, so the priest appears at the marker already
        // facing up.
        mPriestObj.transform.position = mProPriest_Start_Pos.transform.position;
        priestNav.SetCharAnimState("UP_idle");

        // For any state other than the four named here, the priest stays at its start with no move
        // and no callback, and the chain ends.
        if (mState == "PROLOGUE_DEMIAN")
        {
            priestNav.MoveAndShowDirection(new Vector2(5, 5), "RIGHT", this, "Demian_Pro_Anim_4");
        }
        else if (mState == "Demian_Ending_3" || mState == "Demian_Ending_5" || mState == "Priscilla_Ending_3")
        {
            priestNav.MoveAndShowDirection(new Vector2(5, 5), "RIGHT", this, "Demian_Ending_3_2");
        }
    }
}

/*
 * Scripts a map's ending event as a chain of Listener tags. Each popup, move or cover call hands
 * over this object and the tag of the next step, and Invoke wrappers add the timed pauses.
 * Everything hinges on the "Map_4_8_First_Anim_State" value in mInfoController. While it is not
 * "Y", the player walks in, Sue and Ai spawn, a long conversation runs, and a forced map move
 * leaves the map. CreateAi then stores "Y", so a later Start spawns Sue at mSecondPos and runs the
 * fade, the closing conversations, the story image, the credits and the return to the main scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_4_8_Controller : csEventTileMapBase {
	
	/// <summary>
	/// Spawn point for both Sue and Ai; the second-visit branch of Listener overwrites it with
	/// mSecondPos.
	/// </summary>
	public GameObject mStartPos;
	public GameObject mSecondPos;
	public GameObject mPriObj;
	
	/// <summary>
	/// Set by CreateSue and later turned to face down in the "Priscilla_Ending_3_2_2_1" step.
	/// </summary>
	private GameObject mSueObj;
	private GameObject mIObj;
	
	
	public override void CustomStart()
	{
		base.CustomStart ();
		// TempStart runs 0.5 s after the base start, by method name, so the string must match the
		// method.
		this.Invoke ("TempStart", 0.5f);
		csBGMManager.PlayBGM ("BGM_sue_theme_devil_time");
	}
	
	private void TempStart()
	{
		string endingStateLevel = mInfoController.GetStringData ("CURRENT_ENDING_STATE_LEVEL");
		
		// The scene is set up only for this ending state; with any other value nothing further
		// happens here.
		if (endingStateLevel == "Priscilla_Ending_3") {
			
			string stateString = mInfoController.GetStringData ("Map_4_8_First_Anim_State");
			
			// On a first visit the player is re-skinned before the cover lifts: the aura is
			// removed and the animator controller is swapped for the adult one.
			if (stateString != "Y") {
				mPlayController.DestroyAura ();
				// Resources.Load with "as" gives null if the asset is missing or is not an
				// animator controller.
				mPlayController.mPlayerObject.GetComponentInChildren<Animator> ().runtimeAnimatorController = Resources.Load ("images/object_animation/character_priscilla/Priscilla_Adult") as RuntimeAnimatorController;
				mPlayController.mPlayerObject.GetComponent<csCharacterNav> ().SetCharAnimState ("UP_idle");
			}
			
			// Lifting the black cover leads to the "Start" tag below.
			mPlayController.DisableBlackCoverUnderUI (this, "Start");
		}
		
	}
	
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "Start") {
			
			string stateString = mInfoController.GetStringData ("Map_4_8_First_Anim_State");
			
			// First visit: the player walks to tile (5, 7), faces up, and then the
			// "Priscilla_Ending_3" step follows.
			if (stateString != "Y") {
				mPlayController.mPlayerObject.GetComponent<csCharacterNav> ()
					.MoveAndShowDirection (new Vector2 (5, 7), "UP", this, "Priscilla_Ending_3");
			} else {
				// Second visit: reassigning the field makes CreateSue spawn at the second
				// position; the change lasts for the rest of this object's life.
				mStartPos = mSecondPos;
				CreateSue ();
			}
		} else if (_tag == "Priscilla_Ending_3") {
			// A single popup; closing it moves on to "Priscilla_Ending_3_1".
			mPlayController.ShowCharacterMessagePopup (LO.SysString ("sys_event_c1"), "ui_gameplay_priscilla1_basic", this, "Priscilla_Ending_3_1");
		} else if (_tag == "Priscilla_Ending_3_1") {
			
			CreateSue ();
			
			// Ai is spawned 0.8 s after Sue, and its walk, not Sue's, drives the next step.
			this.Invoke ("CreateAi", 0.8f);
			
		} else if (_tag == "Priscilla_Ending_3_2") {
			
			// Entries are shown in list order; each one pairs a localized line with the image name
			// of the speaker's portrait.
			List<ConversationData> mList = new List<ConversationData>();
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_1"), "ui_gameplay_sue1_sneaky"));
			mList.Add (ConversationData.CreateData (LO.SysString ("sys_event_c1"), "ui_gameplay_priscilla1_basic"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_10_3"), "ui_gameplay_priscilla1_basic"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_2"), "ui_gameplay_ai_spooky"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_3"), "ui_gameplay_priscilla1_spooky"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_4"), "ui_gameplay_ai_upset"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_5_47"), "ui_gameplay_priscilla1_basic"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_8_6"), "ui_gameplay_ai_spooky"));
			mList.Add (ConversationData.CreateData (LO.SysString ("sys_event_c1"), "ui_gameplay_sue1_sneaky"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_5"), "ui_gameplay_ai_basic"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_6"), "ui_gameplay_sue1_smile"));
			mList.Add (ConversationData.CreateData (LO.SysString ("sys_event_c1"), "ui_gameplay_priscilla1_basic"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_7"), "ui_gameplay_priscilla1_spooky"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_4_5"), "ui_gameplay_sue1_sneaky"));
			
			mList.Add (ConversationData.CreateData (LO.SysString ("sys_event_c1"), "ui_gameplay_priscilla1_basic"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_8"), "ui_gameplay_sue1_smile"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_9"), "ui_gameplay_priscilla1_basic"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_10"), "ui_gameplay_sue1_smile"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_11"), "ui_gameplay_priscilla1_spooky"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_12"), "ui_gameplay_sue1_smile"));
			
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_13"), "ui_gameplay_priscilla1_basic"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_14"), "ui_gameplay_sue1_smile"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_5_47"), "ui_gameplay_priscilla1_basic"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_15"), "ui_gameplay_sue1_upset"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_16"), "ui_gameplay_priscilla1_spooky"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_17"), "ui_gameplay_sue1_sneaky"));
			
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_18"), "ui_gameplay_priscilla1_basic"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_19"), "ui_gameplay_sue1_smile"));
			mList.Add (ConversationData.CreateData (LO.SysString ("sys_event_c2"), "ui_gameplay_priscilla1_spooky"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_20"), "ui_gameplay_priscilla1_sad"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_21"), "ui_gameplay_ai_basic"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_22"), "ui_gameplay_sue1_smile"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_23"), "ui_gameplay_ai_basic"));
			
			mList.Add (ConversationData.CreateData (LO.String ("text_7_5_47"), "ui_gameplay_sue1_sneaky"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_24"), "ui_gameplay_sue1_smile"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_25"), "ui_gameplay_ai_basic"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_26"), "ui_gameplay_sue1_sneaky"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_27"), "ui_gameplay_priscilla1_sad"));
			mList.Add (ConversationData.CreateData (LO.String ("text_7_11_28"), "ui_gameplay_sue1_smile"));
			
			// Only after the whole list has been shown does the "Priscilla_Ending_3_3" step
			// follow.
			mPlayController.ShowCharacterUserMessagePopup (mList, this, "Priscilla_Ending_3_3");
			
		} else if (_tag == "Priscilla_Ending_3_3") {
			
			// Ends the first visit with a forced map move using fixed coordinates and a facing.
			mPlayController.CompulsionMapMove (new Vector2 (7, 1), "DOWN", new Vector2 (13, 10));
			
		} else if(_tag == "Priscilla_Ending_3_2_1")
		{
			// Second-visit fade: a sound, then the Priscilla object appears and its "alpha"
			// trigger fires.
			csBGMManager.PlayEffect("sound_5_13_fade_in_fade_out");
			
			mPriObj.SetActive(true);
			mPriObj.GetComponent<Animator>().SetTrigger("alpha");
			
			// A 0.5 s pause for the fade before the conversation, routed through the wrapper
			// method of the same name.
			this.Invoke("Priscilla_Ending_3_2_2", 0.5f);
		} else if(_tag == "Priscilla_Ending_3_2_2")
		{
			List<ConversationData> mList = new List<ConversationData>();
			
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_38"), "ui_gameplay_sue1_smile"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_39"), "ui_gameplay_sue1_smile"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_40"), "ui_gameplay_priscilla1_basic"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_57"), "ui_gameplay_sue1_smile"));
			mList.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_priscilla1_spooky"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_41"), "ui_gameplay_priscilla1_sad")); 
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_42"), "ui_gameplay_sue1_smile"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_43"), "ui_gameplay_priscilla1_basic"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_44"), "ui_gameplay_sue1_smile"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_45"), "ui_gameplay_priscilla1_spooky"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_46"), "ui_gameplay_sue1_smile"));
			mList.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_priscilla1_spooky"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_47"), "ui_gameplay_priscilla1_sad")); 
			mList.Add(ConversationData.CreateData(LO.String("text_7_4_5"), "ui_gameplay_sue1_sneaky"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_48"), "ui_gameplay_sue1_smile"));              
			mList.Add(ConversationData.CreateData(LO.SysString("sys_event_c1"), "ui_gameplay_priscilla1_sad"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_10_21"), "ui_gameplay_priscilla1_sad"));
			
			mPlayController.ShowCharacterUserMessagePopup(mList, this, "Priscilla_Ending_3_2_2_1");
			
			
		} else if (_tag == "Priscilla_Ending_3_2_2_1")
		{
			// Sue turns to face down between the two conversations, and 0.5 s later the last one
			// starts.
			mSueObj.GetComponent<csCharacterNav>().SetCharAnimState("DOWN_idle");
			
			this.Invoke("Priscilla_Ending_3_2_3",0.5f);

		}
		else if (_tag == "Priscilla_Ending_3_2_3")
		{
			List<ConversationData> mList = new List<ConversationData>();
			
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_49"), "ui_gameplay_sue1_smile"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_50"), "ui_gameplay_sue1_smile"));
			mList.Add(ConversationData.CreateData(LO.SysString("sys_event_c1"), "ui_gameplay_priscilla1_sad"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_51"), "ui_gameplay_sue1_sneaky"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_52"), "ui_gameplay_priscilla1_spooky"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_8_9"), "ui_gameplay_sue1_smile"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_2_6"), "ui_gameplay_priscilla1_basic"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_53"), "ui_gameplay_priscilla1_basic"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_54"), "ui_gameplay_sue1_upset"));
			mList.Add(ConversationData.CreateData(LO.String("text_7_11_55"), "ui_gameplay_priscilla1_smile"));

			mPlayController.ShowCharacterUserMessagePopup(mList, this, "Priscilla_Ending_3_2_4");
			
		}
		else if (_tag == "Priscilla_Ending_3_2_4") {
			// The screen is covered before the story image is shown.
			mPlayController.EnableBlackCoverUnderUI (this, "Priscilla_Ending_3_2_5");
		} else if (_tag == "Priscilla_Ending_3_2_5") {
			List<StoryData> mList = new List<StoryData> ();
			StoryData storyData = new StoryData ();
			storyData.mImageFileName = "ui_ending_im5";
			storyData.mAtlasFileName = "Atlas_UI_Image_1";
			// The story message is a label from csUIStringConverter followed by the localized
			// text.
			storyData.mMessageContainer.Add (csUIStringConverter.StringKeyMessage36 + ": " + LO.String ("text_7_11_56"));
			
			mList.Add (storyData);
			
			mPlayController.ShowStoryPopup (mList, this, "Priscilla_Ending_3_2_6");
			
			// The album unlock is written to csPlayerSecure, not to mInfoController, and it is
			// written when the story popup opens, before it is closed.
			csPlayerSecure.GetInstance().SetString("Album_Image_20", "Y");
			
		} else if (_tag == "Priscilla_Ending_3_2_6") {
			
			csBGMManager.PlayBGM ("BGM_Mozart_Lacrimosa");
			
			// The credits run under the new music, and the ending label follows once they finish.
			mPlayController.ShowEndingCredit (this, "Priscilla_Ending_3_2_7");
		} else if (_tag == "Priscilla_Ending_3_2_7") {
			mPlayController.ShowEndingLabel ("Cessat, omai, cessate");
			// The label stays on screen 1.5 s before END leaves for the main scene.
			this.Invoke ("END", 1.5f);	
		}
	}
	
	void END()
	{
		mPlayController.MoveMainScene ();
	}
	
	/// <summary>
	/// Invoke can only call parameterless methods by name, so these wrappers forward their own name
	/// as a tag to Listener.
	/// </summary>
	private void Priscilla_Ending_3_2_2()
	{
		this.Listener("Priscilla_Ending_3_2_2");	
	}
	
	private void Priscilla_Ending_3_2_3()
	{
		this.Listener("Priscilla_Ending_3_2_3");	
	}
	
	
	/// <summary>
	/// Spawns Sue from the "DemianSueBase" prefab under the map container and hands her navigator
	/// this map's csTileController and the current mStartPos. It then either walks her in or, on a
	/// second visit, opens the first popup of the second-visit chain.
	/// </summary>
	void CreateSue()
	{
		csPlayGameController playController =
			this.mPlayObject.GetComponent<csPlayGameController> ();
		GameObject CharacterObject = playController.mPlayerObject;
		
		this.mSueObj =
			csGameObjectManager.GetInstance ().GetGameObjectFromPrefabString ("DemianSueBase");
		this.mSueObj.transform.parent = playController.mMapContainer.transform;
		
		
		csCharacterNav charNav = mSueObj.GetComponent<csCharacterNav> ();
		charNav.mTileController = gameObject.GetComponent<csTileController> ();
		charNav.mStartPosition = mStartPos;
		mSueObj.transform.position = mStartPos.transform.position;
		
		// The child csCharacterController is disabled, yet it is still handed to the navigator two
		// lines below.
		mSueObj.GetComponentInChildren<csCharacterController>().enabled = false;
		
		charNav.mAnimator = mSueObj.GetComponentInChildren<Animator> ();
		charNav.mPlayerController = mSueObj.GetComponentInChildren<csCharacterController> ();
		charNav.SetCharAnimState ("DOWN_idle");
		
		string stateString = mInfoController.GetStringData ("Map_4_8_First_Anim_State");
		
		if (stateString != "Y") {
			// Listener has no branch for "Not", so this walk leads to no further step; the chain
			// goes on through CreateAi.
			charNav.MoveAndShowDirection (new Vector2 (5, 5), "DOWN", this, "Not");
		} else {
			charNav.SetCharAnimState("UP_idle");
			mPlayController.ShowCharacterMessagePopup (LO.SysString ("sys_event_c1"), "ui_gameplay_sue1_sneaky", this, "Priscilla_Ending_3_2_1");
		}
		
	}
	
	/// <summary>
	/// Spawns Ai the same way as Sue, at the same mStartPos, but leaves the child
	/// csCharacterController as it is.
	/// </summary>
	void CreateAi()
	{
		csPlayGameController playController =
			this.mPlayObject.GetComponent<csPlayGameController> ();
		GameObject CharacterObject = playController.mPlayerObject;
		
		this.mIObj =
			csGameObjectManager.GetInstance ().GetGameObjectFromPrefabString ("DemianAiBase");
		this.mIObj.transform.parent = playController.mMapContainer.transform;
		
		
		csCharacterNav charNav = mIObj.GetComponent<csCharacterNav> ();
		charNav.mTileController = gameObject.GetComponent<csTileController> ();
		charNav.mStartPosition = mStartPos;
		mIObj.transform.position = mStartPos.transform.position;

		charNav.mAnimator = mIObj.GetComponentInChildren<Animator> ();
		charNav.mPlayerController = mIObj.GetComponentInChildren<csCharacterController> ();
		charNav.SetCharAnimState ("DOWN_idle");
		
		string stateString = mInfoController.GetStringData ("Map_4_8_First_Anim_State");
		
		if (stateString != "Y") {
			// Ai's arrival at tile (4, 5) starts the long "Priscilla_Ending_3_2" conversation.
			charNav.MoveAndShowDirection (new Vector2 (4, 5), "DOWN", this, "Priscilla_Ending_3_2");
		} else {
			mPlayController.ShowCharacterMessagePopup (LO.SysString ("sys_event_c1"), "ui_gameplay_sue1_sneaky", this, "Priscilla_Ending_3__2_1");
		}
		
		// The flag is set after either branch, so every later Start goes the second-visit way.
		mInfoController.SetStringData ("Map_4_8_First_Anim_State", "Y");
	}
}

/*
 * Plays the scripted Priscilla_Ending_2 scene on this map when the stored ending state asks for
 * it. Each step passes this object and the next tag to a camera, movement or popup call, and the
 * branch for that tag carries the scene on. Two steps use Unity's Invoke with a delay instead. The
 * scene creates Sue from a prefab, swaps the player to an adult animator, and runs dialogues and a
 * story popup. It then shows an ending label and loads scene 0. mSueObj is shared between branches
 * and is set only in CreateSue.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_4_7_Controller : csEventTileMapBase
{
	public GameObject mCamPos;
	public GameObject mSueStartPos;
	public GameObject mWindowObj;
	/// <summary>
	/// Null until CreateSue runs in the Priscilla_Ending_2 step. The 2_5_1 and 2_6 branches use it,
	/// so the chain must start at that step.
	/// </summary>
	private GameObject mSueObj;

	public override void CustomStart()
	{
		base.CustomStart();
		csBGMManager.PlayBGM("BGM_sue_theme_devil_time");

		string current_ending_level = mInfoController.GetStringData("CURRENT_ENDING_STATE_LEVEL");
		// Any other ending state leaves the map with only the music, and nothing here starts the
		// scene.
		if(current_ending_level == "Priscilla_Ending_2")
		{
			mPlayController.mPlayerCamera.GetComponent<csCameraTracking>().ChangeTarget(mCamPos, 200.0f, this, "Not");
			// The zoom carries the Priscilla_Ending_2 tag, while the camera move is passed Not,
			// which has no branch here.
			mPlayController.mPlayerCamera.GetComponent<csCameraTracking>().ChangeCameraSize(0.5f, 100, this, "Priscilla_Ending_2");
		}
	}
	/// <summary>
	/// Does not call base.Listener, so only the Priscilla_Ending_2 tags below are acted on.
	/// </summary>
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if(_tag == "Priscilla_Ending_2")
		{
			mPlayController.DisableBlackCoverUnderUI(this, "Not");
			// CreateSue ends by scheduling Priscilla_Ending_2_1 after 0.8 seconds, which moves the
			// chain on.
			CreateSue();
		}
		else if (_tag == "Priscilla_Ending_2_1")
		{
			mPlayController.mPlayerCamera.GetComponent<csCameraTracking>().ChangeCameraSize(2.0f, 0.7f, this, "Priscilla_Ending_2_2");
		}
		else if(_tag == "Priscilla_Ending_2_2")
		{
			List<ConversationData> temp_data = new List<ConversationData>();

			temp_data.Add(ConversationData.CreateData(LO.SysString("sys_event_c1"), "ui_gameplay_sue1_sneaky"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_2"), "ui_gameplay_sue1_smile"));

			mPlayController.ShowCharacterUserMessagePopup(temp_data, this, "Priscilla_Ending_2_3");
		}
		else if(_tag == "Priscilla_Ending_2_3")
		{
			// Sets the player up as adult Priscilla: the aura is removed, the object is shown, a
			// new animator is loaded and the player faces up. The camera then returns to the
			// player.
			mPlayController.DestroyAura();
			mPlayController.mPlayerObject.SetActive(true);
			// Loads the adult animator from Resources by path. The as cast yields null if the
			// asset is missing or is not a RuntimeAnimatorController.
			mPlayController.mPlayerObject.GetComponentInChildren<Animator>().runtimeAnimatorController = Resources.Load("images/object_animation/character_priscilla/Priscilla_Adult") as RuntimeAnimatorController;
			mPlayController.mPlayerObject.GetComponent<csCharacterNav>().SetCharAnimState("UP_idle");

			mPlayController.mPlayerCamera.GetComponent<csCameraTracking>().ChangeTarget(mPlayController.mPlayerObject, 3.0f, this, "Priscilla_Ending_2_4");
		}
		else if(_tag == "Priscilla_Ending_2_4")
		{
			// Walks the player to tile (6, 7) facing UP before the camera turns to Sue.
			mPlayController.mPlayerObject.GetComponent<csCharacterNav>().MoveAndShowDirection(new Vector2(6, 7), "UP", this, "Priscilla_Ending_2_5_1");
		}
		else if(_tag == "Priscilla_Ending_2_5_1")
		{
			mPlayController.mPlayerCamera.GetComponent<csCameraTracking>().ChangeTarget(mSueObj, 2.0f, this, "Priscilla_Ending_2_5");
		}
		else if(_tag == "Priscilla_Ending_2_5")
		{
			List<ConversationData> temp_data = new List<ConversationData>();

			temp_data.Add(ConversationData.CreateData(LO.SysString("sys_event_c1"), "ui_gameplay_priscilla1_basic"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_3"), "ui_gameplay_priscilla1_basic"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_4"), "ui_gameplay_sue1_smile"));
			temp_data.Add(ConversationData.CreateData(LO.SysString("sys_event_c1"), "ui_gameplay_priscilla1_spooky"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_5"), "ui_gameplay_sue1_sneaky"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_6"), "ui_gameplay_priscilla1_basic"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_7"), "ui_gameplay_sue1_sneaky"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_8"), "ui_gameplay_priscilla1_spooky"));

			mPlayController.ShowCharacterUserMessagePopup(temp_data, this, "Priscilla_Ending_2_6");
		}
		else if(_tag == "Priscilla_Ending_2_6")
		{
			mSueObj.GetComponent<csCharacterNav>().SetCharAnimState("DOWN_idle");
			// Allows 0.5 seconds for the turn before the next message. The string must match the
			// wrapper method below.
			Invoke("Priscilla_Ending_2_7", 0.5f);
		}
		else if(_tag == "Priscilla_Ending_2_7")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_7_10_9"), "ui_gameplay_sue1_sneaky", this, "Priscilla_Ending_2_8");
		}
		else if(_tag == "Priscilla_Ending_2_8")
		{
			// The black cover goes up before the crash sound and the hidden window in the next
			// step.
			mPlayController.EnableBlackCoverUnderUI(this, "Priscilla_Ending_2_9");
		}
		else if(_tag == "Priscilla_Ending_2_9")
		{
			csBGMManager.PlayEffect("sound_2_79_crash_glass");
			mWindowObj.SetActive(false);
			List<StoryData> temp_data = new List<StoryData>();
			StoryData story1 = new StoryData();
			story1.mImageFileName = "ui_ending_im10";
			story1.mAtlasFileName = "Atlas_UI_Image_2";
			// Each story line is a speaker label from csUIStringConverter, a colon, then the
			// localized text.
			story1.mMessageContainer.Add(csUIStringConverter.StringKeyMessage35+": "+LO.String("text_7_10_10"));
			story1.mMessageContainer.Add(csUIStringConverter.StringKeyMessage36+": "+LO.String("text_7_10_11"));
			story1.mMessageContainer.Add(csUIStringConverter.StringKeyMessage35+": "+LO.String("text_7_10_12"));
			story1.mMessageContainer.Add(csUIStringConverter.StringKeyMessage36+": "+LO.String("text_7_10_13"));
			temp_data.Add(story1);

			mPlayController.ShowStoryPopup(temp_data, this, "Priscilla_Ending_2_10");
			
			// Unlocks the album entry in the same step the story popup is opened, not in a later
			// branch.
			csPlayerSecure.GetInstance().SetString("Album_Image_17", "Y");
		}
		else if(_tag == "Priscilla_Ending_2_10")
		{
			mPlayController.DisableBlackCoverUnderUI(this, "Priscilla_Ending_2_11");
		}
		else if(_tag == "Priscilla_Ending_2_11")
		{
			List<ConversationData> temp_data = new List<ConversationData>();

			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_14"), "ui_gameplay_priscilla1_sad"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_15"), "ui_gameplay_sue1_sneaky"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_16"), "ui_gameplay_priscilla1_spooky"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_17"), "ui_gameplay_sue1_smile"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_18"), "ui_gameplay_priscilla1_spooky"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_19"), "ui_gameplay_sue1_sneaky"));
			temp_data.Add(ConversationData.CreateData(LO.SysString("sys_event_c1"), "ui_gameplay_priscilla1_spooky"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_20"), "ui_gameplay_priscilla1_basic"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_21"), "ui_gameplay_priscilla1_sad"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_22"), "ui_gameplay_sue1_sneaky"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_23"), "ui_gameplay_priscilla1_smile"));
			temp_data.Add(ConversationData.CreateData(LO.SysString("sys_event_c1"), "ui_gameplay_sue1_sneaky"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_9_33"), "ui_gameplay_priscilla1_spooky"));
			temp_data.Add(ConversationData.CreateData(LO.String("text_7_10_24"), "ui_gameplay_sue1_sneaky"));

			mPlayController.ShowCharacterUserMessagePopup(temp_data, this, "Priscilla_Ending_2_12");
		}
		else if(_tag == "Priscilla_Ending_2_12")
		{
			mPlayController.EnableBlackCoverUnderUI(this, "Priscilla_Ending_2_13");
		}
		else if(_tag == "Priscilla_Ending_2_13")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_7_10_25"), "ui_gameplay_priscilla1_spooky", this, "Priscilla_Ending_2_14");
		}
		else if(_tag == "Priscilla_Ending_2_14")
		{
			mPlayController.ShowEndingLabel("Good bye dear S");
			// Leaves the ending label up for 1.5 seconds before END loads the first scene.
			Invoke("END", 1.5f);
		}
	}

	/// <summary>
	/// Loads the scene at build index 0, leaving this map.
	/// </summary>
	private void END()
	{
		Application.LoadLevel(0);
	}
	/// <summary>
	/// Invoke calls parameterless methods by name, so these wrappers turn a delayed call back into
	/// a Listener tag. Renaming them breaks the string-based Invoke calls.
	/// </summary>
	void Priscilla_Ending_2_1()
	{
		Listener("Priscilla_Ending_2_1");
	}
	void Priscilla_Ending_2_7()
	{
		Listener("Priscilla_Ending_2_7");
	}
	void CreateSue()
	{
		csPlayGameController temp_game_controller = mPlayObject.GetComponent<csPlayGameController>();
		GameObject temp_player = temp_game_controller.mPlayerObject;
		// Sue is parented to the map container and given this object's csTileController and the
		// start marker as her start position.
		mSueObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("DemianSueBase");
		mSueObj.transform.parent = temp_game_controller.mMapContainer.transform;
		csCharacterNav temp_nav = mSueObj.GetComponent<csCharacterNav>();
		temp_nav.mTileController = gameObject.GetComponent<csTileController>();
		temp_nav.mStartPosition = mSueStartPos;
		mSueObj.transform.position = mSueStartPos.transform.position;
		mSueObj.GetComponentInChildren<csCharacterController>().enabled = false;
		temp_nav.mAnimator = mSueObj.GetComponentInChildren<Animator>();
		temp_nav.SetCharAnimState("UP_idle");
		Invoke("Priscilla_Ending_2_1", 0.8f);
	}
}

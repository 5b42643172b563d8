/*
 * Scripts two cutscenes as chains of Listener tags, entered by "Animation_1_Start" and
 * "Animation_2_Start". The first runs Demian's scene: music, a conversation, footsteps, the father
 * spawned and walked in, a covered swap to a seated father, more dialogue, then it restores player
 * control and forces a map move. The second is a short conversation followed by a map move. Timed
 * pauses go through Invoke wrappers that call Listener with their own names.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_5_3_Animation_1 : csEventTileMapBase {
	
	public GameObject mDemianSitObj;
	
	/// <summary>
	/// Spawned by CreateDad and destroyed in "Anim_8", when the seated object takes its place.
	/// </summary>
	private GameObject mDadObject;
	public GameObject mDadSitObj;
	
	public GameObject mDadStartPos;
	
	
	public GameObject mDemian_2_Obj;
	
	public override void CustomStart()
	{
		base.CustomStart ();
	}
	
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		// The base handler runs first for every tag, including those handled here.
		base.Listener (_tag, _info);
		
		if (_tag == "Animation_1_Start") {
			csBGMManager.PlayBGM("BGM_Mozart_Piano_Concerto_No23_In_A_Major_K488_Adagio");
			this.mDemianSitObj.SetActive (true);
			
			// A 1 s pause after the sitting object appears, before the first conversation.
			this.Invoke ("Anim_1", 1.0f);
		} else if (_tag == "Anim_1") {

			List<ConversationData> mList = new List<ConversationData>();

			mList.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_demian4_basic"));
			mList.Add(ConversationData.CreateData(LO.String("text_5_3_1"), "ui_gameplay_demian4_smile"));

			mPlayController.ShowCharacterUserMessagePopup(mList, this, "Anim_2");

		} else if (_tag == "Anim_2") {
			csBGMManager.CompusionStopBGM();
			csBGMManager.PlayEffect ("sound_2_11_footsteps");
			// The footsteps play for 3 s; the int 3 is taken as seconds.
			this.Invoke ("Anim_3", 3);
		} else if (_tag == "Anim_3") {

			csBGMManager.StopEffect ("sound_2_11_footsteps");

			this.mPlayController.ShowCharacterMessagePopup (LO.SysString("sys_event_c1"), "ui_gameplay_demian4_upset", this, "Anim_4");
		} else if (_tag == "Anim_4") {
			// CreateDad itself moves the chain to "Anim_5".
			this.CreateDad ();

		}
		else if (_tag == "Anim_5") {
			
			List<ConversationData> mList = new List<ConversationData>();
			
			mList.Add(ConversationData.CreateData(LO.String("text_5_3_2"), "ui_gameplay_theophilus_basic"));
			mList.Add(ConversationData.CreateData(LO.String("text_5_3_3"), "ui_gameplay_demian4_upset"));

			mPlayController.ShowCharacterUserMessagePopup(mList, this, "Anim_6");

		} else if (_tag == "Anim_6") {
			this.mDadObject.GetComponent<csCharacterNav>()
				.MoveAndShowDirection (new Vector2 (4, 7), "UP", this, "Anim_7");
		} else if (_tag == "Anim_7") {
			
			
			mPlayController.EnableBlackCoverUnderUI (this, "Anim_8");
		} else if (_tag == "Anim_8") {
			// The walking father is swapped for the seated object while the screen is covered, and
			// the cover is lifted afterwards.
			Destroy (this.mDadObject);
			
			this.mDadSitObj.SetActive (true);
			
			mPlayController.DisableBlackCoverUnderUI (this, "Anim_9");
		} else if (_tag == "Anim_9") {
			List<ConversationData> mList = new List<ConversationData>();
			
			mList.Add(ConversationData.CreateData(LO.SysString("sys_event_c2"), "ui_gameplay_theophilus_pathetic"));
			mList.Add(ConversationData.CreateData(LO.SysString("sys_event_c1"), "ui_gameplay_demian4_upset"));
			mList.Add(ConversationData.CreateData(LO.String("text_5_3_4"), "ui_gameplay_theophilus_pathetic"));
			mList.Add(ConversationData.CreateData(LO.String("text_5_3_5"), "ui_gameplay_demian4_upset"));
			mList.Add(ConversationData.CreateData(LO.String("text_5_3_6"), "ui_gameplay_theophilus_smile"));
			mList.Add(ConversationData.CreateData(LO.SysString("sys_event_c1"), "ui_gameplay_demian4_upset"));
			mList.Add(ConversationData.CreateData(LO.String("text_5_3_7"), "ui_gameplay_theophilus_sneaky"));
			mList.Add(ConversationData.CreateData(LO.String("text_5_3_8"), "ui_gameplay_demian4_upset"));
			mList.Add(ConversationData.CreateData(LO.String("text_5_3_9"), "ui_gameplay_theophilus_smile"));
			mList.Add(ConversationData.CreateData(LO.SysString("sys_event_c1"), "ui_gameplay_demian4_upset"));
			mList.Add(ConversationData.CreateData(LO.String("text_5_3_3"), "ui_gameplay_demian4_smile"));
			
			mPlayController.ShowCharacterUserMessagePopup(mList, this, "Anim_10");
			
		} else if (_tag == "Anim_10") {
			
			mPlayController.EnableBlackCoverUnderUI (this, "Anim_11");
		} else if (_tag == "Anim_11") {
			mPlayController.ShowCharacterMessagePopup (LO.String ("text_5_3_11"), "ui_gameplay_theophilus_smile", this, "Anim_12");
		} else if (_tag == "Anim_12") {
			
			// Forwards straight to "Anim_13" with no pause.
			this.Listener ("Anim_13");
			
		} else if (_tag == "Anim_13") {
			
			this.mPlayController.ShowMask();
			
			// Control is handed back before the map move: mask, key pad enabled and shown, flag
			// stored, and the player character reactivated.
			mPlayController.SettingEnableKeyPad(true);
			
			mPlayController.ShowKeyPad();
			mInfoController.SetStringData ("Map_2_1_Animation_Type_1_Success", "Y");
			
			mCharController.gameObject.SetActive(true);
			
			mPlayController.CompulsionMapMove(new Vector2 (2, 1), "UP", new Vector2 (24, 4));
			
		} else if (_tag == "Animation_2_Start") {
			this.mDemian_2_Obj.SetActive (true);
			
			this.mPlayController.ShowCharacterMessagePopup (LO.SysString ("sys_event_c2"), "ui_gameplay_demian5_basic", this, "Anim_2_1");
		} else if (_tag == "Anim_2_1") {
			// Waits 3 s after the popup closes before the second conversation.
			this.Invoke ("Anim_2_2", 3);
		} else if (_tag == "Anim_2_2") {
			
			List<ConversationData> mList = new List<ConversationData>();
			
			mList.Add(ConversationData.CreateData(LO.SysString("sys_event_c1"), "ui_gameplay_demian5_upset"));
			mList.Add(ConversationData.CreateData(LO.String("text_5_3_10"), "ui_gameplay_theophilus_pain"));
			
			mPlayController.ShowCharacterUserMessagePopup(mList, this, "Anim_2_3");

		} else if (_tag == "Anim_2_3") {
			
			mPlayController.CompulsionMapMove(new Vector2 (7, 2), "DOWN", new Vector2 (5, 6));
			
		}
	}
	
	/// <summary>
	/// Invoke needs parameterless methods, so each wrapper forwards its own name as a tag.
	/// </summary>
	void Anim_1()
	{
		this.Listener("Anim_1");	
	}
	
	void Anim_3()
	{
		this.Listener("Anim_3");	
	}
	
	void Anim_2_2()
	{
		this.Listener("Anim_2_2");	
	}
	
	void CreateDad ()
	{
		
		// While a father object exists, a repeated "Anim_4" spawns nothing and does not restart
		// "Anim_5".
		if (this.mDadObject != null) {
			return;
		}
		
		csPlayGameController playController =
			this.mPlayObject.GetComponent<csPlayGameController> ();
		GameObject CharacterObject = playController.mPlayerObject;
		
		this.mDadObject =
			csGameObjectManager.GetInstance ().GetGameObjectFromPrefabString ("DemianDadBase");
		this.mDadObject.transform.parent = playController.mMapContainer.transform;
		
		
		csCharacterNav charNav = this.mDadObject.GetComponent<csCharacterNav> ();
		// The navigator is enabled explicitly before it is wired to this map's tiles and the start
		// point.
		charNav.enabled = true;
		charNav.mTileController = this.gameObject.GetComponent<csTileController> ();
		charNav.mStartPosition = mDadStartPos;
		mDadObject.transform.position = mDadStartPos.transform.position;
		charNav.SetCharAnimState ("UP_idle");
		// The father is spawned in place facing up and never walks here, so the next step is
		// called directly.
		Listener ("Anim_5");
	}
}

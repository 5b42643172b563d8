using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The play scene's controller (object "PlayGameController"): popups, centre messages, the black cover,
/// keypad, timer, inventory, ending labels and forced map moves. Every Show*, cover and timer call
/// returns at once and, when its step ends, calls receiver.Listener(tag) once; a null receiver gets no
/// call. Popups that wait for the player show one at a time, in the order they were asked for.
/// </summary>
public class csPlayGameController : csEventReceiver
{
	public GameObject mPlayerObject;
	public string mCharType = string.Empty;
	public GameObject mPlayerCamera;
	public Camera mUiCamera;
	public GameObject mMapContainer;
	public bool mSaveState = true;
	public csEventReceiver mEndingController;
	public csTimerUIController mTimerUIController;

	public GameObject mCurrentMapObject;
	public Vector2 mCurrentMapIndex;

	// The on-screen direction pad: shown and enabled.
	public bool mIsShowKeyPad = true;
	public bool mIsEnableKeyPad = true;
	// The aura effect on the player that DestroyAura removes (set in the scene).
	public GameObject mAuraObject;

	GameObject mUIRoot;
	GameObject mInventoryPanel;
	UISprite mBlackCover;
	UILabel mEndingLabel;
	List<csPopupMessage> mPopupList = new List<csPopupMessage>();
	List<csInventoryButtonItem> mInventoryButtons = new List<csInventoryButtonItem>();
	// Cover fades still running.
	public int mCoverFading;

	void Awake()
	{
		if (mPlayerObject == null)
		{
			csCharacterController player = FindObjectOfType<csCharacterController>();
			if (player != null)
				mPlayerObject = player.gameObject;
		}
		// The title screen saves the chosen character.
		if (mCharType == string.Empty)
			mCharType = csPlayerSecure.GetInstance().GetString("CharacterType");

		mUIRoot = GameObject.Find("UIRoot");
		if (mUIRoot == null)
			mUIRoot = NewObject("UIRoot", gameObject);

		mBlackCover = NewObject("BlackCover", mUIRoot).AddComponent<UISprite>();
		mBlackCover.color = new Color(0, 0, 0, 0);
		mBlackCover.gameObject.SetActive(false);

		mEndingLabel = NewLabel(mUIRoot, "EndingLabel", string.Empty);
		mEndingLabel.gameObject.SetActive(false);

		mInventoryPanel = NewObject("Inventory", mUIRoot);

		if (mTimerUIController == null)
		{
			GameObject timerObject = NewObject("TimerUI", mUIRoot);
			mTimerUIController = timerObject.AddComponent<csTimerUIController>();
			mTimerUIController.mTimeLabel = NewLabel(timerObject, "TimeLabel", string.Empty);
			timerObject.SetActive(false);
		}
		if (mEndingController == null)
		{
			csEndingController ending = NewObject("EndingController", gameObject).AddComponent<csEndingController>();
			ending.mPlayController = this;
			mEndingController = ending;
		}
	}

	void Start()
	{
		RefreshInventory();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "InventoyButtonClick")
		{
			// The item of that slot is used on the tile the player faces.
			string itemKey = mInventoryButtons[int.Parse(_info["INDEX"])].mItemInfo.mItemKey;
			GameObject tile = mPlayerObject.GetComponent<csCharacterController>().GetFrontTile();
			if (tile == null)
				return;
			foreach (csEventReceiver receiver in tile.GetComponents<csEventReceiver>())
			{
				Dictionary<string, string> itemInfo = new Dictionary<string, string>();
				itemInfo.Add("ITEM", itemKey);
				receiver.Listener("ITEMUSE", itemInfo);
			}
		}
		else if (_tag == "SueBookStoryDie")
		{
			// The chapter 6 timer ran out.
			mPlayerObject.GetComponent<csCharacterController>().CharacterDie();
		}
	}

	/// <summary>
	/// True when the player may walk: the keypad is shown and enabled, and no popup or fade waits.
	/// </summary>
	public bool IsKeyPadActive()
	{
		return mIsShowKeyPad && mIsEnableKeyPad && mPopupList.Count == 0 && mCoverFading == 0;
	}

	/// <summary>
	/// The popup the player is looking at (null when none).
	/// </summary>
	public csPopupMessage GetTopPopup()
	{
		return mPopupList.Count > 0 ? mPopupList[0] : null;
	}

	// ---- Popups that wait for the player ----

	public void ShowMessagePopup(string _message, csEventReceiver _receiver, string _tag)
	{
		ShowCharacterMessagePopup(_message, string.Empty, _receiver, _tag);
	}

	public void ShowCharacterMessagePopup(string _message, string _portrait, csEventReceiver _receiver, string _tag = "Not")
	{
		List<ConversationData> pages = new List<ConversationData>();
		pages.Add(ConversationData.CreateData(_message, _portrait));
		ShowCharacterUserMessagePopup(pages, _receiver, _tag);
	}

	public void ShowUserMessagePopup(List<string> _messages, csEventReceiver _receiver, string _tag)
	{
		List<ConversationData> pages = new List<ConversationData>();
		foreach (string message in _messages)
			pages.Add(ConversationData.CreateData(message, string.Empty));
		ShowCharacterUserMessagePopup(pages, _receiver, _tag);
	}

	public void ShowCharacterUserMessagePopup(List<ConversationData> _conversation, csEventReceiver _receiver, string _tag = "Not")
	{
		List<string[]> pages = new List<string[]>();
		foreach (ConversationData data in _conversation)
			pages.Add(new string[] { data.mMessage, data.mPortrait, string.Empty, string.Empty });
		OpenPopup("PAGE", pages, new List<string> { "OK" }, _receiver, _tag);
	}

	public void ShowImage(string _atlasName, string _spriteName, csEventReceiver _receiver, string _tag = "Not")
	{
		List<string[]> pages = new List<string[]>();
		pages.Add(new string[] { string.Empty, string.Empty, _atlasName, _spriteName });
		OpenPopup("PAGE", pages, new List<string> { "OK" }, _receiver, _tag);
	}

	/// <summary>
	/// One page per message line, each with its story's image; a story without lines is one page.
	/// </summary>
	public void ShowStoryPopup(List<StoryData> _stories, csEventReceiver _receiver, string _tag)
	{
		List<string[]> pages = new List<string[]>();
		foreach (StoryData story in _stories)
		{
			foreach (string message in story.mMessageContainer)
				pages.Add(new string[] { message, string.Empty, story.mAtlasFileName, story.mImageFileName ?? string.Empty });
			if (story.mMessageContainer.Count == 0)
				pages.Add(new string[] { string.Empty, string.Empty, story.mAtlasFileName, story.mImageFileName ?? string.Empty });
		}
		OpenPopup("PAGE", pages, new List<string> { "OK" }, _receiver, _tag);
	}

	/// <summary>
	/// Calls back with RESULT, the pressed button's index ("0", "1", ...).
	/// </summary>
	public void ShowActionPopup(List<string> _buttons, csEventReceiver _receiver, string _tag)
	{
		OpenPopup("ACTION", null, _buttons, _receiver, _tag);
	}

	/// <summary>
	/// Buttons 0-9 type a digit (up to _digits), button 10 calls back with RESULT, the typed code.
	/// </summary>
	public void ShowPasswordPopup(int _digits, csEventReceiver _receiver, string _tag)
	{
		List<string> buttons = new List<string>();
		for (int i = 0; i < 10; ++i)
			buttons.Add(i.ToString());
		buttons.Add("OK");
		OpenPopup("PASSWORD", null, buttons, _receiver, _tag).mDigits = _digits;
	}

	/// <summary>
	/// The shop: button 0 closes it, the others are the charge buttons, each pressing into the shop's
	/// csChargeBaseController with its RESULT.
	/// </summary>
	public void ShowCashStorePopupController(csCashStorePopupController.CashPopupType _type, csEventReceiver _receiver)
	{
		List<string[]> pages = new List<string[]>();
		pages.Add(new string[] { _type.ToString(), string.Empty, string.Empty, string.Empty });
		GameObject store = OpenPopup("CASH", pages, new List<string> { "Close", "TNK", "POPCON", "INAPP_2000", "INAPP_5000" }, _receiver, "Not").gameObject;
		store.AddComponent<csCashStorePopupController>().mPopupType = _type;
		store.AddComponent<csChargeBaseController>();
	}

	/// <summary>
	/// The chess board: pressing it (button 0) calls _receiver with "ButtonActionListener" and keeps
	/// the board open until HideChess.
	/// </summary>
	public void ShowChess(csEventReceiver _receiver)
	{
		List<string[]> pages = new List<string[]>();
		pages.Add(new string[] { string.Empty, string.Empty, string.Empty, "chess_board" });
		OpenPopup("CHESS", pages, new List<string> { "Board" }, _receiver, "ButtonActionListener");
	}

	public void ShowKing(Vector3 _position)
	{
		csPopupMessage board = mPopupList.Find(p => p.mKind == "CHESS");
		UISprite king = NewObject("King", board.gameObject).AddComponent<UISprite>();
		king.spriteName = "chess_king";
		king.transform.position = _position;
	}

	public void HideChess()
	{
		csPopupMessage board = mPopupList.Find(p => p.mKind == "CHESS");
		board.mReceiver = null;
		ClosePopup(board, null);
	}

	csPopupMessage OpenPopup(string _kind, List<string[]> _pages, List<string> _buttons, csEventReceiver _receiver, string _tag)
	{
		GameObject popupObject = NewObject("Popup", mUIRoot);
		csPopupMessage popup = popupObject.AddComponent<csPopupMessage>();
		popup.mMessageLabel = NewLabel(popupObject, "MessageLabel", string.Empty);
		popup.mImageSprite = NewObject("Image", popupObject).AddComponent<UISprite>();
		for (int i = 0; i < _buttons.Count; ++i)
		{
			csActionButtonItem button = NewObject("Button_" + i, popupObject).AddComponent<csActionButtonItem>();
			button.mCurrentIndex = i.ToString();
			button.mEventReceiver = popup;
			button.mDescLabel = NewLabel(button.gameObject, "DescLabel", _buttons[i]);
			popup.mButtonList.Add(button);
		}
		popup.mController = this;
		popup.mKind = _kind;
		popup.mReceiver = _receiver;
		popup.mTag = _tag;
		if (_pages != null)
			popup.mPages = _pages;
		ShowPage(popup, 0);

		// Waiting popups stay hidden until those before them close; the keypad hides meanwhile.
		mPopupList.Add(popup);
		popupObject.SetActive(mPopupList.Count == 1);
		mIsShowKeyPad = false;
		return popup;
	}

	void ShowPage(csPopupMessage _popup, int _index)
	{
		_popup.mPageIndex = _index;
		if (_index >= _popup.mPages.Count)
			return;
		string[] page = _popup.mPages[_index];
		_popup.mMessageLabel.text = page[0];
		_popup.mPortrait = page[1];
		_popup.mImageSprite.atlasName = page[2];
		_popup.mImageSprite.spriteName = page[3];
		if (_popup.mKind == "PAGE" && _popup.mPages.Count > 1)
			_popup.mButtonList[0].mDescLabel.text = _index + 1 < _popup.mPages.Count ? "Next" : "OK";
	}

	internal void PopupButton(csPopupMessage _popup, int _index)
	{
		if (_popup.mKind == "ACTION")
		{
			ClosePopup(_popup, _index.ToString());
		}
		else if (_popup.mKind == "PASSWORD")
		{
			// The label shows the digits typed so far.
			if (_index == 10)
				ClosePopup(_popup, _popup.mMessageLabel.text);
			else if (_popup.mMessageLabel.text.Length < _popup.mDigits)
				_popup.mMessageLabel.text += _index.ToString();
		}
		else if (_popup.mKind == "CHESS")
		{
			Callback(_popup.mReceiver, _popup.mTag, null);
		}
		else if (_popup.mKind == "CASH" && _index > 0)
		{
			Dictionary<string, string> info = new Dictionary<string, string>();
			info.Add("RESULT", _popup.mButtonList[_index].mDescLabel.text);
			_popup.GetComponent<csChargeBaseController>().Listener("ButtonActionListener", info);
		}
		else if (_popup.mPageIndex + 1 < _popup.mPages.Count)
		{
			ShowPage(_popup, _popup.mPageIndex + 1);
		}
		else
		{
			ClosePopup(_popup, null);
		}
	}

	void ClosePopup(csPopupMessage _popup, string _result)
	{
		mPopupList.Remove(_popup);
		Destroy(_popup.gameObject);
		if (mPopupList.Count > 0)
			mPopupList[0].gameObject.SetActive(true);
		else
			mIsShowKeyPad = true;

		Dictionary<string, string> info = null;
		if (_result != null)
		{
			info = new Dictionary<string, string>();
			info.Add("RESULT", _result);
		}
		Callback(_popup.mReceiver, _popup.mTag, info);
	}

	void Callback(csEventReceiver _receiver, string _tag, Dictionary<string, string> _info)
	{
		if (_receiver != null)
			_receiver.Listener(_tag, _info);
	}

	// ---- Centre messages, cover, credits: they end by themselves after some game time ----

	public void ShowCenterMessageSingle(string _message, csEventReceiver _receiver, string _tag, string _style = "")
	{
		ShowCenterMessageMulti(new List<string> { _message }, _receiver, _tag, _style);
	}

	/// <summary>
	/// Each message stays 2 s; the callback comes after the last.
	/// </summary>
	public void ShowCenterMessageMulti(List<string> _messages, csEventReceiver _receiver, string _tag, string _style)
	{
		StartCoroutine(CenterMessage(_messages, _style, _receiver, _tag));
	}

	IEnumerator CenterMessage(List<string> _messages, string _style, csEventReceiver _receiver, string _tag)
	{
		GameObject centerObject = NewObject("CenterMessage", mUIRoot);
		csPopupCenterMessage center = centerObject.AddComponent<csPopupCenterMessage>();
		center.mBackGroundSprite = NewObject("BackGround", centerObject).AddComponent<UISprite>();
		center.mBackGroundSprite.spriteName = _style;
		center.mMessageLabel = NewLabel(centerObject, "MessageLabel", string.Empty);
		foreach (string message in _messages)
		{
			center.mMessageLabel.text = message;
			yield return new WaitForSeconds(2.0f);
		}
		Destroy(centerObject);
		Callback(_receiver, _tag, null);
	}

	/// <summary>
	/// Fades the screen to black over 0.5 s, then calls back.
	/// </summary>
	public void EnableBlackCoverUnderUI(csEventReceiver _receiver, string _tag)
	{
		StartCoroutine(FadeCover(1.0f, _receiver, _tag));
	}

	public void DisableBlackCoverUnderUI(csEventReceiver _receiver, string _tag = "Not")
	{
		StartCoroutine(FadeCover(0.0f, _receiver, _tag));
	}

	IEnumerator FadeCover(float _alpha, csEventReceiver _receiver, string _tag)
	{
		mCoverFading++;
		mBlackCover.gameObject.SetActive(true);
		float from = mBlackCover.alpha;
		for (float time = 0.0f; time < 0.5f; time += Time.deltaTime)
		{
			mBlackCover.alpha = Mathf.Lerp(from, _alpha, time / 0.5f);
			yield return null;
		}
		mBlackCover.alpha = _alpha;
		mBlackCover.gameObject.SetActive(_alpha > 0.0f);
		mCoverFading--;
		Callback(_receiver, _tag, null);
	}

	/// <summary>
	/// The credits roll for 5 s, then the callback.
	/// </summary>
	public void ShowEndingCredit(csEventReceiver _receiver, string _tag)
	{
		StartCoroutine(Credit(_receiver, _tag));
	}

	IEnumerator Credit(csEventReceiver _receiver, string _tag)
	{
		UILabel credit = NewLabel(mUIRoot, "EndingCredit", "Credits");
		yield return new WaitForSeconds(5.0f);
		Destroy(credit.gameObject);
		Callback(_receiver, _tag, null);
	}

	// ---- Timer ----

	public void ShowTimerUI(int _seconds, csEventReceiver _receiver, string _tag)
	{
		mTimerUIController.mRemainTime = _seconds;
		mTimerUIController.ResumeTimer(_receiver, _tag);
	}

	public void StopTimerUI()
	{
		mTimerUIController.gameObject.SetActive(false);
	}

	// ---- Keypad ----

	public void ShowKeyPad()
	{
		mIsShowKeyPad = true;
	}

	public void HideKeyPad()
	{
		mIsShowKeyPad = false;
	}

	public void SettingEnableKeyPad(bool _enable)
	{
		mIsEnableKeyPad = _enable;
	}

	// ---- Screen effects and endings ----

	/// <summary>
	/// true: the weak quake (called repeatedly), false: one strong shake.
	/// </summary>
	public void ShakeScreen(bool _weak)
	{
		csCameraTracking tracking = mPlayerCamera.GetComponent<csCameraTracking>();
		if (_weak)
			tracking.ShakeAnimationWeak();
		else
			tracking.ShakeAnimation();
	}

	public void ShowMask()
	{
		mPlayerCamera.GetComponent<csCameraTracking>().mMaskBaseObject.SetActive(true);
	}

	public void DestroyAura()
	{
		Destroy(mAuraObject);
	}

	public void ShowEndingLabel(string _text)
	{
		mEndingLabel.text = _text;
		mEndingLabel.gameObject.SetActive(true);
	}

	public void HideEndingLabel()
	{
		mEndingLabel.gameObject.SetActive(false);
	}

	/// <summary>
	/// The ending 4 text animation; csEvent_5_3_LabelAnim goes back to scene 0 when it is done.
	/// </summary>
	public void ShowEnding_4_Label()
	{
		GameObject labelObject = NewObject("Ending_4_Label", mUIRoot);
		csEvent_5_3_LabelAnim anim = labelObject.AddComponent<csEvent_5_3_LabelAnim>();
		anim.mFirstObj = NewObject("First", labelObject);
		anim.mSecondObj = NewObject("Second", labelObject);
		anim.mThirdObj = NewObject("Third", labelObject);
		for (int i = 0; i < 11; ++i)
		{
			GameObject line = NewLabel(anim.mFirstObj, "Label_" + i, string.Empty).gameObject;
			line.SetActive(false);
			anim.mFirstLabelLsit.Add(line);
		}
		anim.mSecondLabel = NewLabel(anim.mSecondObj, "Label", string.Empty);
		NewLabel(anim.mThirdObj, "Label", string.Empty);
		anim.mSecondObj.SetActive(false);
		anim.mThirdObj.SetActive(false);
	}

	public void MoveMainScene()
	{
		Application.LoadLevel(0);
	}

	// ---- Maps ----

	/// <summary>
	/// Leaves the current map (its controllers get "RemoveDoneListener"), stops the timer, writes the
	/// unsaved story changes, removes the map and the actors spawned beside it, loads map (floor, room)
	/// and puts the player on tile (x, y) facing _dir.
	/// </summary>
	public void CompulsionMapMove(Vector2 _map, string _dir, Vector2 _tile)
	{
		if (mCurrentMapObject != null)
		{
			foreach (csEventReceiver receiver in mCurrentMapObject.GetComponents<csEventReceiver>())
				receiver.Listener("RemoveDoneListener");
			Destroy(mCurrentMapObject);
		}
		// The countdown stops with the room (its time left stays for the next ResumeTimer), and the
		// story changes kept while saving was off are written.
		StopTimerUI();
		GetComponent<csGameInfoController>().SaveChanges();
		foreach (Transform child in mMapContainer.transform)
			Destroy(child.gameObject);

		mCurrentMapObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("TileMap_" + (int)_map.x + "_" + (int)_map.y);
		mCurrentMapObject.transform.parent = mMapContainer.transform;
		mCurrentMapIndex = _map;

		GameObject tile = mCurrentMapObject.GetComponent<csTileController>().GetTile((int)_tile.x, (int)_tile.y);
		csCharacterController player = mPlayerObject.GetComponent<csCharacterController>();
		player.mPlayerStartTile = tile;
		mPlayerObject.SetActive(true);
		player.PlaceOnTile(tile, _dir);
	}

	// ---- Inventory ----

	/// <summary>
	/// Rebuilds the inventory panel from the owned items (sent by csGameInfoController).
	/// </summary>
	void RefreshInventory()
	{
		foreach (csInventoryButtonItem oldButton in mInventoryButtons)
			Destroy(oldButton.gameObject);
		mInventoryButtons.Clear();

		List<PlayerItemInfo> itemList = GetComponent<csGameInfoController>().GetItemList();
		for (int i = 0; i < itemList.Count; ++i)
		{
			csInventoryButtonItem button = NewObject("Item_" + i, mInventoryPanel).AddComponent<csInventoryButtonItem>();
			button.mCurrentIndex = i.ToString();
			button.mControllerListener = this;
			button.mItemInfo = itemList[i];
			button.mItemNameLabel = NewLabel(button.gameObject, "NameLabel", itemList[i].mItemKey);
			button.mCountLabel = NewLabel(button.gameObject, "CountLabel", itemList[i].mItemCount.ToString());
			button.mItemIcon = NewObject("Icon", button.gameObject).AddComponent<UISprite>();
			button.mItemIcon.spriteName = itemList[i].mItemKey;
			mInventoryButtons.Add(button);
		}
	}

	GameObject NewObject(string _name, GameObject _parent)
	{
		GameObject newObject = new GameObject(_name);
		newObject.transform.parent = _parent.transform;
		return newObject;
	}

	UILabel NewLabel(GameObject _parent, string _name, string _text)
	{
		UILabel label = NewObject(_name, _parent).AddComponent<UILabel>();
		label.text = _text;
		return label;
	}
}

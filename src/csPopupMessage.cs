using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A popup that waits for the player: text, speaker portrait, image and numbered buttons
/// (csActionButtonItem). The buttons report here as "ButtonClickAction", and the play controller
/// turns the page, types the digit or closes the popup.
/// </summary>
public class csPopupMessage : csEventReceiver
{
	public UILabel mMessageLabel;
	public string mPortrait = string.Empty;
	public UISprite mImageSprite;
	public List<csActionButtonItem> mButtonList = new List<csActionButtonItem>();

	internal csPlayGameController mController;
	internal csEventReceiver mReceiver;
	internal string mTag = string.Empty;
	internal string mKind = string.Empty;
	internal List<string[]> mPages = new List<string[]>();
	internal int mPageIndex;
	internal int mDigits;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "ButtonClickAction")
		{
			mController.PopupButton(this, int.Parse(_info["INDEX"]));
		}
	}
}

/*
 * Holds two small tile 1_7 interactions that react only to "ACTION". The easter egg counts clicks
 * in memory, and the flower shows or stays silent depending on its placement state and whether the
 * white rose flag is set.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 1_7 타일과 관련된 이벤트들이 들어있다
/// 
/// EasterEgg
/// 
/// </summary>

/// <summary>
/// 이스터 에그
/// </summary>
public class csTileEvent_1_7_EasterEgg : csEventObjectBase
{
	/// <summary>
	/// Picks which of the two easter-egg texts appears.
	/// </summary>
	public bool mState = false;
	/// <summary>
	/// Not saved anywhere, so the count restarts whenever the component is recreated.
	/// </summary>
	private int mClickCount = 0;
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{		
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			// Every second ACTION shows a message and resets the count. For example, clicks 1 and
			// 3 show nothing, while clicks 2 and 4 show the message.
			mClickCount++;
			if(mClickCount == 2)
			{
				if(mState == true)
				{
					mPlayController.ShowMessagePopup( LO.SysString("sys_easter_egg_1"), this, "Not");
				}
				else
				{
					mPlayController.ShowMessagePopup( LO.SysString("sys_easter_egg_2"), this, "Not");
				}
				mClickCount = 0;
			}
		}
	}
}

/// <summary>
/// 장미
/// </summary>
public class csTileEvent_1_7_Flower : csEventObjectBase
{
	/// <summary>
	/// Expected to be "UP" or "DOWN". Any other value makes ACTION do nothing.
	/// </summary>
	public string mState = string.Empty;
	
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			string getItem = mInfoController.GetStringData("Get_item_1_6_white_rose");
			// The two instances react to opposite states. "UP" wilts only before the white rose is
			// obtained, and "DOWN" only after.
			if(mState == "UP")
			{
				if(getItem != "Y")
				{
					csBGMManager.PlayEffect("sound_3_43_flower_wither");
					mPlayController.ShowMessagePopup( LO.String("text_1_5_6"), this, "Not");
				}
			}
			else if(mState == "DOWN")
			{
				if(getItem == "Y")
				{
					csBGMManager.PlayEffect("sound_3_43_flower_wither");
					mPlayController.ShowMessagePopup( LO.String("text_1_7_2"), this, "Not");
				}
			}
		}
	}
}

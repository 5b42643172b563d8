/*
 * Drives the opening tutorial map. The first message on start leads, through tag Tu_1, to the
 * guide arrow and a second message.
 */
using System.Collections.Generic;
using UnityEngine;

public class csTileMap_0_0_Controller : csEventTileMapBase
{
	public GameObject mArrowObj;

	public override void CustomStart()
	{
		mPlayController.ShowMessagePopup(LO.String("text_0_0_1"), this, "Tu_1");
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "Tu_1")
		{
			mArrowObj.SetActive(true);
			mPlayController.ShowMessagePopup(LO.String("text_0_0_2"), this, "Not");
		}
		else if(_tag == "Tutorial_TileEvent")
		{
			// The stored Y flag lets this hint show only the first time the tag arrives.
			string about = mInfoController.GetStringData("Tutorial_TileEvent");
			if(about != "Y")
			{
				mInfoController.SetStringData("Tutorial_TileEvent", "Y");
				mPlayController.ShowMessagePopup(LO.String("text_0_0_3"), this, "Not");
			}
		}
	}
}

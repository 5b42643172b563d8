/*
 * Shows text_3_4_33 when the scale is inspected. When item_2_6_chain is used on it, takes one
 * chain and sets Use_item_2_6_chain.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_3_4_Scale : csEventObjectBase
{
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			mPlayController.ShowMessagePopup(LO.String("text_3_4_33") ,this , "Not");
		}
		else if(_tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			if(item == "item_2_6_chain")
			{
				mInfoController.SubItemCount("item_2_6_chain" , "1");
				mInfoController.SetStringData("Use_item_2_6_chain" , "Y");
			}
		}
	}
}

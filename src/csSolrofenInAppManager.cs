using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// In-app purchases and the offer wall of the charge shop. A paid purchase adds its gems through
/// csCashItemInfoManager.
/// </summary>
public class csSolrofenInAppManager
{
	/// <summary>
	/// Gems granted per product id.
	/// </summary>
	public Dictionary<string, string> mProductZem = new Dictionary<string, string>() { { "item_type_2000", "20" }, { "item_type_5000", "50" } };

	private static csSolrofenInAppManager _instance = null;

	public static csSolrofenInAppManager GetInstance()
	{
		if( _instance == null ) { _instance = new csSolrofenInAppManager(); }
		return _instance;
	}

	public void PurchaseItem( string _productId )
	{
		Billing.Purchase( _productId, OnPurchaseResult );
	}

	void OnPurchaseResult( string _productId, bool _paid )
	{
		if( _paid == false ) return;
		csCashItemInfoManager.GetInstance().AddItemCount( "CURRENT_PLAYER_ZEM", mProductZem[_productId] );
	}

	public void ShowTapJoyOperWall()
	{
		OfferWall.Show();
	}
}

using UnityEngine;

/// <summary>
/// Counts of the items bought with cash or won from ads (gems, translators), kept as strings and
/// saved through csPlayerSecure so they last between runs.
/// </summary>
public class csCashItemInfoManager
{
	private static csCashItemInfoManager _instance = null;

	public static csCashItemInfoManager GetInstance()
	{
		if( _instance == null ) { _instance = new csCashItemInfoManager(); }
		return _instance;
	}

	/// <summary>
	/// "0" when the item was never added.
	/// </summary>
	public string GetItemCount( string _item )
	{
		string count = csPlayerSecure.GetInstance().GetString( "CashItem_" + _item );
		if( count == string.Empty ) return "0";
		return count;
	}

	public void AddItemCount( string _item, string _count )
	{
		int total = int.Parse( GetItemCount( _item ) ) + int.Parse( _count );
		csPlayerSecure.GetInstance().SetString( "CashItem_" + _item, total.ToString() );
	}
}

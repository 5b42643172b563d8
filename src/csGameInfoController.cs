using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The story save: flags and owned items of the character being played, kept through csPlayerSecure
/// under that character's name, so each character has its own save that lasts between runs. While the
/// play controller's mSaveState is off (a monster chases), changes are kept in memory only.
/// </summary>
public class csGameInfoController : MonoBehaviour
{
	// Changes made while the play controller's mSaveState is off: read from here, written once saving
	// is on again or at the next map move.
	Dictionary<string, string> mUnsaved = new Dictionary<string, string>();

	void Update()
	{
		if (GetComponent<csPlayGameController>().mSaveState)
			SaveChanges();
	}

	/// <summary>
	/// "" for a key never set.
	/// </summary>
	public string GetStringData(string _key)
	{
		string value;
		if (mUnsaved.TryGetValue(SaveKey(_key), out value))
			return value;
		return csPlayerSecure.GetInstance().GetString(SaveKey(_key));
	}

	public void SetStringData(string _key, string _value)
	{
		mUnsaved[SaveKey(_key)] = _value;
		if (GetComponent<csPlayGameController>().mSaveState)
			SaveChanges();
	}

	/// <summary>
	/// Writes the changes kept while saving was off.
	/// </summary>
	public void SaveChanges()
	{
		foreach (KeyValuePair<string, string> change in mUnsaved)
			csPlayerSecure.GetInstance().SetString(change.Key, change.Value);
		mUnsaved.Clear();
	}

	public void AddItemCount(string _itemKey, string _count)
	{
		ChangeItemCount(_itemKey, int.Parse(_count));
	}

	public void SubItemCount(string _itemKey, string _count)
	{
		ChangeItemCount(_itemKey, -int.Parse(_count));
	}

	/// <summary>
	/// The owned items in the order they were first got; saved as "key:count|key:count".
	/// </summary>
	public List<PlayerItemInfo> GetItemList()
	{
		List<PlayerItemInfo> itemList = new List<PlayerItemInfo>();
		foreach (string slot in GetStringData("ItemList").Split('|'))
		{
			if (slot == string.Empty)
				continue;
			PlayerItemInfo item = new PlayerItemInfo();
			item.mItemKey = slot.Split(':')[0];
			item.mItemCount = int.Parse(slot.Split(':')[1]);
			itemList.Add(item);
		}
		return itemList;
	}

	void ChangeItemCount(string _itemKey, int _count)
	{
		List<PlayerItemInfo> itemList = GetItemList();
		PlayerItemInfo item = itemList.Find(i => i.mItemKey == _itemKey);
		if (item == null)
		{
			item = new PlayerItemInfo();
			item.mItemKey = _itemKey;
			itemList.Add(item);
		}
		item.mItemCount += _count;
		// A slot used up leaves the inventory.
		if (item.mItemCount <= 0)
			itemList.Remove(item);

		List<string> slots = new List<string>();
		foreach (PlayerItemInfo i in itemList)
			slots.Add(i.mItemKey + ":" + i.mItemCount);
		SetStringData("ItemList", string.Join("|", slots));

		// The play controller on this object redraws its inventory panel.
		SendMessage("RefreshInventory");
	}

	string SaveKey(string _key)
	{
		return GetComponent<csPlayGameController>().mCharType + "_" + _key;
	}
}

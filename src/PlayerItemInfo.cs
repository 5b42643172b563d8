/// <summary>
/// One inventory slot: the item key and how many the player owns.
/// </summary>
public class PlayerItemInfo
{
	public string mItemKey = string.Empty;
	public int mItemCount;
}

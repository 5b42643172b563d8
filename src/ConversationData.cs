/// <summary>
/// One page of a conversation: the text and the portrait of who says it.
/// </summary>
public class ConversationData
{
	public string mMessage = string.Empty;
	public string mPortrait = string.Empty;

	public static ConversationData CreateData(string _message, string _portrait)
	{
		ConversationData newData = new ConversationData();
		newData.mMessage = _message;
		newData.mPortrait = _portrait;
		return newData;
	}
}

using System.Collections.Generic;

/// <summary>
/// Tile event that shows the text of mMessage (a text key) when touched.
/// </summary>
public class csEventInfoMessage : csEventObjectBase
{
	public string mMessage = string.Empty;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if (_tag == "ACTION")
		{
			mPlayController.ShowMessagePopup(LO.String(mMessage), this, "Not");
		}
	}
}

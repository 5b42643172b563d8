using UnityEngine;

/// <summary>
/// The shop popup opened from a room (the lamp shop); sits on the popup object and keeps its kind.
/// </summary>
public class csCashStorePopupController : MonoBehaviour
{
	public enum CashPopupType
	{
		CashPopupType_Lamp,
	}

	public CashPopupType mPopupType = CashPopupType.CashPopupType_Lamp;
}

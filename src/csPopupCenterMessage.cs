using UnityEngine;

/// <summary>
/// Holds the label and background for a centered popup message.
/// </summary>
public class csPopupCenterMessage : MonoBehaviour {
	public UILabel mMessageLabel;
	public UISprite mBackGroundSprite;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

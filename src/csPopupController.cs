using UnityEngine;

/// <summary>
/// Keeps a reference to the popup's message controller.
/// </summary>
public class csPopupController : MonoBehaviour {
	public csPopupMessage mMessageController;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

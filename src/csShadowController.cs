using UnityEngine;

public class csShadowController : MonoBehaviour {
	public UISprite mSpriteComponent;
	int count = 0;
	// Use this for initialization
	void Start () {
		// Start overwrites any sprite assigned in the Inspector with the UISprite on this same
		// object.
		mSpriteComponent = gameObject.GetComponent<UISprite>();
	}
	// Update is called once per frame
	void Update () {
	}
	
	public void SetSpriteColor(Color _color)
	{
		mSpriteComponent.color = _color;		
	}
}

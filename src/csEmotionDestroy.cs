using UnityEngine;

public class csEmotionDestroy : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Destroys the object at once; _Timer is accepted but not passed to Destroy.
	/// </summary>
	public static void DestroyObject( GameObject _target , float _Timer = 1.0f )
	{
		Destroy( _target );
	}


}

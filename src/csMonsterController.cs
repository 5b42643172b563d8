using UnityEngine;

/// <summary>
/// Holds only empty Unity lifecycle methods.
/// </summary>
public class csMonsterController : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}

/*
 * Empty component listed under Navigation in Unity's Add Component menu.
 */
using UnityEngine;

[AddComponentMenu("Navigation/PolyNavAgent")]
public class PolyNavAgent : MonoBehaviour {
	
}

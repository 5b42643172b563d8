/*
 * Empty component that runs in edit mode and requires a PolygonCollider2D.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof (PolygonCollider2D))]
[AddComponentMenu("Navigation/PolyNavObstacle")]
public class PolyNavObstacle : MonoBehaviour {
	
}

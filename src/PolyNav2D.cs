/*
 * Empty marker component; Unity adds a required PolygonCollider2D to its object.
 */
using UnityEngine;

[RequireComponent (typeof (PolygonCollider2D))]
[AddComponentMenu("Navigation/Poly|Nav2D")]
public class PolyNav2D : MonoBehaviour {
	
}

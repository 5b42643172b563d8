/*
 * Static math helpers that turn degrees into radians and place a point on an ellipse with separate
 * horizontal and vertical radii around a given centre.
 */
using UnityEngine;


public class csEtcFuncController 
{

	//--------------------------------------------------------------------	
	// 각도를 라디안으로 변환
	//--------------------------------------------------------------------	
	public static float DegreeToRadian( float _degree )
	{
		// Multiplies by pi/180, so 90 degrees gives about 1.5708 radians.
		return _degree * 0.017453292f;
	}

	//--------------------------------------------------------------------	
	// 원주의 좌표를 구한다
	//--------------------------------------------------------------------	
	public static Vector2 GetCirclePos( float _degree, float _wradius, float _hradius, float _cx, float _cy )
	{
		float rad = DegreeToRadian( _degree );		
		// At 0 degrees the point is (_cx + _wradius, _cy), and at 90 degrees it is (_cx, _cy +
		// _hradius).
		float x = _cx + _wradius * Mathf.Cos( rad );
		float y = _cy + _hradius * Mathf.Sin( rad );
		
		return new Vector2( x, y );		
	}
	
}

using System.Collections;
using UnityEngine;

/// <summary>
/// Downloads an ad image from the ad server and shows it on this object's renderer.
/// </summary>
public class csSolrofenWebImageLoader : MonoBehaviour
{
	public void AsyncLoadImage( string _url )
	{
		StartCoroutine( LoadImage( _url ) );
	}

	IEnumerator LoadImage( string _url )
	{
		WWW connect = new WWW( _url );
		yield return connect;
		GetComponent<Renderer>().material.mainTexture = connect.texture;
	}
}

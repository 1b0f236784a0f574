/*
 * On start, requests a Google Static Maps image for the set latitude, longitude, zoom, size and
 * map type. When the download finishes, it puts the image on this object's material.
 */
using UnityEngine;
using System.Collections;

public class showAreaMap : MonoBehaviour {

	public string url = " ";
	public float lat = 49.27646f  ;
	public float lon = -123.1122f ;
	public Vector2 _mapSize ;
	public int _mapZoom = 15 ;
	public string _mapType = "roadmap" ;

	IEnumerator Start() {
		// Overwrites the url field. _mapSize components are written as they are, so a size of zero
		// or with decimals goes into the request unchanged.
		url = "http://maps.google.com/maps/api/staticmap?center="+lat +","+lon+"&zoom="+ _mapZoom+ "&size="+_mapSize.x+"x"+_mapSize.y+"&maptype="+ _mapType+"&sensor=true";
		WWW www = new WWW(url);
		yield return www;
		renderer.material.mainTexture = www.texture;
	}

}

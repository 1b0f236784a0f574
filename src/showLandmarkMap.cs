/*
 * On start, requests a 600×600 roadmap at zoom 17 centred on the landmark currently shown in the
 * UI, and puts the image on this object's material.
 */
using UnityEngine;
using System.Collections;

public class showLandmarkMap : MonoBehaviour {
	
	public string url = " ";
	public float lat = 49.27646f  ;
	public float lon = -123.1122f ;

	IEnumerator Start() {
		
		// Reads gpsCoord.x as latitude and gpsCoord.y as longitude.
		lat = GameManager.CurrentUILandmark.gpsCoord.x;
		lon = GameManager.CurrentUILandmark.gpsCoord.y;

		url = "http://maps.google.com/maps/api/staticmap?center="+lat +","+lon+"&zoom=17&size=600x600&maptype=roadmap&sensor=true";
		WWW www = new WWW(url);
		yield return www;
		renderer.material.mainTexture = www.texture;
	}
	
}

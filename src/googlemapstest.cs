/*
 * Downloads a static roadmap image centred on lat and lon at start, and sets it as this object's
 * material texture.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class googlemapstest : MonoBehaviour {

  public string url = string.Empty;
  public float lat;
  public float lon;
  public LocationInfo li;

  public virtual IEnumerator Start()
  {
    li = new LocationInfo();
    url = "http://maps.google.com/maps/api/staticmap?center=" + lat + "," + lon + "&zoom=16&size=600x600&maptype=roadmap&sensor=true";
    WWW www = new WWW(url);
    // Suspends Start until the download completes, so the texture is read only afterwards.
    yield return www;
    renderer.material.mainTexture = www.texture;
  }

  public virtual void Update()
  {
  
  }

  public virtual void Main()
  {

  }
}

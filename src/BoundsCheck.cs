/*
 * Each frame that GameManager has no current zone, it sends the configured message to the target
 * object, and it keeps sending it every frame.
 */
using UnityEngine;

public class BoundsCheck : MonoBehaviour
{
    public string _targetMessage;
    public GameObject _targetObject;

	// Use this for initialization
	void Start ()
    {

	}
	

	void Update ()
    {
        if (GameManager.CurrentZone == null)
        {
            _targetObject.SendMessage(_targetMessage);
        }
	}
}

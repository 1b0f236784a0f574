/*
 * Each frame, changes the target camera's orthographic size by an input axis times a speed, kept
 * between a minimum and a maximum.
 */
using UnityEngine;

public class ZoomOnAxisMove : MonoBehaviour
{
    public Camera _targetCamera;
    public string _axisName = "Mouse ScrollWheel";
    public float _zoomSpeed = 1f;
    public float _minZoomValue = 0.5f;
    public float _maxZoomValue = 2f;

    void Update ()
    {
        float zoomAmount = Input.GetAxis(_axisName);

        // A positive axis value makes the size larger, which zooms out. For example, size 1, axis
        // 0.1 and speed 1 give 1.1, which the next line clamps to 0.5–2.
        float zoomValue = _targetCamera.orthographicSize + (zoomAmount*_zoomSpeed);

        _targetCamera.orthographicSize = Mathf.Clamp(zoomValue, _minZoomValue, _maxZoomValue);
	}

    void Reset()
    {
        if (_targetCamera == null) _targetCamera = this.camera;
    }
}

using UnityEngine;

public class TranslateOnAxisScroll : MonoBehaviour { 
    // Public
    public Transform _targetTransform;
    public float _translationSpeeds;
    public float _DragSpeeds;

    // Private
    float deltaY;

    // Input Axis Names
    public string _verticalAxisName = "Vertical";

    // Y Bounds
    public float _MinY = -10f;
    public float _MaxY = -100f;

    void Update() 
    {
        // Only a single-finger touch scrolls the target
        if (Input.touchCount != 1)
        {
            return;
        }
        if (Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            Vector2 deltaPosition = Input.GetTouch(0).deltaPosition;
            _targetTransform.Translate(0, deltaPosition.y * _DragSpeeds, 0);
        }


        // Y Bounds
        _MinY = GetComponent<HandleEventByScrollDrag>()._minY;
        // _MinY acts as the upper limit and _MaxY as the lower; clamping also resets x to 0.
        if (_targetTransform.localPosition.y > _MinY)
        {
            _targetTransform.localPosition = new Vector3(0, _MinY, _targetTransform.localPosition.z);
        }
        // Runs every frame, even without a drag.
        if (_targetTransform.localPosition.y < _MaxY) _targetTransform.localPosition = new Vector3(0, _MaxY, _targetTransform.localPosition.z);
    }

    // Set the target to this object's own transform by default
    void Reset()
    {
        _targetTransform = transform;
    }
}

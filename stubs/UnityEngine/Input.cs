// Stand-in for the Unity engine: Input, read from what the host set through Host, and the GPS device
// stand-in Input.location: after Start it is Initializing, and at the next frame Running if the host
// gave it a fix, Failed if the host made it fail or the user does not allow location.
namespace UnityEngine
{
	public static class Input
	{
		public static LocationService location { get { return Host.location; } }
		public static int touchCount { get { return Host.touches.Length; } }
		public static Touch GetTouch(int index) { return Host.touches[index]; }

		public static float GetAxis(string axisName)
		{
			float value;
			Host.axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetButton(string buttonName) { return Host.buttons.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return GetButton(buttonName) && !Host.lastButtons.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return !GetButton(buttonName) && Host.lastButtons.Contains(buttonName); }
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct LocationInfo
	{
		public float latitude, longitude, horizontalAccuracy, verticalAccuracy;
	}

	public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }

	public class LocationService
	{
		internal bool allowed = true, fails;
		internal LocationInfo? fix;

		public bool isEnabledByUser { get { return allowed; } }
		public LocationServiceStatus status { get; internal set; }
		public LocationInfo lastData { get { return fix.GetValueOrDefault(); } }
		public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters) { status = LocationServiceStatus.Initializing; }
		public void Stop() { status = LocationServiceStatus.Stopped; }
	}
}

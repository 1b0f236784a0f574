/*
 * Tests GPSDeviceManager's start-up, fix copying and failure paths against the Host-simulated
 * location service, and GPSTransform's static conversions and metre distance. Player clears the
 * static gpsRunning flag, sets Initloc and runs one frame, so each test starts the GPS component
 * afresh. globalPos holds longitude in x and latitude in y, which is why Initloc (1, 2) appears as
 * (2, 1) before a fix.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class GpsTests : SceneTest
	{
		static GPSDeviceManager Player()
		{
			GPSDeviceManager.gpsRunning = false;
			GameObject player = Make("Player", typeof(GPSDeviceManager));
			GPSDeviceManager gps = player.GetComponent<GPSDeviceManager>();
			gps.Initloc = new Vector2(1f, 2f);
			player.SetActive(true);
			Frames(1);
			return gps;
		}

		[Fact]
		public void GPSDeviceManager_copies_the_device_fix_into_globalPos()
		{
			Host.SetLocation(new LocationInfo { latitude = 49.2765f, longitude = -123.1122f, horizontalAccuracy = 5f, verticalAccuracy = 8f });
			GPSDeviceManager gps = Player();
			Assert.Equal(new Vector2(2f, 1f), gps.globalPos);

			// One more frame copies the device fix, with gpsStrength taking horizontal then
			// vertical accuracy.
			Frames(1);
			Assert.Equal(new Vector2(-123.1122f, 49.2765f), gps.globalPos);
			Assert.Equal(new Vector2(5f, 8f), gps.gpsStrength);
			Assert.True(GPSDeviceManager.gpsRunning);
			Host.Quit();
			Assert.Equal(LocationServiceStatus.Stopped, Input.location.status);
		}

		[Fact]
		public void GPSDeviceManager_without_permission_a_working_device_or_a_fix()
		{
			// With permission refused, two frames leave the service stopped and globalPos still at
			// the swapped Initloc.
			Host.SetLocation(new LocationInfo { latitude = 3f }, allowed: false);
			GPSDeviceManager gps = Player();
			Frames(2);
			Assert.Equal(LocationServiceStatus.Stopped, Input.location.status);
			Assert.Equal(new Vector2(2f, 1f), gps.globalPos);
			Assert.False(GPSDeviceManager.gpsRunning);

			Host.Clear();
			// A failing service prints "User declined". Output is gathered over both the start
			// frame and ten later frames.
			Host.SetLocation(null, fails: true);
			Assert.Contains("User declined", Console(() => Player()) + Console(() => Frames(10)));
			Assert.False(GPSDeviceManager.gpsRunning);

			Host.Clear();
			gps = Player();
			// With no location set the component keeps waiting: 1100 frames at 0.02 s each is 22
			// simulated seconds, which the test expects to be enough to reach "Timed out".
			Assert.Contains("Timed out", Console(() => Frames(1100)));
			gps.StopGPS();
			Assert.False(GPSDeviceManager.gpsRunning);
			Assert.Equal(LocationServiceStatus.Stopped, Input.location.status);
		}

		[Fact]
		public void GPSTransform_scales_between_world_and_GPS_and_measures_meters()
		{
			// The expected values divide x and y by 10 and keep z, and GPSToWorld multiplies back.
			Assert.Equal(new Vector3(1f, 2f, 3f), GPSTransform.WorldToGPS(new Vector3(10f, 20f, 3f)));
			Assert.Equal(new Vector3(10f, 20f, 3f), GPSTransform.GPSToWorld(1.0, 2.0, 3.0));
			double x = 10.0, y = 20.0, z = 3.0;
			GPSTransform.WorldToGPS(ref x, ref y, ref z);
			Assert.Equal(1.0, x, 5);

			GPSTransform mover = new GameObject("Mover").AddComponent<GPSTransform>();
			mover.GpsPosition = new Vector3(-123.1f, 49.2f, 0f);
			Assert.Equal(49.2f, mover.GpsPosition.y, 4);
			// 0.001 degree of latitude is about 111.3 m, compared at precision 0, that is, rounded
			// to whole metres.
			Assert.Equal(111.3f, GPSTransform.DistToMeters(new Vector3(-123.1f, 49.2f, 0f), new Vector3(-123.1f, 49.201f, 0f)), 0);
		}
	}
}

/*
 * Tests the static GameManager state. Coins and health are written through to PlayerPrefs, and the
 * run charge is capped at 3. Zone and landmark visits store a discovery flag and raise a per-place
 * event. A BoundsCheck messages its target only while no zone is current. Place builds a Zone or
 * Landmark asset wired to its own visited event, and the tests clear CurrentZone and
 * CurrentLandmark at the end because that static state persists into later tests.
 */
using System.Collections.Generic;
using SydeLin.EventSystem;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class GameStateTests : SceneTest
	{
		/// <summary>
		/// The subscriber casts sender to Zone, so the visited event must carry the place as
		/// sender. Every place built with the same list appends to it, so the test sees the order
		/// of all raises.
		/// </summary>
		static T Place<T>(string key, List<string> heard) where T : Zone
		{
			T place = Asset<T>(key);
			DefaultEvent visited = Asset<DefaultEvent>(key + " visited");
			DefaultEvent.Subscribe subscription = new DefaultEvent.Subscribe();
			Set(subscription, "_eventAsset", visited);
			subscription += (sender, args) => heard.Add(((Zone)sender).name + (((Zone)sender).IsDiscovered ? " discovered" : ""));
			// The second test expects the flag under Zone_Discovered_tower, so the stored key is
			// that prefix plus the value set here.
			Set(place, "_playerPrefsKey", key);
			Set(place, "_raiseEventsOnVisit", new[] { visited });
			return place;
		}

		[Fact]
		public void GameManager_keeps_coins_and_health_in_prefs_and_caps_the_run_charge()
		{
			// Coins starts at 0 because the SceneTest constructor deletes all PlayerPrefs before
			// each test.
			Assert.Equal(0, GameManager.Coins);
			GameManager.Coins = 7;
			GameManager.Health = 2.5f;
			Assert.Equal(7, PlayerPrefs.GetInt("Coins"));
			Assert.Equal(2.5f, PlayerPrefs.GetFloat("Health"));
			// A value above the cap is clamped: 5 reads back as 3, while 2 is kept unchanged.
			GameManager.RunCharge = 5f;
			Assert.Equal(3f, GameManager.RunCharge);
			GameManager.RunCharge = 2f;
			Assert.Equal(2f, GameManager.RunCharge);
			// A sleepTimeout of -1 means the screen never sleeps.
			Assert.Equal(-1, Screen.sleepTimeout);
			Assert.Equal("Zone Name", GameManager.CurrentUILandmark.ZoneName);
		}

		/// <summary>Each visit stores the discovery before it raises, with the place as the sender.</summary>
		[Fact]
		public void CurrentZone_and_CurrentLandmark_visit_each_new_place_once()
		{
			List<string> heard = new List<string>();
			Zone park = Place<Zone>("park", heard);
			Landmark tower = Place<Landmark>("tower", heard);

			// Setting the same place twice raises once. Clearing to null and setting park again
			// raises a second time, giving three entries in all.
			GameManager.CurrentZone = park;
			GameManager.CurrentZone = park;
			GameManager.CurrentLandmark = tower;
			GameManager.CurrentLandmark = tower;
			GameManager.CurrentZone = null;
			GameManager.CurrentZone = park;
			Assert.Equal(new[] { "park discovered", "tower discovered", "park discovered" }, heard);
			Assert.Equal(1, PlayerPrefs.GetInt("Zone_Discovered_tower"));
			GameManager.CurrentZone = null;
			GameManager.CurrentLandmark = null;
		}

		[Fact]
		public void BoundsCheck_sends_its_message_only_while_no_zone_is_current()
		{
			Recorder receiver = new GameObject("Receiver").AddComponent<Recorder>();
			GameObject check = Make("Bounds", typeof(BoundsCheck));
			check.GetComponent<BoundsCheck>()._targetObject = receiver.gameObject;
			check.GetComponent<BoundsCheck>()._targetMessage = "Ping";
			check.SetActive(true);

			GameManager.CurrentZone = null;
			// With no zone current, each of the two frames sends one Ping. After a zone is set,
			// two more frames leave the count at 2.
			Frames(2);
			Assert.Equal(2, receiver.pings);
			GameManager.CurrentZone = Place<Zone>("field", new List<string>());
			Frames(2);
			Assert.Equal(2, receiver.pings);
			GameManager.CurrentZone = null;
		}
	}
}

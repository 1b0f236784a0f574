using System.Collections.Generic;
using SydeLin.EventSystem;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class GameStateTests : SceneTest
	{
		static T Place<T>(string key, List<string> heard) where T : Zone
		{
			T place = Asset<T>(key);
			DefaultEvent visited = Asset<DefaultEvent>(key + " visited");
			Listen(visited, heard);
			Set(place, "_playerPrefsKey", key);
			Set(place, "_raiseEventsOnVisit", new[] { visited });
			return place;
		}

		[Fact]
		public void GameManager_keeps_coins_and_health_in_prefs_and_caps_the_run_charge()
		{
			Assert.Equal(0, GameManager.Coins);
			GameManager.Coins = 7;
			GameManager.Health = 2.5f;
			Assert.Equal(7, PlayerPrefs.GetInt("Coins"));
			Assert.Equal(2.5f, PlayerPrefs.GetFloat("Health"));
			GameManager.RunCharge = 5f;
			Assert.Equal(3f, GameManager.RunCharge);
			GameManager.RunCharge = 2f;
			Assert.Equal(2f, GameManager.RunCharge);
			Assert.Equal(-1, Screen.sleepTimeout);
			Assert.Equal("Zone Name", GameManager.CurrentUILandmark.ZoneName);
		}

		[Fact]
		public void CurrentZone_and_CurrentLandmark_visit_each_new_place_once()
		{
			List<string> heard = new List<string>();
			Zone park = Place<Zone>("park", heard);
			Landmark tower = Place<Landmark>("tower", heard);

			GameManager.CurrentZone = park;
			GameManager.CurrentZone = park;
			GameManager.CurrentLandmark = tower;
			GameManager.CurrentLandmark = tower;
			GameManager.CurrentZone = null;
			GameManager.CurrentZone = park;
			Assert.Equal(new[] { "park visited", "tower visited", "park visited" }, heard);
			Assert.True(tower.IsDiscovered);
			GameManager.CurrentZone = null;
			GameManager.CurrentLandmark = null;
		}

		[Fact]
		public void Zone_Visit_stores_the_discovery_before_it_raises_with_the_zone_as_sender()
		{
			Zone zone = Place<Zone>("lake", new List<string>());
			Set(zone, "_zoneName", "Lake");
			DefaultEvent.Subscribe subscription = new DefaultEvent.Subscribe();
			Set(subscription, "_eventAsset", Get<DefaultEvent[]>(zone, "_raiseEventsOnVisit")[0]);
			List<object> seen = new List<object>();
			subscription += (sender, args) => seen.AddRange(new object[] { sender, ((Zone)sender).IsDiscovered });

			Assert.False(zone.IsDiscovered);
			zone.Visit();
			Assert.Equal(new object[] { zone, true }, seen);
			Assert.Equal(1, PlayerPrefs.GetInt("Zone_Discovered_lake"));
			Assert.Equal("Lake", zone.ZoneName);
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
			Frames(2);
			Assert.Equal(2, receiver.pings);
			GameManager.CurrentZone = Place<Zone>("field", new List<string>());
			Frames(2);
			Assert.Equal(2, receiver.pings);
			GameManager.CurrentZone = null;
		}
	}
}

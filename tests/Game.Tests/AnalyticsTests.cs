/*
 * Checks the analytics wrapper against its recorded send log. The static constructor fixes the
 * platform and build type before the wrapper's one-time initialisation runs, so the first test
 * reads the Android credentials and the opening sends. Both tests take a count of
 * Playtomic.Log.Sent before acting and compare only what follows it, so sends left in the shared
 * log by earlier tests do not matter.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using SydeLin;
using SydeLin.Analytics;
using SydeLin.EventSystem;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>PlaytomicImpl initialises once per process: here, on the first use, as a release build on Android.</summary>
	public class AnalyticsTests : SceneTest
	{
		static AnalyticsTests()
		{
			Host.Platform = RuntimePlatform.Android;
			Host.DebugBuild = false;
			// Running the class constructor here, after Host is set just above, makes the one-time
			// initialisation see Android and a release build.
			RuntimeHelpers.RunClassConstructor(typeof(PlaytomicImpl).TypeHandle);
		}

		[Fact]
		public void PlaytomicImpl_initialises_for_the_platform_and_logs_what_it_is_asked()
		{
			Assert.Equal("YOUR_ANDROID_GAME_GUID", Playtomic.GUID);
			Assert.Equal("YOUR_ANDROID_API_KEY", Playtomic.ApiKey);
			Assert.Equal(new[] { "View", "Play" }, Playtomic.Log.Sent.Take(2));
			int sent = Playtomic.Log.Sent.Count;

			PlaytomicImpl.BeginGame();
			PlaytomicImpl.CustomMetric("Coins", true);
			PlaytomicImpl.CustomMetric("Coins", true);
			// Nothing is sent before Flush. The expected log below shows the two Coins metrics
			// merged into a single send.
			Assert.Equal(sent, Playtomic.Log.Sent.Count);
			PlaytomicImpl.Flush();
			Application.LoadLevel("Level 1");
			Frames(1);
			PlaytomicImpl.LevelStart();
			PlaytomicImpl.LevelStart();
			PlaytomicImpl.LevelEvent("Boss", false);
			PlaytomicImpl.Flush();
			// Only the first of the two LevelStart calls adds StartsUnique; the second adds Starts
			// alone.
			Assert.Equal(new[] { "CustomMetric Coins Global", "LevelCounterMetric Starts Level+1", "LevelCounterMetric StartsUnique Level+1",
				"LevelCounterMetric Starts Level+1", "LevelCounterMetric Boss Level+1" }, Playtomic.Log.Sent.Skip(sent));
		}

		[Fact]
		public void Analytics_handlers_begin_the_game_and_report_their_metric()
		{
			DefaultEvent asset = Asset<DefaultEvent>("Tapped");
			GameObject handlers = Make("Analytics", typeof(HandleEventByAnalyticsBeginGame), typeof(HandleEventByAnalyticsCustomMetric));
			HandleEventByAnalyticsCustomMetric metric = handlers.GetComponent<HandleEventByAnalyticsCustomMetric>();
			Subscribe(handlers.GetComponent<HandleEventByAnalyticsBeginGame>(), asset);
			Subscribe(metric, asset);
			Set(metric, "_metricName", "Tap");
			Set(metric, "_flush", true);
			handlers.SetActive(true);
			new ReflectedType(typeof(PlaytomicImpl)).SetFieldValue("BeganGame", false);
			int sent = Playtomic.Log.Sent.Count;

			asset.Raise(this);
			Set(metric, "_flush", false);
			asset.Raise(this);
			// With _flush true, the first raise sends Play and the metric at once. The second
			// raise, with _flush false, keeps its metric until the Flush below, giving three sends
			// in all.
			Assert.Equal(new[] { "Play", "CustomMetric Tap Global" }, Playtomic.Log.Sent.Skip(sent));
			PlaytomicImpl.Flush();
			Assert.Equal("CustomMetric Tap Global", Playtomic.Log.Sent.Last());
			Assert.Equal(sent + 3, Playtomic.Log.Sent.Count);
		}
	}
}

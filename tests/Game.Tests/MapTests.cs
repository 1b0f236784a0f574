/*
 * Tests three map components that request a static map image by URL and put the result on the
 * renderer's main texture. The static constructor starts the StaticMaps app once for the whole
 * class. Fetch adds a Renderer, activates the map and steps frames with short sleeps until a
 * texture appears or 20 seconds pass. On timeout it returns null, and texture.width then throws.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The map components fetch through the map server stand-in on a free loopback port, set as the proxy.</summary>
	public class MapTests : SceneTest
	{
		static readonly WebApplication server;

		static MapTests()
		{
			// Port 0 lets the system pick the port, which is read back from server.Urls. The
			// Warning log level keeps request logging out of test output.
			server = StaticMaps.Program.Build(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
			server.Start();
			HttpClient.DefaultProxy = new WebProxy(server.Urls.First());
		}

		static Texture2D Fetch(GameObject map)
		{
			map.AddComponent<Renderer>();
			map.SetActive(true);
			DateTime deadline = DateTime.Now.AddSeconds(20);
			while (map.renderer.material.mainTexture == null && DateTime.Now < deadline)
			{
				Frames(1);
				Thread.Sleep(10);
			}
			return (Texture2D)map.renderer.material.mainTexture;
		}

		[Fact]
		public void googlemapstest_puts_a_600_by_600_map_of_its_position_on_the_renderer()
		{
			GameObject map = Make("Map", typeof(googlemapstest));
			map.GetComponent<googlemapstest>().lat = 49.2765f;
			map.GetComponent<googlemapstest>().lon = -123.1122f;
			Texture2D texture = Fetch(map);
			Assert.Equal(new[] { 600, 600 }, new[] { texture.width, texture.height });
			// The expected URL puts lat before lon and uses zoom 16.
			Assert.Contains("center=49.2765,-123.1122&zoom=16", map.GetComponent<googlemapstest>().url);
		}

		[Fact]
		public void showAreaMap_asks_for_its_size_zoom_and_type()
		{
			GameObject map = Make("Area", typeof(showAreaMap));
			showAreaMap area = map.GetComponent<showAreaMap>();
			area._mapSize = new Vector2(320f, 240f);
			area._mapZoom = 12;
			area._mapType = "satellite";
			Texture2D texture = Fetch(map);
			Assert.Equal(new[] { 320, 240 }, new[] { texture.width, texture.height });
			Assert.Contains("zoom=12&size=320x240&maptype=satellite", area.url);
		}

		[Fact]
		public void showLandmarkMap_centres_on_the_current_UI_landmark()
		{
			// CurrentUILandmark is static, so the map built after this line centres on this
			// coordinate with zoom 17.
			GameManager.CurrentUILandmark.gpsCoord = new Vector2(49.28f, -123.12f);
			GameObject map = Make("Landmark", typeof(showLandmarkMap));
			Texture2D texture = Fetch(map);
			Assert.Equal(600, texture.width);
			Assert.Contains("center=49.28,-123.12&zoom=17", map.GetComponent<showLandmarkMap>().url);
		}
	}
}

// The start: does the engine's part for one scene of the game's own components, as Unity's loader and
// player loop would (objects inactive, components added, serialized fields set, objects activated, then
// frames), and prints what the components show. Usage: Example LATITUDE LONGITUDE
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using SydeLin;
using SydeLin.Analytics;
using SydeLin.EventSystem;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			float latitude = 0f, longitude = 0f;
			// Both numbers must parse with the invariant culture, so "49.2765" reads the same in
			// any locale; anything else prints usage and exits with 2.
			if (args.Length != 2 || !float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out latitude)
				|| !float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out longitude))
			{
				Console.WriteLine("usage: Example LATITUDE LONGITUDE   (for example: Example 49.2765 -123.1122)");
				return 2;
			}
			Host.SetLocation(new LocationInfo { latitude = latitude, longitude = longitude, horizontalAccuracy = 5f, verticalAccuracy = 5f });

			// Every object starts inactive so that all fields are set before any component gets
			// Awake or OnEnable; a component added to an active object wakes at once.
			GameObject player = Inactive("Player");
			GPSDeviceManager gps = player.AddComponent<GPSDeviceManager>();

			GameObject map = Inactive("Map");
			// The frame loop and the output read map.renderer.material, so this Renderer must
			// exist or those lines throw.
			map.AddComponent<Renderer>();
			showAreaMap area = map.AddComponent<showAreaMap>();
			area.lat = latitude;
			area.lon = longitude;
			area._mapSize = new Vector2(320f, 240f);

			DefaultEvent started = ScriptableObject.CreateInstance<DefaultEvent>();
			GameObject banner = Inactive("Banner");
			GameObject game = Inactive("Game");
			game.AddComponent<RaiseEventOnStart>()._eventToRaise = started;
			// The handler's subscription is private serialized state, so Subscribe sets it by
			// reflection instead of an assignment.
			Subscribe(game.AddComponent<HandleEventByAnalyticsBeginGame>(), started);
			HandleEventByGameObjectActivate showBanner = game.AddComponent<HandleEventByGameObjectActivate>();
			Subscribe(showBanner, started);
			showBanner._gameObjectToChange = banner;

			GameObject hud = Inactive("HUD");
			StatCounter time = hud.AddComponent<StatCounter>(), distance = hud.AddComponent<StatCounter>();
			time.Value = 1800f;
			distance.Value = 5f;
			TimeStatLabel timeLabel = hud.AddComponent<TimeStatLabel>();
			timeLabel._label = hud.AddComponent<UILabel>();
			timeLabel._statCounter = time;
			AvgPaceStatLabel paceLabel = hud.AddComponent<AvgPaceStatLabel>();
			paceLabel._label = hud.AddComponent<UILabel>();
			paceLabel._timeStatCounter = time;
			paceLabel._distanceStatCounter = distance;

			GameObject items = Inactive("Items");
			InvDatabase database = items.AddComponent<InvDatabase>();
			database.items.Add(new InvBaseItem { id = 1, name = "Compass", slot = InvBaseItem.Slot.Trinket, minItemLevel = 1, maxItemLevel = 5 });
			database.items.Add(new InvBaseItem { id = 2, name = "Boots", slot = InvBaseItem.Slot.Feet, minItemLevel = 1, maxItemLevel = 5 });
			GameObject character = Inactive("Character");
			character.AddComponent<EquipItems>().itemIDs = new[] { 1, 2 };

			// The banner stays inactive here; only an event handler can show it, which is what the
			// output line about it reports.
			foreach (GameObject go in new[] { player, map, game, hud, items, character }) go.SetActive(true);

			// A few frames, and more until the map has come (10 s at most).
			DateTime deadline = DateTime.Now.AddSeconds(10);
			// && binds tighter than ||: at least 5 frames always run, then more only while the map
			// texture is missing and the 10 s deadline has not passed.
			for (int frame = 0; frame < 5 || map.renderer.material.mainTexture == null && DateTime.Now < deadline; frame++)
			{
				Host.Frame();
				Thread.Sleep(10);
			}

			// globalPos holds longitude in x and latitude in y.
			Console.WriteLine("GPS position: latitude " + gps.globalPos.y + ", longitude " + gps.globalPos.x);
			// The texture is still null if the map did not come before the deadline; the next line
			// prints "none" then.
			Texture2D texture = (Texture2D)map.renderer.material.mainTexture;
			Console.WriteLine("Map texture: " + (texture != null ? texture.width + " x " + texture.height : "none"));
			Console.WriteLine("Time: " + timeLabel._label.text + ", average pace: " + paceLabel._label.text);
			Console.WriteLine("Banner shows: " + (banner.activeSelf ? "yes" : "no"));
			InvEquipment equipment = character.GetComponent<InvEquipment>();
			foreach (InvBaseItem.Slot slot in Enum.GetValues(typeof(InvBaseItem.Slot)))
			{
				// Empty slots give null and are skipped.
				InvGameItem item = equipment.GetItem(slot);
				if (item != null) Console.WriteLine("Equipped " + slot + ": " + item.baseItem.name + ", level " + item.itemLevel + ", " + item.quality);
			}
			Console.WriteLine("Analytics sent: " + string.Join(", ", Playtomic.Log.Sent));
			Host.Quit();
			return 0;
		}

		static GameObject Inactive(string name)
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			return go;
		}

		/// <summary>Points the handler's serialized subscription at the event asset, as the loader does.</summary>
		static void Subscribe(MonoBehaviour handler, EventAsset asset)
		{
			// The subscription is changed in place after it is read out, so this only reaches the
			// handler while _eventHandler holds a reference type; a boxed struct copy would be
			// changed and then lost.
			object subscription = new ReflectedType(handler.GetType(), handler).GetFieldValue<object>("_eventHandler");
			new ReflectedType(subscription.GetType(), subscription).SetFieldValue("_eventAsset", asset);
		}
	}
}

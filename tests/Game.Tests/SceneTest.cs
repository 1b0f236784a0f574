using System;
using System.Collections.Generic;
using System.IO;
using SydeLin;
using SydeLin.EventSystem;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Each test starts from an empty scene; scenes are built as the loader does.</summary>
	public abstract class SceneTest
	{
		protected SceneTest()
		{
			Host.Clear();
			PlayerPrefs.DeleteAll();
			Host.DebugBuild = false;
			Host.Platform = RuntimePlatform.LinuxPlayer;
		}

		/// <summary>An inactive object with these components: set their fields, then activate it.</summary>
		protected static GameObject Make(string name, params Type[] components)
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			foreach (Type type in components) go.AddComponent(type);
			return go;
		}

		protected static void Set(object target, string field, object value)
		{
			new ReflectedType(target.GetType(), target).SetFieldValue(field, value);
		}

		protected static T Get<T>(object target, string field)
		{
			return new ReflectedType(target.GetType(), target).GetFieldValue<T>(field);
		}

		/// <summary>Points the handler's subscription at the asset, with an optional filter.</summary>
		protected static void Subscribe(object handler, EventAsset asset, EventFilter filter = null)
		{
			object subscription = Get<object>(handler, "_eventHandler");
			Set(subscription, "_eventAsset", asset);
			Set(subscription, "_eventFilter", filter);
		}

		/// <summary>A handler on an active object of its own, subscribed to the asset.</summary>
		protected static T Handler<T>(EventAsset asset) where T : Component
		{
			T handler = Make(typeof(T).Name, typeof(T)).GetComponent<T>();
			Subscribe(handler, asset);
			handler.gameObject.SetActive(true);
			return handler;
		}

		/// <summary>Records the asset's name each time its event reaches a subscriber.</summary>
		protected static List<string> Listen(EventAsset asset, List<string> heard = null)
		{
			heard = heard ?? new List<string>();
			EventAsset.Subscribe subscription = new EventAsset.Subscribe();
			Set(subscription, "_eventAsset", asset);
			subscription += (sender, args) => heard.Add(asset.name);
			return heard;
		}

		protected static T Asset<T>(string name) where T : ScriptableObject
		{
			T asset = ScriptableObject.CreateInstance<T>();
			asset.name = name;
			return asset;
		}

		protected static void Frames(int count, float deltaTime = 0.02f)
		{
			for (int i = 0; i < count; i++) Host.Frame(deltaTime);
		}

		/// <summary>What the engine printed while the action ran.</summary>
		protected static string Console(Action action)
		{
			TextWriter original = System.Console.Out;
			StringWriter output = new StringWriter();
			System.Console.SetOut(output);
			try { action(); }
			finally { System.Console.SetOut(original); }
			return output.ToString();
		}
	}

	/// <summary>A receiver of the Ping message.</summary>
	public class Recorder : MonoBehaviour
	{
		public int pings;
		void Ping() { pings++; }
	}
}

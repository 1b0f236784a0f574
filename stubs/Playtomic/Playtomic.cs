// Stand-in for the Playtomic analytics client: no service is called. Logged events wait in a queue;
// ForceSend prints each and keeps it in Sent, the list of what was sent.
using System;
using System.Collections.Generic;

public static class Playtomic
{
	/// <summary>The keys that Initialize was given.</summary>
	public static string GUID, ApiKey;

	public static void Initialize(long gameId, string guid, string apiKey)
	{
		GUID = guid;
		ApiKey = apiKey;
	}

	public static class Log
	{
		public static readonly List<string> Sent = new List<string>();
		static readonly List<string> queue = new List<string>();
		static readonly HashSet<string> uniques = new HashSet<string>();

		public static void View() { queue.Add("View"); }
		public static void Play() { queue.Add("Play"); }

		/// <summary>A unique metric is logged once per name.</summary>
		public static void CustomMetric(string name, string group, bool unique) { Add("CustomMetric " + name + " " + group, unique); }

		/// <summary>A unique metric is logged once per name and level.</summary>
		public static void LevelCounterMetric(string name, string level, bool unique = false) { Add("LevelCounterMetric " + name + " " + level, unique); }

		static void Add(string entry, bool unique)
		{
			if (!unique || uniques.Add(entry)) queue.Add(entry);
		}

		public static void ForceSend()
		{
			foreach (string entry in queue) Console.WriteLine("Playtomic sent: " + entry);
			Sent.AddRange(queue);
			queue.Clear();
		}
	}
}

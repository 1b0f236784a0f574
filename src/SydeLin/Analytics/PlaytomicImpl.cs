namespace SydeLin.Analytics
{
	using UnityEngine;

	/// <summary>
	/// Static class that facilitates Playtomic Analytics.
	/// </summary>
	public static class PlaytomicImpl
	{
		/// <summary>
		/// A single set of information for a Playtomic game.
		/// </summary>
		private struct PlaytomicGameInfo
		{
			/// <summary>
			/// A guid for the game.
			/// </summary>
			public string GUID;
			
			/// <summary>
			/// A numeric guid for the game.
			/// </summary>
			public long GameID;
			
			/// <summary>
			/// An api key for the game.
			/// </summary>
			public string ApiKey;
			
			/// <summary>
			/// Initializes a new instance of the <see cref="PlaytomicGameInfo"/> struct.
			/// </summary>
			/// <param name='inGUID'> A guid for the game. </param>
			/// <param name='inGameID'> A numeric guid for the game. </param>
			/// <param name='apiKey'> An api key for the game. </param>
			public PlaytomicGameInfo(string inGUID, long inGameID, string apiKey)
			{
				GUID = inGUID;
				GameID = inGameID;
				ApiKey = apiKey;
			}
		}
		/// <summary>
		/// Information entered on the Playtomic Website as to the different game info for different platforms.
		/// The array is accessed with a key that corresponds to PlatformGameInfoIndex.
		/// </summary>
		private static PlaytomicGameInfo[] PlaytomicPlatformInfo = new PlaytomicGameInfo[] 
		{
			new PlaytomicGameInfo("YOUR_DEFAULT_GAME_GUID", 0, "YOUR_DEFAULT_API_KEY"), // Debug
			new PlaytomicGameInfo("YOUR_DEFAULT_GAME_GUID", 0, "YOUR_DEFAULT_API_KEY"), // Web
			new PlaytomicGameInfo("YOUR_IOS_GAME_GUID" , 0, "YOUR_IOS_API_KEY"), // iPhone
			new PlaytomicGameInfo("YOUR_IOS_GAME_GUID" , 0, "YOUR_IOS_API_KEY"), // iPad
			new PlaytomicGameInfo("YOUR_ANDROID_GAME_GUID" , 0, "YOUR_ANDROID_API_KEY"), // Android
			new PlaytomicGameInfo("YOUR_DEFAULT_GAME_GUID", 0, "YOUR_DEFAULT_API_KEY"), // MacOSX
			new PlaytomicGameInfo("YOUR_DEFAULT_GAME_GUID", 0, "YOUR_DEFAULT_API_KEY"), // Windows
			new PlaytomicGameInfo("YOUR_DEFAULT_GAME_GUID", 0, "YOUR_DEFAULT_API_KEY")  // Flash
		};
		/// <summary>
		/// An enum that indexed the PlaytomicPlatformInfo.
		/// </summary>
		private enum PlatformGameInfoIndex
		{
			/// <summary>
			/// A debug build. For example, in-editor.
			/// </summary>
			Debug,
			
			/// <summary>
			/// A web build.
			/// </summary>
			Web,

			/// <summary>
			/// An iPhone build.
			/// </summary>
			iPhone,
			
			/// <summary>
			/// An iPad build.
			/// </summary>
			iPad,
			
			/// <summary>
			/// An Android build.
			/// </summary>
			Android,
			
			/// <summary>
			/// A MacOSX build.
			/// </summary>
			MacOSX,
			
			/// <summary>
			/// A Windows build.
			/// </summary>
			Windows,
			
			/// <summary>
			/// A Flash build.
			/// </summary>
			Flash
		}

		
		/// <summary>
		/// Whether or not the was has yet reportedly started (i.e. the user has interacted with the game)
		/// </summary>
		private static bool BeganGame = false;

		/// <summary>
		/// Whether or not the game has yet reported having been viewed.
		/// </summary>
		private static bool ViewedGame = false;
		
		/// <summary>
		/// A static constructor that initializes Playtomic with the info for the current platform.
		/// Dispatches the view event from here as well.
		/// </summary>
		static PlaytomicImpl()
		{
			// The enum value is used directly as the array index, so the enum order must match the
			// order of PlaytomicPlatformInfo entry for entry.
			int index = (int)GetPlatformInfoIndex();
			PlaytomicGameInfo gameInfo = PlaytomicPlatformInfo[index];
			// This runs before any other member of the class is used. The first call to BeginGame,
			// CustomMetric or a similar method therefore also initializes the service and reports
			// the view.
			Playtomic.Initialize(gameInfo.GameID, gameInfo.GUID, gameInfo.ApiKey);
			// ViewGame also marks the game as begun on non-Flash platforms, so a later BeginGame
			// sends nothing there.
			ViewGame();
		}
		
		/// <summary>
		/// Gets the index of the platform info to use when initializing Playtomic.
		/// </summary>
		/// <returns>The platfor info index.</returns>
		private static PlatformGameInfoIndex GetPlatformInfoIndex()
		{
			// A debug build takes the Debug keys on every platform, ahead of the platform switch.
			if(Debug.isDebugBuild)
			{
				return PlatformGameInfoIndex.Debug;
			}
			
			switch(Application.platform)
			{
			case RuntimePlatform.WindowsPlayer:
				return PlatformGameInfoIndex.Windows;
				
			case RuntimePlatform.OSXPlayer:
			case RuntimePlatform.OSXDashboardPlayer:
				return PlatformGameInfoIndex.MacOSX;
				
			case RuntimePlatform.OSXWebPlayer:
			case RuntimePlatform.WindowsWebPlayer:
				return PlatformGameInfoIndex.Web;
				
			case RuntimePlatform.IPhonePlayer:
				return PlatformGameInfoIndex.iPhone;
				
			case RuntimePlatform.Android:
				return PlatformGameInfoIndex.Android;
				
			case RuntimePlatform.FlashPlayer:
				return PlatformGameInfoIndex.Flash;
				
			// iPad has an entry in the table but no case here, so iOS builds always resolve to
			// iPhone. Unlisted platforms fall back to the Debug keys.
			default:
				return PlatformGameInfoIndex.Debug;
			}
		}
		
		/// <summary>
		/// The game has at some point been viewed. Notifies playtomic about this, but only on the first call.
		/// This is necessary for being counted in some of playtomic's statistics.
		/// </summary>
		public static void ViewGame()
		{
			if( ViewedGame == false)
			{
				// On Flash the view is marked as done without sending anything, and BeganGame
				// stays false so BeginGame can still report the play there.
				if( Application.platform != RuntimePlatform.FlashPlayer)
				{
					Playtomic.Log.View();
					Playtomic.Log.Play();
					// A view on these platforms counts as the play too, so the flag is set here to
					// stop BeginGame from reporting a second play.
					BeganGame = true;
					Playtomic.Log.ForceSend();
				}
				// This is set after the platform check, so any platform makes at most one view
				// attempt.
				ViewedGame = true;
			}
		}
		
		/// <summary>
		/// The user has reportedly began the game by interacting with the game or some UI in the game.
		/// This could be called from a button press or the event of the game's title being displayed if the
		/// game does not require user input to proceed. Notifies playtomic about this, but only on the first call
		/// This is necessary for being counted in some of playtomic's statistics.
		/// </summary>
		public static void BeginGame()
		{
			// Guarded by a static flag, so only the first call in a run reports. Later calls do
			// nothing.
			if( BeganGame == false)
			{
				Playtomic.Log.Play();
				Playtomic.Log.ForceSend();
				BeganGame = true;
			}
		}

		/// <summary>
		/// Gets the name of the current level.
		/// </summary>
		/// <returns> The sanitized level name. </returns>
		private static string GetLevelName()
		{
			// The level name is URL-escaped because it goes into the request sent to the service.
			// For example, "Level 1" becomes "Level+1".
			return WWW.EscapeURL(Application.loadedLevelName);
		}

		/// <summary>
		/// Reports a new level start event to Playtomic. This is for visibility as to how common it is for users to reach
		/// certain levels within the game.
		/// </summary>
		public static void LevelStart()
		{
			string escapedName = GetLevelName();
			Playtomic.Log.LevelCounterMetric("Starts", escapedName);
			// The same level is logged twice: once as a plain counter and once marked unique.
			Playtomic.Log.LevelCounterMetric("StartsUnique", escapedName, true);
			Flush();
		}

		/// <summary>
		/// Lets playtomic know that a custom programmer defined alaytics level event has occured.
		/// </summary>
		/// <param name="eventName">Event name.</param>
		/// <param name="uniqueOnly">If set to <c>true</c> unique only.</param>
		public static void LevelEvent(string eventName, bool uniqueOnly)
		{
			string escapedName = GetLevelName();
			Playtomic.Log.LevelCounterMetric(eventName, escapedName, uniqueOnly);
		}
		
		/// <summary>
		/// Sends any pending analytics data.
		/// </summary>
		public static void Flush()
		{
			Playtomic.Log.ForceSend();
		}
		
		/// <summary>
		/// Reports a custom metric.
		/// </summary>
		/// <param name="eventName">Event name.</param>
		/// <param name="unique">If set to <c>true</c> unique.</param>
		public static void CustomMetric(string eventName, bool unique)
		{
			// Every custom metric is filed under the fixed group "Global".
			Playtomic.Log.CustomMetric(eventName, "Global", unique);
		}
	} // PlaytomicImpl
	
} // SydeLin.Analytics

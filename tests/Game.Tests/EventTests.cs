/*
 * Exercises the event system. Assets are raised directly or by source components that turn engine
 * messages, input and level loads into raises. Filters decide which senders reach a subscriber,
 * and handlers change the scene when an asset fires. Hear and Listen collect what subscribers
 * receive. Heard names a fresh asset after what should raise it, so each test can compare the
 * exact order of raises as a list of strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SydeLin;
using SydeLin.EventSystem;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class EventTests : SceneTest
	{
		/// <summary>Records the sender and args each time one of the assets' events reaches a subscriber.</summary>
		static List<object> Hear(params EventAsset[] assets)
		{
			List<object> heard = new List<object>();
			foreach (EventAsset asset in assets)
			{
				EventAsset.Subscribe subscription = new EventAsset.Subscribe();
				Set(subscription, "_eventAsset", asset);
				// Each delivery adds two entries, sender then args, so the list is twice the
				// number of events heard.
				subscription += (sender, args) => heard.AddRange(new[] { sender, args });
			}
			return heard;
		}

		[Fact]
		public void Assets_carry_the_sender_and_args_of_their_sources()
		{
			DefaultEvent tapped = Asset<DefaultEvent>("Tapped");
			CollisionEvent hit = Asset<CollisionEvent>("Hit");
			TriggerEvent enter = Asset<TriggerEvent>("Enter"), stay = Asset<TriggerEvent>("Stay");
			List<object> heard = Hear(tapped, hit, enter, stay);
			GameObject body = Make("Body", typeof(RaiseEventOnCollisionEnter), typeof(RaiseEventOnTriggerEnter), typeof(RaiseEventOnTriggerStay));
			body.GetComponent<RaiseEventOnCollisionEnter>()._eventToRaise = hit;
			body.GetComponent<RaiseEventOnTriggerEnter>()._eventToRaise = enter;
			body.GetComponent<RaiseEventOnTriggerStay>()._eventToRaise = stay;
			body.SetActive(true);
			Collision collision = new Collision();
			Collider other = new GameObject("Other").AddComponent<Collider>();

			tapped.Raise(body);
			body.SendMessage("OnCollisionEnter", collision);
			// With _logOnEvent set, the asset writes a line naming itself, its type, the raising
			// object and the raising component type.
			Set(enter, "_logOnEvent", true);
			Assert.StartsWith("Enter (SydeLin.EventSystem.TriggerEvent) Event Raised By: Body (SydeLin.EventSystem.RaiseEventOnTriggerEnter).", Console(() => body.SendMessage("OnTriggerEnter", other)));
			body.SendMessage("OnTriggerStay", other);
			body.SendMessage("OnTriggerStay", other);
			body.SendMessage("OnTriggerExit", other);
			body.SendMessage("OnTriggerStay", other);
			// Ten entries are five events: the tap, the collision, the trigger enter and the two
			// stays. The stay sent after the exit adds nothing.
			Assert.Equal(10, heard.Count);
			// A direct Raise passes the given sender with EventArgs.Empty. A raise from a source
			// component passes that component as the sender, and its args carry the collision or
			// collider.
			Assert.Equal(new object[] { body, EventArgs.Empty, body.GetComponent<RaiseEventOnCollisionEnter>() }, heard.Take(3));
			Assert.Same(collision, ((CollisionEventArgs)heard[3]).collisionInfo);
			Assert.All(new[] { heard[5], heard[7], heard[9] }, e => Assert.Same(other, ((TriggerEventArgs)e).collider));
		}

		static bool[] Passes(EventFilter filter, params object[] senders)
		{
			return senders.Select(sender => filter.PassesFilter(sender, EventArgs.Empty)).ToArray();
		}

		[Fact]
		public void Filters_pass_only_their_senders()
		{
			GameObject filters = new GameObject("Filters");
			GameObject parent = new GameObject("Parent") { tag = "Player" };
			GameObject child = new GameObject("Child");
			child.transform.parent = parent.transform;
			GameObject stranger = new GameObject("Stranger");
			DefaultEvent asset = Asset<DefaultEvent>("Asset");

			NameEventFilter byName = filters.AddComponent<NameEventFilter>();
			Set(byName, "_filterOnName", "Child");
			DefaultEvent.Subscribe subscription = new DefaultEvent.Subscribe();
			Set(subscription, "_eventAsset", asset);
			Set(subscription, "_eventFilter", byName);
			List<object> senders = new List<object>();
			subscription += (sender, args) => senders.Add(sender);
			asset.Raise(stranger);
			asset.Raise(child.AddComponent<SceneRoot>());
			// The name filter goes by the sender's object name. Stranger fails, while a component
			// on Child passes because its object is named Child.
			Assert.Equal(new object[] { child.GetComponent<SceneRoot>() }, senders);

			AssetEventFilter byAsset = filters.AddComponent<AssetEventFilter>();
			Set(byAsset, "_filterOnSender", asset);
			Assert.Equal(new[] { true, false }, Passes(byAsset, asset, Asset<DefaultEvent>("Other")));
			RefEventFilter byRef = filters.AddComponent<RefEventFilter>();
			Set(byRef, "_filterOnSender", child);
			Assert.Equal(new[] { true, false }, Passes(byRef, child.GetComponent<SceneRoot>(), stranger));
			TagEventFilter byTag = filters.AddComponent<TagEventFilter>();
			Set(byTag, "_filterOnTag", "Player");
			// The tag filter checks the sender alone: Child does not inherit its parent's Player
			// tag.
			Assert.Equal(new[] { true, false }, Passes(byTag, parent, child));

			ChildEventFilter byParent = filters.AddComponent<ChildEventFilter>();
			RefGameObjectProxy proxy = filters.AddComponent<RefGameObjectProxy>();
			Set(proxy, "_refGameObj", parent);
			Set(byParent, "_filterIfChildOfThis", proxy);
			// The child filter passes the proxy's object and anything below it. Like IsChildOf, it
			// counts Parent itself as passing.
			Assert.Equal(new[] { true, true, false }, Passes(byParent, child, parent, stranger));
			Set(byParent, "_eventFilter", byName);
			// Once a nested _eventFilter is set it must pass too. Parent's name is not Child, so
			// Parent now fails.
			Assert.Equal(new[] { false }, Passes(byParent, parent));

			TriggerAmountEventFilter byCount = filters.AddComponent<TriggerAmountEventFilter>();
			Set(byCount, "_numBeforeFilterPasses", 2);
			// With _numBeforeFilterPasses at 2, the first two calls are held back and every call
			// after them passes.
			Assert.Equal(new[] { false, false, true, true }, Passes(byCount, child, child, child, child));
		}

		/// <summary>A new DefaultEvent of that name, heard into the list.</summary>
		static DefaultEvent Heard(string name, List<string> heard)
		{
			DefaultEvent asset = Asset<DefaultEvent>(name);
			Listen(asset, heard);
			return asset;
		}

		[Fact]
		public void Sources_raise_at_awake_start_and_enable_and_on_their_messages()
		{
			List<string> heard = new List<string>();
			GameObject source = Make("Source", typeof(RaiseEventOnAwake), typeof(RaiseEventOnStart), typeof(RaiseEventOnEnable), typeof(RaiseEventOnAudioPlaying),
				typeof(RaiseEventOnClick), typeof(RaiseEventOnNGUIMessage), typeof(RaiseEventOnNGUIZone));
			foreach (MonoBehaviour component in source.transform.GetComponentsInChildren<MonoBehaviour>())
				Set(component, "_eventToRaise", Heard(component.GetType().Name.Substring(12), heard));
			source.GetComponent<RaiseEventOnClick>()._buttonEvent = RaiseEventOnClick.ClickEvent.OnUp;
			AudioSource music = source.AddComponent<AudioSource>();
			music.clip = new AudioClip { length = 1f };
			source.GetComponent<RaiseEventOnAudioPlaying>()._audioToPlaying = music;
			Zone zone = Asset<Zone>("Zone");
			Set(zone, "_EventsOnList", Heard("List", heard));
			source.GetComponent<RaiseEventOnNGUIZone>()._eventToClear = Heard("Clear", heard);
			GameManager.CurrentZoneList = zone;
			source.SetActive(true);
			// CurrentZoneList is set only while the object is activated. The zone source must pick
			// up the zone at that moment; the Clear and List entries at the end come from it.
			GameManager.CurrentZoneList = null;

			Frames(2);
			music.Play();
			source.SetActive(false);
			source.SetActive(true);
			source.SendMessage("OnMouseDown");
			source.SendMessage("OnMouseUp");
			source.SendMessage("OnMouseUpAsButton");
			source.SendMessage("RaiseEvent");
			// Awake fires once and Enable fires on both activations. Start falls between them,
			// after the first frames. OnMouseDown adds nothing because the click source is set to
			// OnUp.
			Assert.Equal(new[] { "Awake", "Enable", "Start", "Enable", "AudioPlaying", "Click", "NGUIMessage", "Clear", "List" }, heard);
		}

		[Fact]
		public void Input_sources_raise_past_the_dead_zone_and_on_button_changes()
		{
			List<string> heard = new List<string>();
			GameObject input = Make("Input", typeof(RaiseEventOnInputAxis), typeof(RaiseEventOnInputButton), typeof(RaiseEventOnInputButton), typeof(RaiseEventOnInputButton));
			RaiseEventOnInputAxis axis = input.GetComponent<RaiseEventOnInputAxis>();
			axis._eventToRaise = Heard("Axis", heard);
			axis._axisName = "Horizontal";
			axis._deadZone = 0.2f;
			RaiseEventOnInputButton[] buttons = input.transform.GetComponentsInChildren<RaiseEventOnInputButton>();
			for (int i = 0; i < 3; i++)
			{
				buttons[i]._buttonEventType = (RaiseEventOnInputButton.ButtonEventType)i;
				buttons[i]._eventToRaise = Heard(buttons[i]._buttonEventType.ToString(), heard);
				buttons[i]._buttonName = "Fire";
			}
			input.SetActive(true);

			Host.SetAxis("Horizontal", 0.2f);
			Frames(1);
			Host.SetAxis("Horizontal", -0.5f);
			// 0.2 equals the dead zone and raises nothing. -0.5 lies past it on the negative side
			// and raises once on each of the two frames.
			Frames(2);
			Host.SetAxis("Horizontal", 0f);
			Host.SetButton("Fire", true);
			Frames(2);
			Host.SetButton("Fire", false);
			Frames(2);
			// Holding Fire for two frames gives one OnDown and two WhileDown. The release gives a
			// single OnUp, and the frame after it gives nothing more.
			Assert.Equal(new[] { "Axis", "Axis", "OnDown", "WhileDown", "WhileDown", "OnUp" }, heard);
		}

		[Fact]
		public void Enabled_handlers_switch_tagged_objects_behaviours_states_and_objects()
		{
			DefaultEvent asset = Asset<DefaultEvent>("Switch");
			GameObject tagged = new GameObject("Tagged") { tag = "Enemy" };
			tagged.AddComponent<Collider>();
			tagged.AddComponent<Renderer>();
			StateMachine machine = new GameObject("Machine").AddComponent<StateMachine>();
			GameObject state = new GameObject("State");
			state.transform.parent = machine.transform;
			GameObject target = new GameObject("Target");
			Recorder enabled = new GameObject("Enabled").AddComponent<Recorder>(), toggled = new GameObject("Toggled").AddComponent<Recorder>();
			// Toggled starts disabled, so the toggle handler shows as a flip to enabled on the
			// first raise and back on the second.
			toggled.enabled = false;

			HandleEventByActivateColliderTag colliders = Handler<HandleEventByActivateColliderTag>(asset);
			HandleEventByActivateRenderTag renderers = Handler<HandleEventByActivateRenderTag>(asset);
			colliders._TagName = renderers._TagName = "Enemy";
			colliders._setActive = renderers._setActive = false;
			HandleEventByBehaviourEnable enabler = Handler<HandleEventByBehaviourEnable>(asset);
			enabler._componentToChange = enabled;
			enabler._setEnable = false;
			Handler<HandleEventByBehaviourEnableTog>(asset)._componentToChange = toggled;
			HandleEventByChangeState changer = Handler<HandleEventByChangeState>(asset);
			changer._stateMachineToChange = machine;
			changer._newState = state;
			HandleEventByGameObjectActivate activator = Handler<HandleEventByGameObjectActivate>(asset);
			activator._gameObjectToChange = target;
			activator._setActive = false;

			asset.Raise(this);
			Assert.False(tagged.collider.enabled);
			Assert.False(tagged.renderer.enabled);
			Assert.False(enabled.enabled);
			Assert.True(toggled.enabled);
			Assert.Same(state, machine._activeState);
			Assert.False(target.activeSelf);
			// With the activator disabled, it ignores the second raise: Target stays active while
			// the toggle flips again.
			activator.enabled = false;
			target.SetActive(true);
			asset.Raise(this);
			Assert.False(toggled.enabled);
			Assert.True(target.activeSelf);
		}

		[Fact]
		public void Handlers_destroy_animate_play_reset_message_and_spawn()
		{
			DefaultEvent asset = Asset<DefaultEvent>("Act");
			GameObject doomed = new GameObject("Doomed");
			Animation animation = new GameObject("Animated").AddComponent<Animation>();
			animation.clip = new AnimationClip { name = "Wave" };
			AudioSource sound = new GameObject("Sound").AddComponent<AudioSource>();
			sound.clip = new AudioClip { length = 1f };
			Recorder receiver = new GameObject("Receiver").AddComponent<Recorder>(), below = new GameObject("Below").AddComponent<Recorder>();
			below.transform.parent = receiver.transform;
			GameObject parent = new GameObject("Parent");
			parent.transform.position = new Vector3(10f, 0f, 0f);
			DefaultEvent doom = Asset<DefaultEvent>("Doom");
			HandleEventByDestroyObject prefab = Handler<HandleEventByDestroyObject>(doom);
			prefab._targetObject = prefab.gameObject;
			prefab.transform.position = new Vector3(1f, 2f, 3f);
			PlayerPrefs.SetInt("Coins", 3);

			Handler<HandleEventByResetPlayerPrefs>(asset);
			Handler<HandleEventByDestroyObject>(asset)._targetObject = doomed;
			Handler<HandleEventByPlayAudio>(asset)._audioToPlay = sound;
			HandleEventByPlayAnimation animator = Handler<HandleEventByPlayAnimation>(asset);
			animator._animationToPlay = animation;
			animator._demoSpeed = 2f;
			HandleEventBySendMessage sender = Handler<HandleEventBySendMessage>(asset);
			sender._targetGameObject = receiver.gameObject;
			sender._targetFunction = "Ping";
			HandleEventBySpawnPrefab spawner = Handler<HandleEventBySpawnPrefab>(asset);
			spawner._prefabToSpawn = prefab.gameObject;
			spawner._prefabParent = spawner.gameObject.AddComponent<RefGameObjectProxy>();
			Set(spawner._prefabParent, "_refGameObj", parent);

			asset.Raise(this);
			Assert.True(doomed);
			Frames(1);
			// The destroy takes effect only at the end of the frame: Doomed still exists right
			// after the raise and is gone one frame later.
			Assert.False(doomed);
			Assert.Equal(2f, animation["Wave"].speed);
			Assert.True(animation.isPlaying);
			Assert.True(sound.isPlaying);
			Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
			// Without _broadcast the message reaches only the receiver. After _broadcast is set
			// below, the child Below gets it too.
			Assert.Equal(new[] { 1, 0 }, new[] { receiver.pings, below.pings });
			// The first spawn, before _keepLocalPosition is cleared, keeps the prefab's (1,2,3) as
			// the local position under Parent.
			Assert.Equal(new Vector3(1f, 2f, 3f), parent.transform.GetChild(0).localPosition);

			sender._broadcast = true;
			spawner._keepLocalPosition = false;
			asset.Raise(this);
			// The second raise leaves the animation stopped.
			Assert.False(animation.isPlaying);
			Assert.Equal(new[] { 2, 1 }, new[] { receiver.pings, below.pings });
			Transform first = parent.transform.GetChild(0), second = parent.transform.GetChild(1);
			// With _keepLocalPosition off, the copy keeps its world position instead: (1,2,3)
			// minus the parent's (10,0,0) gives the local (-9,2,3).
			Assert.Equal(new Vector3(-9f, 2f, 3f), second.localPosition);
			first.gameObject.SetActive(false);
			doom.Raise(this);
			Frames(1);
			// Each spawned copy carries the Doom handler. The test expects the deactivated first
			// copy to survive and the active second copy to be destroyed.
			Assert.True(first && !second);
		}

		[Fact]
		public void Level_loads_in_four_forms_raise_the_level_sources_that_they_filter()
		{
			// A level's index is its place in Host.Levels: Menu is 0 and Map is 1, matching the
			// _filterLevels of 1.
			Host.Levels = new[] { "Menu", "Map" };
			List<string> heard = new List<string>();
			GameObject loader = Make("Loader", typeof(RaiseEventOnLevelWasLoaded), typeof(RaiseEventOnLevelWasLoaded), typeof(RaiseEventOnLevelWasLoaded), typeof(DontDestroyOnLoad));
			RaiseEventOnLevelWasLoaded[] sources = loader.transform.GetComponentsInChildren<RaiseEventOnLevelWasLoaded>();
			for (int i = 0; i < 3; i++)
			{
				sources[i]._eventToRaise = Heard(i.ToString(), heard);
				sources[i]._filterType = (RaiseEventOnLevelWasLoaded.WhenToExecute)i;
				sources[i]._filterLevels = new[] { 1 };
			}
			loader.SetActive(true);
			DefaultEvent[] assets = new DefaultEvent[4];
			for (int i = 0; i < 4; i++)
			{
				assets[i] = Asset<DefaultEvent>("Load" + i);
				HandleEventByLoadLevel handler = Handler<HandleEventByLoadLevel>(assets[i]);
				handler.transform.parent = loader.transform;
				handler._levelName = i % 2 == 0 ? "Map" : "Menu";
				handler._additive = i < 2;
				// i below 2 makes the load additive and odd i makes it async: 0 is additive Map, 1
				// additive async Menu, 2 single Map, 3 single async Menu.
				handler._async = i % 2 == 1;
			}
			GameObject scenery = new GameObject("Scenery");
			string before = Application.loadedLevelName;

			assets[0].Raise(this);
			Frames(1);
			assets[1].Raise(this);
			Frames(1);
			Assert.True(scenery);
			// The additive loads keep Scenery and the loaded level name.
			Assert.Equal(before, Application.loadedLevelName);
			assets[2].Raise(this);
			Frames(1);
			Assert.False(scenery);
			// The single load of Map removes Scenery but keeps the loader, which carries
			// DontDestroyOnLoad.
			Assert.True(loader);
			Assert.Equal("Map", Application.loadedLevelName);
			assets[3].Raise(this);
			Frames(1);
			Assert.Equal("Menu", Application.loadedLevelName);
			// 0: any level, 1: only level 1 (Map), 2: any but level 1.
			Assert.Equal(new[] { "0", "1", "0", "2", "0", "1", "0", "2" }, heard);

			heard.Clear();
			foreach (string sceneName in new[] { "MENU", "Map" })
			{
				SceneRoot root = new GameObject("Root").AddComponent<SceneRoot>();
				root._sceneName = sceneName;
				GameObject check = Make("Check", typeof(RaiseEventIfSceneIsLoadedLevel));
				check.GetComponent<RaiseEventIfSceneIsLoadedLevel>()._eventToRaise = Heard(sceneName, heard);
				check.GetComponent<RaiseEventIfSceneIsLoadedLevel>()._sceneToCheck = root;
				check.SetActive(true);
			}
			Frames(1);
			// The loaded level is now Menu. Only the root named MENU is heard, so the comparison
			// ignores case, and Map does not match.
			Assert.Equal(new[] { "MENU" }, heard);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using SydeLin;
using SydeLin.EventSystem;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

namespace Game.Tests
{
	public class EventTests : SceneTest
	{
		[Fact]
		public void Assets_reach_every_enabled_subscriber_with_the_sender_and_args()
		{
			DefaultEvent defaultEvent = Asset<DefaultEvent>("Default");
			TriggerEvent triggerEvent = Asset<TriggerEvent>("Trigger");
			CollisionEvent collisionEvent = Asset<CollisionEvent>("Collision");
			List<object> heard = new List<object>();
			DefaultEvent.Subscribe onDefault = new DefaultEvent.Subscribe();
			TriggerEvent.Subscribe onTrigger = new TriggerEvent.Subscribe();
			CollisionEvent.Subscribe onCollision = new CollisionEvent.Subscribe();
			Set(onDefault, "_eventAsset", defaultEvent);
			Set(onTrigger, "_eventAsset", triggerEvent);
			Set(onCollision, "_eventAsset", collisionEvent);
			onDefault += (sender, args) => heard.AddRange(new[] { sender, args });
			onTrigger += (sender, args) => heard.AddRange(new[] { sender, args });
			onCollision += (sender, args) => heard.AddRange(new[] { sender, args });

			object source = new object();
			TriggerEventArgs triggerArgs = new TriggerEventArgs(new GameObject("Other").AddComponent<Collider>());
			CollisionEventArgs collisionArgs = new CollisionEventArgs(new Collision());
			defaultEvent.Raise(source);
			triggerEvent.Raise(source, triggerArgs);
			collisionEvent.Raise(source, collisionArgs);
			Assert.Equal(new[] { source, EventArgs.Empty, source, triggerArgs, source, collisionArgs }, heard);

			GameObject target = new GameObject("Target");
			GameObject handlerObject = Make("Handler", typeof(HandleEventByGameObjectActivate));
			HandleEventByGameObjectActivate handler = handlerObject.GetComponent<HandleEventByGameObjectActivate>();
			handler._gameObjectToChange = target;
			handler._setActive = false;
			Subscribe(handler, defaultEvent);
			handlerObject.SetActive(true);
			handler.enabled = false;
			defaultEvent.Raise(source);
			Assert.True(target.activeSelf);
			handler.enabled = true;
			defaultEvent.Raise(source);
			Assert.False(target.activeSelf);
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
			Assert.Equal(new object[] { child.GetComponent<SceneRoot>() }, senders);

			AssetEventFilter byAsset = filters.AddComponent<AssetEventFilter>();
			Set(byAsset, "_filterOnSender", asset);
			Assert.True(byAsset.PassesFilter(asset, EventArgs.Empty));
			Assert.False(byAsset.PassesFilter(Asset<DefaultEvent>("Other"), EventArgs.Empty));

			RefEventFilter byRef = filters.AddComponent<RefEventFilter>();
			Set(byRef, "_filterOnSender", child);
			Assert.True(byRef.PassesFilter(child.GetComponent<SceneRoot>(), EventArgs.Empty));
			Assert.False(byRef.PassesFilter(stranger, EventArgs.Empty));

			TagEventFilter byTag = filters.AddComponent<TagEventFilter>();
			Set(byTag, "_filterOnTag", "Player");
			Assert.True(byTag.PassesFilter(parent, EventArgs.Empty));
			Assert.False(byTag.PassesFilter(child, EventArgs.Empty));

			ChildEventFilter byParent = filters.AddComponent<ChildEventFilter>();
			RefGameObjectProxy proxy = filters.AddComponent<RefGameObjectProxy>();
			Set(proxy, "_refGameObj", parent);
			Set(byParent, "_filterIfChildOfThis", proxy);
			Assert.True(byParent.PassesFilter(child, EventArgs.Empty));
			Assert.True(byParent.PassesFilter(parent, EventArgs.Empty));
			Assert.False(byParent.PassesFilter(stranger, EventArgs.Empty));
			Set(byParent, "_eventFilter", byName);
			Assert.False(byParent.PassesFilter(parent, EventArgs.Empty));

			TriggerAmountEventFilter byCount = filters.AddComponent<TriggerAmountEventFilter>();
			Set(byCount, "_numBeforeFilterPasses", 2);
			Assert.Equal(new[] { false, false, true, true }, new[] { 0, 1, 2, 3 }.Select(i => byCount.PassesFilter(child, EventArgs.Empty)));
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
			GameObject source = Make("Source", typeof(RaiseEventOnAwake), typeof(RaiseEventOnStart), typeof(RaiseEventOnEnable), typeof(RaiseEventOnClick), typeof(RaiseEventOnNGUIMessage));
			source.GetComponent<RaiseEventOnAwake>()._eventToRaise = Heard("Awake", heard);
			source.GetComponent<RaiseEventOnStart>()._eventToRaise = Heard("Start", heard);
			source.GetComponent<RaiseEventOnEnable>()._eventToRaise = Heard("Enable", heard);
			source.GetComponent<RaiseEventOnClick>()._eventToRaise = Heard("Up", heard);
			source.GetComponent<RaiseEventOnClick>()._buttonEvent = RaiseEventOnClick.ClickEvent.OnUp;
			source.GetComponent<RaiseEventOnNGUIMessage>()._eventToRaise = Heard("Message", heard);

			source.SetActive(true);
			Frames(2);
			source.SetActive(false);
			source.SetActive(true);
			source.SendMessage("OnMouseDown");
			source.SendMessage("OnMouseUp");
			source.SendMessage("OnMouseUpAsButton");
			source.SendMessage("RaiseEvent");
			Assert.Equal(new[] { "Awake", "Enable", "Start", "Enable", "Up", "Message" }, heard);
		}

		[Fact]
		public void Sources_pass_collisions_and_colliders_and_check_audio_and_zone()
		{
			CollisionEvent hit = Asset<CollisionEvent>("Hit");
			TriggerEvent enter = Asset<TriggerEvent>("Enter"), stay = Asset<TriggerEvent>("Stay");
			List<EventArgs> args = new List<EventArgs>();
			foreach (EventAsset asset in new EventAsset[] { hit, enter, stay })
			{
				EventAsset.Subscribe subscription = new EventAsset.Subscribe();
				Set(subscription, "_eventAsset", asset);
				subscription += (sender, e) => args.Add(e);
			}
			GameObject body = Make("Body", typeof(RaiseEventOnCollisionEnter), typeof(RaiseEventOnTriggerEnter), typeof(RaiseEventOnTriggerStay));
			body.GetComponent<RaiseEventOnCollisionEnter>()._eventToRaise = hit;
			body.GetComponent<RaiseEventOnTriggerEnter>()._eventToRaise = enter;
			body.GetComponent<RaiseEventOnTriggerStay>()._eventToRaise = stay;
			body.SetActive(true);
			Collision collision = new Collision();
			Collider other = new GameObject("Other").AddComponent<Collider>();
			body.SendMessage("OnCollisionEnter", collision);
			body.SendMessage("OnTriggerEnter", other);
			body.SendMessage("OnTriggerStay", other);
			body.SendMessage("OnTriggerStay", other);
			body.SendMessage("OnTriggerExit", other);
			body.SendMessage("OnTriggerStay", other);
			Assert.Equal(4, args.Count);
			Assert.Same(collision, ((CollisionEventArgs)args[0]).collisionInfo);
			Assert.All(args.Skip(1), e => Assert.Same(other, ((TriggerEventArgs)e).collider));

			List<string> heard = new List<string>();
			AudioSource music = new GameObject("Music").AddComponent<AudioSource>();
			music.clip = new AudioClip { length = 1f };
			GameObject watcher = Make("Watcher", typeof(RaiseEventOnAudioPlaying));
			watcher.GetComponent<RaiseEventOnAudioPlaying>()._eventToRaise = Heard("Playing", heard);
			watcher.GetComponent<RaiseEventOnAudioPlaying>()._audioToPlaying = music;
			watcher.SetActive(true);
			music.Play();
			watcher.SetActive(false);
			watcher.SetActive(true);

			Zone zone = Asset<Zone>("Zone");
			Set(zone, "_EventsOnList", Heard("List", heard));
			GameManager.CurrentZoneList = zone;
			GameObject button = Make("ZoneButton", typeof(RaiseEventOnNGUIZone));
			button.GetComponent<RaiseEventOnNGUIZone>()._eventToClear = Heard("Clear", heard);
			button.SetActive(true);
			GameManager.CurrentZoneList = null;
			button.SendMessage("RaiseEvent");
			Assert.Equal(new[] { "Playing", "Clear", "List" }, heard);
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
			RaiseEventOnInputButton.ButtonEventType[] types = { RaiseEventOnInputButton.ButtonEventType.OnDown, RaiseEventOnInputButton.ButtonEventType.OnUp, RaiseEventOnInputButton.ButtonEventType.WhileDown };
			for (int i = 0; i < 3; i++)
			{
				buttons[i]._eventToRaise = Heard(types[i].ToString(), heard);
				buttons[i]._buttonEventType = types[i];
				buttons[i]._buttonName = "Fire";
			}
			input.SetActive(true);

			Host.SetAxis("Horizontal", 0.2f);
			Frames(1);
			Host.SetAxis("Horizontal", -0.5f);
			Frames(2);
			Host.SetAxis("Horizontal", 0f);
			Host.SetButton("Fire", true);
			Frames(2);
			Host.SetButton("Fire", false);
			Frames(2);
			Assert.Equal(new[] { "Axis", "Axis", "OnDown", "WhileDown", "WhileDown", "OnUp" }, heard);
		}

		[Fact]
		public void Level_sources_raise_for_the_levels_they_filter()
		{
			Host.Levels = new[] { "Menu", "Map" };
			List<string> heard = new List<string>();
			GameObject levels = Make("Levels", typeof(RaiseEventOnLevelWasLoaded), typeof(RaiseEventOnLevelWasLoaded), typeof(RaiseEventOnLevelWasLoaded));
			RaiseEventOnLevelWasLoaded[] sources = levels.transform.GetComponentsInChildren<RaiseEventOnLevelWasLoaded>();
			sources[0]._eventToRaise = Heard("Any", heard);
			sources[1]._eventToRaise = Heard("Only", heard);
			sources[1]._filterType = RaiseEventOnLevelWasLoaded.WhenToExecute.FilterLevelLoaded;
			sources[1]._filterLevels = new[] { 1 };
			sources[2]._eventToRaise = Heard("Except", heard);
			sources[2]._filterType = RaiseEventOnLevelWasLoaded.WhenToExecute.NonFilterLevelLoaded;
			sources[2]._filterLevels = new[] { 1 };
			levels.SetActive(true);
			Object.DontDestroyOnLoad(levels);

			Application.LoadLevel("Map");
			Frames(1);
			Application.LoadLevelAdditive("Menu");
			Frames(1);
			Assert.Equal(new[] { "Any", "Only", "Any", "Except" }, heard);

			heard.Clear();
			foreach (string sceneName in new[] { "MAP", "Menu" })
			{
				SceneRoot root = new GameObject("Root").AddComponent<SceneRoot>();
				root._sceneName = sceneName;
				GameObject check = Make("Check", typeof(RaiseEventIfSceneIsLoadedLevel));
				check.GetComponent<RaiseEventIfSceneIsLoadedLevel>()._eventToRaise = Heard(sceneName, heard);
				check.GetComponent<RaiseEventIfSceneIsLoadedLevel>()._sceneToCheck = root;
				check.SetActive(true);
			}
			Frames(1);
			Assert.Equal(new[] { "MAP" }, heard);
		}

		[Fact]
		public void Handlers_switch_tagged_objects_behaviours_states_and_objects()
		{
			DefaultEvent asset = Asset<DefaultEvent>("Switch");
			GameObject tagged = new GameObject("Tagged") { tag = "Enemy" }, hidden = new GameObject("Hidden") { tag = "Enemy" };
			foreach (GameObject enemy in new[] { tagged, hidden })
			{
				enemy.AddComponent<Collider>();
				enemy.AddComponent<Renderer>();
			}
			hidden.SetActive(false);
			GameObject machine = new GameObject("Machine");
			GameObject state = new GameObject("State");
			state.transform.parent = machine.transform;
			GameObject target = new GameObject("Target");
			Recorder enabled = new GameObject("Enabled").AddComponent<Recorder>(), toggled = new GameObject("Toggled").AddComponent<Recorder>();
			toggled.enabled = false;

			GameObject handlers = Make("Handlers", typeof(HandleEventByActivateColliderTag), typeof(HandleEventByActivateRenderTag), typeof(HandleEventByBehaviourEnable),
				typeof(HandleEventByBehaviourEnableTog), typeof(HandleEventByChangeState), typeof(HandleEventByGameObjectActivate));
			foreach (MonoBehaviour handler in handlers.transform.GetComponentsInChildren<MonoBehaviour>()) Subscribe(handler, asset);
			handlers.GetComponent<HandleEventByActivateColliderTag>()._TagName = "Enemy";
			handlers.GetComponent<HandleEventByActivateColliderTag>()._setActive = false;
			handlers.GetComponent<HandleEventByActivateRenderTag>()._TagName = "Enemy";
			handlers.GetComponent<HandleEventByActivateRenderTag>()._setActive = false;
			handlers.GetComponent<HandleEventByBehaviourEnable>()._componentToChange = enabled;
			handlers.GetComponent<HandleEventByBehaviourEnable>()._setEnable = false;
			handlers.GetComponent<HandleEventByBehaviourEnableTog>()._componentToChange = toggled;
			handlers.GetComponent<HandleEventByChangeState>()._stateMachineToChange = machine.AddComponent<StateMachine>();
			handlers.GetComponent<HandleEventByChangeState>()._newState = state;
			handlers.GetComponent<HandleEventByGameObjectActivate>()._gameObjectToChange = target;
			handlers.GetComponent<HandleEventByGameObjectActivate>()._setActive = false;
			handlers.SetActive(true);

			asset.Raise(this);
			Assert.False(tagged.collider.enabled);
			Assert.False(tagged.renderer.enabled);
			Assert.True(hidden.collider.enabled && hidden.renderer.enabled);
			Assert.False(enabled.enabled);
			Assert.True(toggled.enabled);
			Assert.Same(state, machine.GetComponent<StateMachine>()._activeState);
			Assert.False(target.activeSelf);
			asset.Raise(this);
			Assert.False(toggled.enabled);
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
			GameObject parent = new GameObject("Parent"), prefab = new GameObject("Prefab");
			parent.transform.position = new Vector3(10f, 0f, 0f);
			prefab.transform.position = new Vector3(1f, 2f, 3f);
			PlayerPrefs.SetInt("Coins", 3);

			GameObject handlers = Make("Handlers", typeof(HandleEventByDestroyObject), typeof(HandleEventByPlayAnimation), typeof(HandleEventByPlayAudio),
				typeof(HandleEventByResetPlayerPrefs), typeof(HandleEventBySendMessage), typeof(HandleEventBySpawnPrefab));
			foreach (MonoBehaviour handler in handlers.transform.GetComponentsInChildren<MonoBehaviour>()) Subscribe(handler, asset);
			handlers.GetComponent<HandleEventByDestroyObject>()._targetObject = doomed;
			handlers.GetComponent<HandleEventByPlayAnimation>()._animationToPlay = animation;
			handlers.GetComponent<HandleEventByPlayAnimation>()._demoSpeed = 2f;
			handlers.GetComponent<HandleEventByPlayAudio>()._audioToPlay = sound;
			HandleEventBySendMessage sender = handlers.GetComponent<HandleEventBySendMessage>();
			sender._targetGameObject = receiver.gameObject;
			sender._targetFunction = "Ping";
			HandleEventBySpawnPrefab spawner = handlers.GetComponent<HandleEventBySpawnPrefab>();
			spawner._prefabToSpawn = prefab;
			spawner._prefabParent = handlers.AddComponent<RefGameObjectProxy>();
			Set(spawner._prefabParent, "_refGameObj", parent);
			handlers.SetActive(true);

			asset.Raise(this);
			Assert.True(doomed);
			Frames(1);
			Assert.False(doomed);
			Assert.Equal(2f, animation["Wave"].speed);
			Assert.True(animation.isPlaying);
			Assert.True(sound.isPlaying);
			Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
			Assert.Equal(new[] { 1, 0 }, new[] { receiver.pings, below.pings });
			Assert.Equal(new Vector3(1f, 2f, 3f), parent.transform.GetChild(0).localPosition);

			sender._broadcast = true;
			spawner._keepLocalPosition = false;
			asset.Raise(this);
			Assert.False(animation.isPlaying);
			Assert.Equal(new[] { 2, 1 }, new[] { receiver.pings, below.pings });
			Assert.Equal(new Vector3(-9f, 2f, 3f), parent.transform.GetChild(1).localPosition);
		}

		[Fact]
		public void LoadLevel_handlers_load_in_all_four_forms()
		{
			Host.Levels = new[] { "Menu", "Map" };
			List<string> heard = new List<string>();
			GameObject loader = Make("Loader", typeof(HandleEventByLoadLevel), typeof(HandleEventByLoadLevel), typeof(HandleEventByLoadLevel), typeof(HandleEventByLoadLevel),
				typeof(RaiseEventOnLevelWasLoaded), typeof(DontDestroyOnLoad));
			loader.GetComponent<RaiseEventOnLevelWasLoaded>()._eventToRaise = Heard("Loaded", heard);
			HandleEventByLoadLevel[] handlers = loader.transform.GetComponentsInChildren<HandleEventByLoadLevel>();
			DefaultEvent[] assets = new DefaultEvent[4];
			for (int i = 0; i < 4; i++)
			{
				assets[i] = Asset<DefaultEvent>("Load" + i);
				Subscribe(handlers[i], assets[i]);
				handlers[i]._levelName = i % 2 == 0 ? "Map" : "Menu";
				handlers[i]._additive = i < 2;
				handlers[i]._async = i % 2 == 1;
			}
			loader.SetActive(true);
			GameObject scenery = new GameObject("Scenery");
			string before = Application.loadedLevelName;

			assets[0].Raise(this);
			Frames(1);
			assets[1].Raise(this);
			Frames(1);
			Assert.True(scenery);
			Assert.Equal(before, Application.loadedLevelName);
			assets[2].Raise(this);
			Frames(1);
			Assert.False(scenery);
			Assert.True(loader);
			Assert.Equal("Map", Application.loadedLevelName);
			assets[3].Raise(this);
			Frames(1);
			Assert.Equal("Menu", Application.loadedLevelName);
			Assert.Equal(4, heard.Count);
		}
	}
}

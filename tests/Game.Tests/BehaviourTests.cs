/*
 * Drives the behaviour components through the shared scene helpers. Each test builds objects, sets
 * their fields directly or by reflection, activates them, then steps frames or sends messages. It
 * then checks active flags, ping counts, saved prefs, or whether objects still exist. Child
 * parents a new object through Transform.parent, which keeps the world position.
 */
using System;
using System.Collections.Generic;
using SydeLin;
using SydeLin.EventSystem;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BehaviourTests : SceneTest
	{
		static GameObject Child(GameObject parent, string name)
		{
			GameObject child = new GameObject(name);
			child.transform.parent = parent.transform;
			return child;
		}

		[Fact]
		public void StateMachine_leaves_only_the_chosen_child_active()
		{
			GameObject root = Make("Machine", typeof(StateMachine), typeof(Recorder));
			GameObject a = Child(root, "A"), b = Child(root, "B");
			StateMachine machine = root.GetComponent<StateMachine>();
			machine._activeState = b;
			DefaultEvent ping = Asset<DefaultEvent>("Ping");
			HandleEventBySendMessage sender = b.AddComponent<HandleEventBySendMessage>();
			Subscribe(sender, ping);
			sender._targetGameObject = root;
			sender._targetFunction = "Ping";
			root.SetActive(true);
			// The extra off and on before the raise checks that re-enabling does not double the
			// handler: one raise must give exactly one ping.
			root.SetActive(false);
			root.SetActive(true);
			ping.Raise(this);
			Assert.Equal(1, root.GetComponent<Recorder>().pings);
			Assert.False(a.activeSelf);
			Assert.True(b.activeSelf);

			machine.SetState(a);
			Assert.True(a.activeSelf);
			Assert.False(b.activeSelf);
			// A null state leaves every child inactive.
			machine.SetState(null);
			Assert.False(a.activeSelf || b.activeSelf);

			// A state that is not a child is logged in a debug build, and the switch still goes ahead.
			Host.DebugBuild = true;
			GameObject outsider = new GameObject("Outsider");
			outsider.SetActive(false);
			Assert.Contains("Incorrect use of SetState", Console(() => machine.SetState(outsider)));
			Assert.True(outsider.activeSelf);
		}

		[Fact]
		public void SavedStateMachine_saves_the_chosen_index_and_restores_it_when_enabled()
		{
			GameObject root = Make("Saved", typeof(SavedStateMachine));
			GameObject a = Child(root, "A"), b = Child(root, "B");
			SavedStateMachine machine = root.GetComponent<SavedStateMachine>();
			Set(machine, "_playerPrefsKey", "state");
			// Rebuilding records the children in order, A then B, so choosing B saves its index,
			// 1.
			machine.RebuildSerializationTable();
			Assert.Equal(new[] { a, b }, Get<List<GameObject>>(machine, "_serializedChildList"));
			root.SetActive(true);

			machine.SetState(b);
			Assert.Equal(1, PlayerPrefs.GetInt("state"));
			machine.enabled = false;
			machine._activeState = a;
			// Re-enabling reads the saved index back, which overrides the A assigned while the
			// machine was disabled.
			machine.enabled = true;
			Assert.Same(b, machine._activeState);
			Assert.False(a.activeSelf);
			Assert.True(b.activeSelf);
		}

		[Fact]
		public void SetActive_sends_its_message_then_sets_the_target_after_the_delay()
		{
			GameObject target = new GameObject("Target");
			Recorder receiver = new GameObject("Receiver").AddComponent<Recorder>();
			GameObject timer = Make("Timer", typeof(SydeLin.Behaviours.SetActive));
			SydeLin.Behaviours.SetActive setActive = timer.GetComponent<SydeLin.Behaviours.SetActive>();
			setActive._targetGameObject = target;
			setActive._delay = 0.5f;
			setActive._sendMessageOnDelayEnd = true;
			setActive._sendMessageTarget = receiver.gameObject;
			setActive._sendMessageText = "Ping";
			setActive._setActive = false;
			timer.SetActive(true);

			// The test expects 20 frames to fall short of the 0.5 second delay and 26 to pass it.
			// The message and the deactivation both come at the end of the delay.
			Frames(20);
			Assert.True(target.activeSelf);
			Assert.Equal(0, receiver.pings);
			Frames(6);
			Assert.False(target.activeSelf);
			Assert.Equal(1, receiver.pings);
		}

		/// <summary>
		/// Builds the nested PlatformGameObjectPair array by reflection from alternating platform
		/// and object arguments. The integer division drops an odd trailing argument. One frame is
		/// stepped so the chooser can act before the caller checks.
		/// </summary>
		static GameObject Chooser(GameObject fallback, params object[] platformsAndObjects)
		{
			GameObject chooser = Make("Chooser", typeof(CrossPlatformGameObject));
			ReflectedType reflected = new ReflectedType(typeof(CrossPlatformGameObject), chooser.GetComponent<CrossPlatformGameObject>());
			Type pairType = reflected.GetNestedType("PlatformGameObjectPair");
			Array pairs = Array.CreateInstance(pairType, platformsAndObjects.Length / 2);
			for (int i = 0; i < pairs.Length; i++)
			{
				ReflectedType pair = ReflectedType.CreateFromType(pairType);
				pair.SetFieldValue("platform", platformsAndObjects[2 * i]);
				pair.SetFieldValue("gameObject", platformsAndObjects[2 * i + 1]);
				pairs.SetValue(pair.GetInstance(), i);
			}
			reflected.SetFieldValue("platformToGameObject", pairs);
			reflected.SetFieldValue("defaultOnMissingMatch", fallback);
			chooser.SetActive(true);
			Frames(1);
			return chooser;
		}

		[Fact]
		public void CrossPlatformGameObject_keeps_the_running_platforms_object_or_the_default()
		{
			Host.Platform = RuntimePlatform.Android;
			GameObject android = new GameObject("Android"), iPhone = new GameObject("iPhone"), fallback = new GameObject("Default");
			Chooser(fallback, RuntimePlatform.Android, android, RuntimePlatform.IPhonePlayer, iPhone);
			// These use the objects' bool conversion, so they check which objects still exist. The
			// test expects every object except the one chosen to be destroyed.
			Assert.True(android);
			Assert.False(iPhone);
			Assert.False(fallback);

			Host.Platform = RuntimePlatform.WindowsPlayer;
			android = new GameObject("Android");
			fallback = new GameObject("Default");
			Chooser(fallback, RuntimePlatform.Android, android);
			Assert.False(android);
			Assert.True(fallback);
		}

		[Fact]
		public void DontDestroyOnLoad_keeps_its_object_through_a_level_load()
		{
			GameObject kept = Make("Kept", typeof(DontDestroyOnLoad));
			GameObject child = Child(kept, "Child");
			GameObject other = new GameObject("Other");
			kept.SetActive(true);

			Application.LoadLevel("Next");
			Frames(1);
			Assert.True(kept);
			Assert.True(child);
			// Only the DontDestroyOnLoad object and its child survive the load.
			Assert.False(other);
			Assert.Equal("Next", Application.loadedLevelName);
		}

		[Fact]
		public void TriggersTouchingList_counts_colliders_between_enter_and_exit()
		{
			GameObject area = Make("Area", typeof(TriggersTouchingList));
			area.SetActive(true);
			TriggersTouchingList list = area.GetComponent<TriggersTouchingList>();
			Collider a = new GameObject("A").AddComponent<Collider>(), b = new GameObject("B").AddComponent<Collider>();

			area.SendMessage("OnTriggerEnter", a);
			area.SendMessage("OnTriggerEnter", b);
			area.SendMessage("OnTriggerExit", a);
			// Enter adds a collider and exit removes it, so after A leaves only B remains.
			Assert.Equal(1, list.NumTouching());
			Assert.Equal(new[] { b }, list.GetAllTouching());
			list.enabled = false;
			// Disabling the component empties the list.
			Assert.Equal(0, list.NumTouching());
		}

		[Fact]
		public void GameObjectProxies_convert_to_their_referenced_or_found_object()
		{
			GameObject target = new GameObject("Target");
			GameObject holder = Make("Proxies", typeof(RefGameObjectProxy), typeof(SlowFindGameObjectProxy));
			RefGameObjectProxy byRef = holder.GetComponent<RefGameObjectProxy>();
			SlowFindGameObjectProxy byName = holder.GetComponent<SlowFindGameObjectProxy>();
			Set(byRef, "_refGameObj", target);
			Set(byName, "_findName", "Target");
			Assert.Same(target, (GameObject)byRef);
			Assert.Same(target, (GameObject)byName);

			target.SetActive(false);
			// The name lookup no longer finds Target once it is inactive, so the by-name proxy
			// converts to null.
			Assert.Null((GameObject)byName);
		}

		[Fact]
		public void ReflectedType_reads_static_fields_and_creates_from_a_type()
		{
			Assert.Equal(new Vector3(10f, 10f, 1f), new ReflectedType(typeof(GPSTransform)).GetFieldValue<Vector3>("GPSToWorldScale"));
			Assert.IsType<EditorUtilityEx>(ReflectedType.CreateFromType(typeof(EditorUtilityEx)).GetInstance());
			// Static fields are read with no instance. A nested type that does not exist gives
			// null.
			Assert.Null(new ReflectedType(typeof(CrossPlatformGameObject)).GetNestedType("Missing"));
		}
	}
}

/*
 * Tests HUD and input components that work frame by frame: stat labels formatting counters, a
 * delayed label with sound, the shared AudioManager source, a one-finger scroll with bounds, axis
 * zoom within limits, and a viewport camera fitted between two markers. Each test builds an
 * inactive object with Make, wires the component fields, activates it and then steps Frames, so
 * results are read only after those frames have run.
 */
using SydeLin;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class HudTests : SceneTest
	{
		[Fact]
		public void Stat_labels_show_their_counters()
		{
			GameObject hud = Make("HUD", typeof(StatCounter), typeof(StatCounter), typeof(StatCounter), typeof(StatCounter),
				typeof(UILabel), typeof(UILabel), typeof(UILabel), typeof(StatLabel), typeof(TimeStatLabel), typeof(AvgPaceStatLabel));
			// The assertions rely on these arrays following the order of the types passed to Make.
			StatCounter[] counters = hud.transform.GetComponentsInChildren<StatCounter>();
			UILabel[] labels = hud.transform.GetComponentsInChildren<UILabel>();
			counters[0].Value = 12.6f;
			counters[1].Value = 3725f;
			counters[2].Value = 600f;
			counters[3].Value = 2f;
			StatLabel stat = hud.GetComponent<StatLabel>();
			stat._label = labels[0];
			stat._statCounter = counters[0];
			// "#0." rounds 12.6 to 13 with no decimals.
			stat._format = "#0.";
			hud.GetComponent<TimeStatLabel>()._label = labels[1];
			hud.GetComponent<TimeStatLabel>()._statCounter = counters[1];
			AvgPaceStatLabel pace = hud.GetComponent<AvgPaceStatLabel>();
			pace._label = labels[2];
			pace._timeStatCounter = counters[2];
			pace._distanceStatCounter = counters[3];
			hud.SetActive(true);

			Frames(1);
			// 3725 s is shown as 01:02:05. 600 s over a distance of 2 gives 300 s per unit, shown
			// as 00:05:00.
			Assert.Equal(new[] { "13", "01:02:05", "00:05:00" }, new[] { labels[0].text, labels[1].text, labels[2].text });
			// A zero distance must show 00:00:00 instead of dividing by zero.
			counters[3].Value = 0f;
			Frames(1);
			Assert.Equal("00:00:00", labels[2].text);
		}

		[Fact]
		public void DelayLabel_hides_its_label_until_the_delay_has_passed()
		{
			GameObject banner = Make("Banner", typeof(UILabel), typeof(AudioSource), typeof(DelayLabel));
			DelayLabel delay = banner.GetComponent<DelayLabel>();
			delay._delay = 1f;
			delay._clip = banner.GetComponent<AudioSource>();
			delay._clip.clip = new AudioClip { length = 1f };
			delay._audioPlay = true;
			banner.SetActive(true);

			// 45 frames of 0.02 s is 0.9 s, still under the 1 s delay, so alpha stays 0. Ten more
			// frames pass 1 s, the label shows and the clip plays.
			banner.SendMessage("StartDelay");
			Frames(45);
			Assert.Equal(0f, banner.GetComponent<UILabel>().alpha);
			Frames(10);
			Assert.Equal(1f, banner.GetComponent<UILabel>().alpha);
			Assert.True(delay._clip.isPlaying);
		}

		[Fact]
		public void AudioManager_plays_through_one_global_source()
		{
			// The shared source is read from the private static _AudioSource field through
			// ReflectedType.
			AudioSource source = new ReflectedType(typeof(AudioManager)).GetFieldValue<AudioSource>("_AudioSource");
			AudioClip first = new AudioClip { length = 1f }, second = new AudioClip { length = 1f };
			AudioManager.PlayNewSound(first);
			// PlayIfAvailable leaves the source alone while first is still playing, whereas
			// PlayNewSound replaces the clip regardless.
			AudioManager.PlayIfAvailable(second);
			Assert.Same(first, source.clip);
			AudioManager.PlayNewSound(second);
			Assert.Same(second, source.clip);
			Assert.True(source.isPlaying);

			// 60 frames is 1.2 s, past the 1 s clip length, so the source is free and
			// PlayIfAvailable takes first.
			Frames(60);
			AudioManager.PlayIfAvailable(first);
			Assert.Same(first, source.clip);
			AudioManager.SetClipLocation(new Vector3(1f, 2f, 3f));
			Assert.Equal(new Vector3(1f, 2f, 3f), source.transform.position);
		}

		[Fact]
		public void TranslateOnAxisScroll_drags_with_one_finger_between_its_bounds()
		{
			GameObject list = Make("List", typeof(HandleEventByScrollDrag), typeof(TranslateOnAxisScroll));
			GameObject content = new GameObject("Content");
			content.transform.localPosition = new Vector3(5f, 0f, 0f);
			TranslateOnAxisScroll scroll = list.GetComponent<TranslateOnAxisScroll>();
			scroll._targetTransform = content.transform;
			scroll._DragSpeeds = 2f;
			list.GetComponent<HandleEventByScrollDrag>()._minY = 50f;
			list.SetActive(true);

			Touch moved = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0f, 10f) };
			// Two touches in one frame move nothing. The next frame's single touch moves y by 10
			// times speed 2, which is 20.
			Host.SetTouches(moved, moved);
			Frames(1);
			Host.SetTouches(moved);
			Frames(1);
			Assert.Equal(new Vector3(5f, 20f, 0f), content.transform.localPosition);
			// Two more frames end with y held at the _minY of 50 and x at 0.
			Frames(2);
			Assert.Equal(new Vector3(0f, 50f, 0f), content.transform.localPosition);
			Host.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0f, -100f) });
			Frames(1);
			Assert.Equal(new Vector3(0f, -100f, 0f), content.transform.localPosition);
		}

		[Fact]
		public void ZoomOnAxisMove_zooms_with_the_axis_within_its_limits()
		{
			GameObject view = Make("View", typeof(Camera), typeof(ZoomOnAxisMove));
			ZoomOnAxisMove zoom = view.GetComponent<ZoomOnAxisMove>();
			zoom._targetCamera = view.transform.camera;
			zoom._zoomSpeed = 0.5f;
			view.transform.camera.orthographicSize = 1f;
			view.SetActive(true);

			// Axis 0.4 times speed 0.5 adds 0.2 per frame, so 1 becomes 1.2. Five more frames
			// would reach 2.2, but the size stops at 2.
			Host.SetAxis("Mouse ScrollWheel", 0.4f);
			Frames(1);
			Assert.Equal(1.2f, view.transform.camera.orthographicSize, 5);
			Frames(5);
			Assert.Equal(2f, view.transform.camera.orthographicSize);
			// A large negative axis drives the size down to its lower limit of 0.5.
			Host.SetAxis("Mouse ScrollWheel", -10f);
			Frames(1);
			Assert.Equal(0.5f, view.transform.camera.orthographicSize);
		}

		[Fact]
		public void UIViewport_covers_the_screen_area_between_its_markers()
		{
			GameObject main = new GameObject("Main") { tag = "MainCamera" };
			main.AddComponent<Camera>();
			main.transform.position = new Vector3(0f, 0f, -10f);
			GameObject viewport = Make("Viewport", typeof(UIViewport));
			UIViewport ui = viewport.GetComponent<UIViewport>();
			ui.topLeft = new GameObject("TopLeft").transform;
			ui.topLeft.position = new Vector3(-5f, 2.5f, 0f);
			ui.bottomRight = new GameObject("BottomRight").transform;
			ui.bottomRight.position = new Vector3(5f, -2.5f, 0f);
			ui.fullSize = 2f;
			viewport.SetActive(true);

			Frames(1);
			// The markers at x -5..5 and y -2.5..2.5, seen from the main camera at z -10, map to a
			// rect 0.75 wide and 0.5 high starting at (0.125, 0.25) in screen fractions.
			Assert.Equal(new Rect(0.125f, 0.25f, 0.75f, 0.5f), viewport.transform.camera.rect);
			Assert.Equal(1f, viewport.transform.camera.orthographicSize);
		}
	}
}

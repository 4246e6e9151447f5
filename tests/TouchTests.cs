/*
 * Checks TouchManager, which turns frames of touches into flicks and gestures and offers them,
 * along with forwarded taps and drags, to listeners in priority order. It also checks
 * DetectTouchMovement, which measures drags, pinches and turns from Input.touches. Listener
 * records each event it gets in a shared log and returns a fixed answer, and an answer of true
 * stops the event from reaching lower-priority listeners. Stroke drives one finger through a path
 * frame by frame, so each test controls what the manager sees.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TouchTests : GameTest
{
	/// <summary>
	/// Logs each event as its name, the event and its arguments; OnTouch only counts and does not
	/// log.
	/// </summary>
	class Listener
	{
		List<string> log;
		string name;
		bool answer;
		public int touches = 0;

		public Listener(List<string> log, string name, bool answer)
		{
			this.log = log;
			this.name = name;
			this.answer = answer;
		}

		bool Log(string what)
		{
			log.Add(name + " " + what);
			return answer;
		}

		public bool OnTouch() { touches++; return answer; }
		public bool OnFlick(int intFingers, Vector2 vecPosition, int intDirection, int intMagnatude) { return Log("flick " + intFingers + " " + vecPosition + " " + intDirection + " " + intMagnatude); }
		public bool OnGesture(string gesture) { return Log("gesture " + gesture); }
		public bool OnTap(int intFingers, Vector2 vecPosition) { return Log("tap " + intFingers + " " + vecPosition); }
		public bool OnDragStartPossibility(Vector2 vecPosition) { return Log("possible " + vecPosition); }
		public bool OnDragStart(Vector2 vecPosition) { return Log("start " + vecPosition); }
		public bool OnDrag(Vector2 vecPosition) { return Log("drag " + vecPosition); }
		public bool OnDragEnd(Vector2 vecPosition) { return Log("end " + vecPosition); }
	}

	TouchManager manager;
	List<string> log = new List<string>();

	// The game's loading code unblocks the manager once the scene has started.
	public TouchTests()
	{
		// The UI skip flag is cleared, one frame lets the manager start, and then it is unblocked
		// and given a frame before any test input.
		UIManager.instance.fuckingSkipUpdateThisFrame = false;
		manager = new GameObject("TouchManager").AddComponent<TouchManager>();
		Frame();
		TouchManager.instance.SetBlock(false);
		Frame();
	}

	// One finger through the points: down, moves, up; then the screen is left alone.
	void Stroke(params float[] xy)
	{
		// The first point is Began, the last is Ended and those between are Moved; called with no
		// points, it only runs the three idle frames that follow each stroke.
		int n = xy.Length / 2;
		for (int i = 0; i < n; i++)
			Frame(Finger(0, i == 0 ? TouchPhase.Began : i == n - 1 ? TouchPhase.Ended : TouchPhase.Moved, xy[2 * i], xy[2 * i + 1]));
		Frame();
		Frame();
		Frame();
	}

	[Fact]
	public void SwipeGivesFlickToListenersHighestPriorityFirstUntilOneAnswersTrue()
	{
		Listener low = new Listener(log, "low", false);
		Listener mid = new Listener(log, "mid", true);
		manager.AddListener(1, low);
		manager.AddListener(5, new Listener(log, "high", false));
		manager.AddListener(3, mid);

		// Listeners are asked in priority order 5, 3, then 1; mid answers true, so low never sees
		// the flick and never gets a touch. The flick carries one finger, the start point,
		// direction 7 for rightward and magnitude 200, the length of the whole stroke.
		Stroke(100, 300, 150, 300, 200, 300, 250, 300, 300, 300);
		Assert.Equal(new[] { "high flick 1 (100, 300) 7 200", "mid flick 1 (100, 300) 7 200" }, log);
		Assert.True(low.touches == 0 && mid.touches > 0);

		// With mid released, the upward flick passes high and reaches low; upward is direction 1
		// and the length is 100.
		manager.ReleaseListener(mid);
		log.Clear();
		Stroke(300, 100, 300, 150, 300, 200);
		Assert.Equal(new[] { "high flick 1 (300, 100) 1 100", "low flick 1 (300, 100) 1 100" }, log);
	}

	[Fact]
	public void FlickMagnitudeIsTheWholeStrokeAndMustExceed15()
	{
		manager.AddListener(0, new Listener(log, "l", false));

		// Moving right by 20 gives magnitude 20; moving left by 15 does not exceed 15 and is not
		// reported at all.
		Stroke(100, 100, 120, 100);
		Stroke(100, 100, 85, 100);

		Assert.Equal(new[] { "l flick 1 (100, 100) 7 20" }, log);
	}

	[Fact]
	public void LongerStrokeGivesGesture()
	{
		manager.AddListener(0, new Listener(log, "l", false));

		// Right, up, then left; the string leaves out its first direction.
		Stroke(100, 100, 150, 100, 200, 100, 250, 100, 300, 100, 300, 150, 300, 200, 300, 250, 300, 300, 250, 300, 200, 300, 150, 300, 100, 300);

		// Read with the flick numbering, 1 is up and 3 is left, so 13 is the path after its
		// rightward start.
		Assert.Equal(new[] { "l gesture 13" }, log);

		// A long straight run keeps one sample of it: right, then up.
		log.Clear();
		Stroke(100, 100, 150, 100, 200, 100, 250, 100, 300, 100, 350, 100, 400, 100, 400, 150, 400, 200, 400, 250, 400, 300);
		Assert.Equal(new[] { "l gesture 1" }, log);

		// Right, a short corner, then left: the corner's samples drop out one after the other.
		log.Clear();
		Stroke(100, 100, 150, 100, 200, 100, 250, 100, 250, 150, 200, 150, 150, 150, 100, 150, 50, 150, 0, 150);
		Assert.Equal(new[] { "l gesture 3" }, log);
	}

	[Fact]
	public void NothingIsReportedWhileBlockedOrLoading()
	{
		manager.AddListener(0, new Listener(log, "l", false));

		// While blocked, and while a scene load has started, strokes give nothing; during the load
		// TouchManager.instance reads null, and it comes back once the flag is cleared.
		manager.SetBlock(true);
		Stroke(100, 100, 200, 100);
		manager.SetBlock(false);

		SceneLoadFunctions.LoadStarted = true;
		Assert.Null(TouchManager.instance);
		Stroke(100, 100, 200, 100);
		SceneLoadFunctions.LoadStarted = false;

		Assert.Empty(log);
		Assert.Same(manager, TouchManager.instance);
	}

	[Fact]
	public void ForwardedEventsReachListenersAndDragsSkipTheUIsFrame()
	{
		manager.AddListener(0, new Listener(log, "l", false));

		manager.OnTap(2, new Vector2(5, 6));
		manager.OnDragStartPossibility(new Vector2(1, 1));
		manager.OnDragStart(new Vector2(1, 1));
		manager.OnDrag(new Vector2(2, 2));
		manager.OnDragEnd(new Vector2(3, 3));
		// With the UI skip flag set, the drag possibility, start and drag events are held back,
		// but the drag end still arrives.
		UIManager.instance.fuckingSkipUpdateThisFrame = true;
		manager.OnDragStartPossibility(new Vector2(4, 4));
		manager.OnDragStart(new Vector2(4, 4));
		manager.OnDrag(new Vector2(4, 4));
		manager.OnDragEnd(new Vector2(4, 4));

		Assert.Equal(new[] { "l tap 2 (5, 6)", "l possible (1, 1)", "l start (1, 1)", "l drag (2, 2)", "l end (3, 3)", "l end (4, 4)" }, log);
	}

	[Fact]
	public void TouchFromUIManagerWithClearFlagDropsTheStroke()
	{
		Listener l = new Listener(log, "l", false);
		manager.AddListener(0, l);

		Frame(Finger(0, TouchPhase.Began, 100, 100));
		Frame(Finger(0, TouchPhase.Moved, 200, 100));
		// A false flag leaves the stroke running, so the flick still spans 100 to 250 for a
		// magnitude of 150.
		manager.OnTouchFromUIManager(false);
		Frame(Finger(0, TouchPhase.Ended, 250, 100));
		Stroke();
		Assert.Equal(new[] { "l flick 1 (100, 100) 7 150" }, log);

		log.Clear();
		Frame(Finger(0, TouchPhase.Began, 100, 100));
		Frame(Finger(0, TouchPhase.Moved, 200, 100));
		// A true flag drops the stroke; counting 3 touch frames plus the forwarded touch in each
		// half gives the 8 below.
		manager.OnTouchFromUIManager(true);
		Frame(Finger(0, TouchPhase.Ended, 250, 100));
		Stroke();
		Assert.Empty(log);
		// One a touch each frame, and one each forwarded touch.
		Assert.Equal(8, l.touches);
	}

	[Fact]
	public void StrokeCancelledWhileTrackingIsDropped()
	{
		manager.AddListener(0, new Listener(log, "l", false));

		Frame(Finger(0, TouchPhase.Began, 100, 300));
		Frame(Finger(0, TouchPhase.Moved, 160, 300));
		Frame(Finger(0, TouchPhase.Moved, 220, 300));
		// A cancel ends the stroke with no event, and the next stroke is measured on its own, from
		// 100 to 200.
		Frame(Finger(0, TouchPhase.Canceled, 250, 300));
		Stroke();
		Assert.Empty(log);

		Stroke(100, 100, 150, 100, 200, 100);
		Assert.Equal(new[] { "l flick 1 (100, 100) 7 100" }, log);
	}

	[Fact]
	public void LevenshteinDistance()
	{
		// Each insert, delete or substitution costs one: 715 to 75 is one deletion, 13 to 31 takes
		// two substitutions because a swap is not a single step, and an empty string costs the
		// other string's length.
		Assert.Equal(1, manager.LevenshteinDistance("715", "75"));
		Assert.Equal(3, manager.LevenshteinDistance("kitten", "sitting"));
		Assert.Equal(2, manager.LevenshteinDistance("13", "31"));
		Assert.Equal(3, manager.LevenshteinDistance("", "751"));
		Assert.Equal(2, manager.LevenshteinDistance("75", ""));
	}

	[Fact]
	public void OneFingerDragIsMeasuredEachFrameAboveTwoPixels()
	{
		// Calculate reads Input.touches directly, so the test sets touches without running a
		// frame.
		Input.touches = new[] { Finger(0, TouchPhase.Began, 100, 100) };
		DetectTouchMovement.Calculate();
		Input.touches = new[] { Finger(0, TouchPhase.Moved, 110, 100) };
		DetectTouchMovement.Calculate();
		Assert.True(DetectTouchMovement.isDrag);
		Assert.Equal(new Vector2(10, 0), DetectTouchMovement.dragDelta);

		// A move of (1, 1) is about 1.41 pixels, under the threshold, so the delta reads zero.
		Input.touches = new[] { Finger(0, TouchPhase.Moved, 111, 101) };
		DetectTouchMovement.Calculate();
		Assert.Equal(Vector2.zero, DetectTouchMovement.dragDelta);

		Input.touches = new[] { Finger(0, TouchPhase.Ended, 111, 101) };
		DetectTouchMovement.Calculate();
		Assert.False(DetectTouchMovement.isDrag);
	}

	[Fact]
	public void TwoFingersGivePinchAndTurn()
	{
		Input.touches = new[] { Finger(0, TouchPhase.Began, 100, 100), Finger(1, TouchPhase.Began, 200, 100) };
		DetectTouchMovement.Calculate();
		// The fingers spread from 100 to 120 apart around a fixed center of (150, 100), with no
		// turn.
		Input.touches = new[] { Finger(0, TouchPhase.Moved, 90, 100), Finger(1, TouchPhase.Moved, 210, 100) };
		DetectTouchMovement.Calculate();
		Assert.True(DetectTouchMovement.isPinch);
		Assert.Equal(120f, DetectTouchMovement.pinchDistance);
		Assert.Equal(20f, DetectTouchMovement.pinchDistanceDelta);
		Assert.Equal(new Vector2(150, 100), DetectTouchMovement.pinchCenterPos);
		Assert.Equal(0f, DetectTouchMovement.turnAngleDelta);

		// A quarter of a half turn, counter-clockwise: 45 degrees, scaled by pi/2.
		Input.touches = new[] { Finger(0, TouchPhase.Moved, 100, 50), Finger(1, TouchPhase.Moved, 200, 150) };
		// The pair's vector is (100, 100), which is 45 degrees, and its length of 141.42 is 21.42
		// more than 120; the center stays at (150, 100).
		DetectTouchMovement.Calculate();
		Assert.Equal(45f, DetectTouchMovement.turnAngle, 3);
		Assert.Equal(45f * Mathf.PI / 2, DetectTouchMovement.turnAngleDelta, 3);
		Assert.Equal(21.42f, DetectTouchMovement.pinchDistanceDelta, 2);
		Assert.Equal(0f, DetectTouchMovement.pinchCenterMoveDistanceDelta);

		// Moves under the thresholds read as zero.
		Input.touches = new[] { Finger(0, TouchPhase.Moved, 101, 50), Finger(1, TouchPhase.Moved, 201, 150) };
		DetectTouchMovement.Calculate();
		Assert.Equal(0f, DetectTouchMovement.pinchDistance);
		Assert.Equal(0f, DetectTouchMovement.turnAngle);

		// Turning down past 0 degrees wraps to a small negative turn.
		Input.touches = new[] { Finger(0, TouchPhase.Moved, 101, 50), Finger(1, TouchPhase.Moved, 201, 40) };
		// The vector (100, -10) lies just below 0 degrees and reads as about 354, while the delta
		// comes out negative.
		DetectTouchMovement.Calculate();
		Assert.True(DetectTouchMovement.turnAngleDelta < 0);
		Assert.True(DetectTouchMovement.turnAngle > 270);

		// Three fingers count as neither a pinch nor a drag.
		Input.touches = new[] { Finger(0, TouchPhase.Moved, 1, 1), Finger(1, TouchPhase.Moved, 2, 2), Finger(2, TouchPhase.Moved, 3, 3) };
		DetectTouchMovement.Calculate();
		Assert.False(DetectTouchMovement.isPinch || DetectTouchMovement.isDrag);
	}
}

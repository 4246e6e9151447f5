// Stand-in for the Unity engine (not rebuilt): touch input, time and screen, all set by the engine's part.
namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		// This frame's touches, set before each frame.
		public static Touch[] touches = new Touch[0];
		public static bool multiTouchEnabled = false;

		public static int touchCount { get { return touches.Length; } }
	}

	public static class Time
	{
		public static float time = 0;
		public static int frameCount = 0;
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}
}

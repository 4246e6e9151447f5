// The start: does the engine's part (the scene, its frames and one swipe through Input) and
// prints what the game's scripts give back.
using System;
using UnityEngine;
using com.galrarex.magictree;

class SwipeListener
{
	public bool OnFlick(int intFingers, Vector2 vecPosition, int intDirection, int intMagnatude)
	{
		Console.WriteLine("Flick: " + intFingers + " finger from " + vecPosition + ", direction " + intDirection + ", " + intMagnatude + " px");
		return true;
	}
}

static class Program
{
	static void Main()
	{
		new GameObject("AssetBundleManager").AddComponent<AssetBundleManager>();
		new GameObject("FontAssetLoader").AddComponent<FontAssetLoader>();
		new GameObject("TouchManager").AddComponent<TouchManager>();
		new GameObject("DetectTouchMovement").AddComponent<DetectTouchMovement>();
		EngineLoop.Frame();

		// What the game's loading code does once the scene has started.
		FontAssetLoader.instance.Initialize();
		while (!FontAssetLoader.instance.Initialized)
			EngineLoop.Frame();
		TouchManager.instance.SetBlock(false);
		TouchManager.instance.AddListener(0, new SwipeListener());
		EngineLoop.Frame();

		Console.WriteLine("Selected language: " + GlobalOptions.SelectedLanguage);
		Console.WriteLine("Exit dialog: " + MainActivity.profile.exitDialogTitle + " / " + MainActivity.profile.exitDialogMsg);

		// One finger swipes 200 px to the right, then the screen is left alone for a few frames.
		TouchPhase[] phases = { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Moved, TouchPhase.Moved, TouchPhase.Ended, TouchPhase.Canceled, TouchPhase.Canceled };
		Vector2 drag = Vector2.zero;
		for (int i = 0; i < phases.Length; i++)
		{
			Touch touch = new Touch();
			touch.phase = phases[i];
			touch.position = new Vector2(100 + 50 * i, 300);
			Input.touches = phases[i] == TouchPhase.Canceled ? new Touch[0] : new Touch[] { touch };
			DetectTouchMovement.Calculate();
			if (DetectTouchMovement.isDrag)
				drag += DetectTouchMovement.dragDelta;
			EngineLoop.Frame();
		}
		Console.WriteLine("Drag delta over the swipe: " + drag);
	}
}

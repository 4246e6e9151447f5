using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using com.galrarex.magictree;
using Xunit;

// The game's state is static, as on the phone: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh device and an empty scene, as if the game had just been launched.
/// </summary>
public class GameTest
{
	public GameTest()
	{
		foreach (UnityEngine.Object go in UnityEngine.Object.FindSceneObjectsOfType(typeof(GameObject)))
			UnityEngine.Object.DestroyImmediate(go);
		PlayerPrefs.DeleteAll();
		Screen.width = 1920;
		Screen.height = 1080;
		Input.touches = new Touch[0];
		Application.systemLanguage = SystemLanguage.English;
		SceneLoadFunctions.LoadStarted = false;
		MainActivity.profile = new DeviceProfile();
		MainActivity.mHubUnityController = new HubUnityController();
		// Static caches are filled on first use; running their initializers again empties them.
		foreach (Type type in new Type[] { typeof(AndroidDevice), typeof(AndroidDevice.MopubPosition.InMarket), typeof(AndroidDevice.MopubPosition.InFriendVillage), typeof(GlobalOptions) })
			RunInitializer(type);
		StartHub();
	}

	// The runtime runs a static initializer once; its code is called again directly.
	static unsafe void RunInitializer(Type type)
	{
		RuntimeHelpers.RunClassConstructor(type.TypeHandle);
		((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
	}

	protected HubUnityController Hub { get { return MainActivity.mHubUnityController; } }

	// DRATADEXHubAndroid's first use: it reads the package name and initializes the hub.
	protected void StartHub()
	{
		RunInitializer(typeof(DRATADEXHubAndroid));
	}

	protected static Touch Finger(int fingerId, TouchPhase phase, float x, float y)
	{
		Touch touch = new Touch();
		touch.fingerId = fingerId;
		touch.phase = phase;
		touch.position = new Vector2(x, y);
		return touch;
	}

	protected static void Frame(params Touch[] touches)
	{
		Input.touches = touches;
		EngineLoop.Frame();
	}
}

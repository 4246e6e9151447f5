// Stand-in for the UI library (EZ GUI), which no registry serves: the types that src/ names. No
// file calls a member of the first four.
using UnityEngine;

public interface IUIObject
{
}

public struct POINTER_INFO
{
}

public class SpriteRoot
{
}

public class CSpriteFrame
{
}

public class UIManager : MonoBehaviour
{
	private static UIManager s_Instance = null;

	// Set for a frame where the UI took the touch; TouchManager's drag calls skip that frame.
	public bool fuckingSkipUpdateThisFrame = false;

	// Made on first use, as the scene's one UIManager.
	public static UIManager instance
	{
		get
		{
			if (s_Instance == null)
				s_Instance = new GameObject("UIManager").AddComponent<UIManager>();
			return s_Instance;
		}
	}
}

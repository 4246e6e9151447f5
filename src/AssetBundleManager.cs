using UnityEngine;
using System.Collections;

/// <summary>
/// Loads bundle files from StreamingAssets. Like FontAssetLoader, one lives in the scene and
/// registers itself in Start.
/// </summary>
public class AssetBundleManager : MonoBehaviour
{
	private static AssetBundleManager s_Instance = null;
	static public AssetBundleManager instance { get { return s_Instance; } }

	/// <summary>
	/// web is set once the load has started; completed turns true when it is done.
	/// </summary>
	public class PatchedFile
	{
		public WWW web = null;
		public bool completed = false;

		public void Release()
		{
			web.assetBundle.Unload(false);
			web.Dispose();
		}
	}

	void Start()
	{
		DontDestroyOnLoad(this);
		s_Instance = this;
	}

	public PatchedFile LoadFile_DanamicPatched(string name)
	{
		PatchedFile pfile = new PatchedFile();
		StartCoroutine(LoadFile_(pfile, name));
		return pfile;
	}

	IEnumerator LoadFile_(PatchedFile pfile, string name)
	{
		pfile.web = new WWW(Application.streamingAssetsPath + "/" + name);
		while (!pfile.web.isDone)
			yield return 0;
		pfile.completed = true;
	}
}

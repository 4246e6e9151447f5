/*
 * A component that loads the language pack for the selected language from an asset bundle and
 * hands its fonts and materials to text objects. It lives as a singleton that persists across
 * scenes. Initialize starts a coroutine that drops any current pack, runs SelectLanguagePack for
 * GlobalOptions.SelectedLanguage, waits for selCompleted_, and then sets initialized_.
 * SelectLanguagePack_ downloads the pack's bundle and instantiates its main asset. It swaps in the
 * new LanguagePack, initializes it and refreshes every SpriteText in the scene. GetFontAsset and
 * GetFontMat return null until a pack is loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FontAssetLoader : MonoBehaviour
{
    public LanguagePack LangPack;
	private GameObject langPackGameobject;
	
	private bool initialized_ = false;
	/// <summary>
	/// Starts true so that waits on it pass before any selection; SelectLanguagePack sets it false
	/// and its coroutine sets it true only after the swap and the SpriteText refresh.
	/// </summary>
	private bool selCompleted_ = true;
	
	private static FontAssetLoader s_Instance = null;
	static public FontAssetLoader instance { get { return s_Instance; } }
	
	void Start()
	{
		// instance stays null until this Start runs, so LanguagePack.Lang cannot be used before
		// that.
		DontDestroyOnLoad(this);
		initialized_ = false;
		s_Instance = this;
	}
	
	public bool Initialized 
	{
		get
		{
			return initialized_;
		}
	}
	
	public void Release()
	{
		// LangPack is a component of this object, so it is cleared together with it.
		if (langPackGameobject != null) DestroyImmediate(this.langPackGameobject);
		
		LangPack = null;
		langPackGameobject = null;
		initialized_ = false;
	}
	
	// 로딩 시작.
	// 폰트에셋을 찾아서 로딩해와서 세팅한다. 완료후 initialized_을 true로
	public void Initialize()
	{
		initialized_ = false;
		StartCoroutine(Initialize_());
	}
	
	IEnumerator Initialize_()
	{
		if (LangPack != null)
		{
			DestroyImmediate(LangPack.gameObject);
		}
		LangPack = null;

		SelectLanguagePack(GlobalOptions.SelectedLanguage);
		// Polls once per frame until SelectLanguagePack_ has finished.
		while(!selCompleted_)
			yield return 0;
		
		Debug.LogWarning("Selected Language : " + GlobalOptions.SelectedLanguage);

		Debug.Log("FontAssetLoader created");
		initialized_ = true;
		
		
		// When MARKET_NAME contains "google", the exit dialog text is set from message ids 49 and
		// 173 of the pack that has just loaded.
		if (DRATADEXHubAndroid.MARKET_NAME.Contains("google"))
		{
			GalrarexHub.SetExitDialogTitleandMsg(LanguagePack.Lang.MsgString(49), LanguagePack.Lang.MsgString(173));
		}
				
	}
	void OnApplicationQuit()
	{
		s_Instance = null;
	}

	public bool SelectCompleted
	{
		get { return selCompleted_; }
	}
	public void SelectLanguagePack(LanguageType type)
	{
		selCompleted_ = false;
		StartCoroutine(SelectLanguagePack_(type));
	}
	IEnumerator SelectLanguagePack_(LanguageType type)
	{
		string langType = string.Empty;

		// Maps the language to the bundle suffix, for example Korean gives
		// "Font_LanguagePack.kor"; a type not listed leaves the suffix empty.
		if (type == LanguageType.English) langType = "eng";
		if (type == LanguageType.Korean) langType = "kor";
		if (type == LanguageType.German) langType = "ger";
		if (type == LanguageType.French) langType = "fr";
		if (type == LanguageType.Chinese_h) langType = "chh";
		if (type == LanguageType.Chinese_s) langType = "chs";
		if (type == LanguageType.Japanese) langType = "jpn";

		AssetBundleManager.PatchedFile pfile = AssetBundleManager.instance.LoadFile_DanamicPatched("Font_LanguagePack." + langType);
		
		// The first loop waits until the request exists and is done, and the second until the
		// manager marks the file completed.
		while (pfile.web == null || pfile.web.isDone == false)
			yield return 0;
		while (pfile.completed == false)
			yield return 0;
		
		// The new pack is instantiated before the old one is destroyed, so LangPack stays set
		// while the bundle loads.
		this.langPackGameobject = (GameObject)Instantiate(pfile.web.assetBundle.mainAsset);
		
		// 이전 언어팩을 제거.
		if (this.LangPack != null)
		{
			DestroyImmediate(this.LangPack.gameObject);
		}
		
		this.LangPack = this.langPackGameobject.GetComponent<LanguagePack>();
		// Databases and textures are set up before the SpriteText refresh, so the refreshed text
		// reads the new pack's fonts.
		this.LangPack.Initialize();
		pfile.Release();
		
		Object[] objs = FindSceneObjectsOfType(typeof(SpriteText));
		foreach (Object obj in objs)
		{
			SpriteText st = (SpriteText)obj;
			st.RefreshFont();
		}

		selCompleted_ = true;
		
		if (DRATADEXHubAndroid.MARKET_NAME.Contains("google"))
		{
			GalrarexHub.SetExitDialogTitleandMsg(LanguagePack.Lang.MsgString(49), LanguagePack.Lang.MsgString(173));
		}
		
	}
	// 각 SpriteText 오브젝트가 필요로하는 폰트의 정보를 돌려준다.
	public TextAsset GetFontAsset(FontSizeType type)
	{
		if (LangPack == null)
		{
			return null;
		}
		
		// Any size other than these three falls back to Font12.
		if (type == FontSizeType.Font12)
		{
			return LangPack.Font12;
		}
		if (type == FontSizeType.Font14)
		{
			return LangPack.Font14;
		}
		if (type == FontSizeType.Font24)
		{
			return LangPack.Font24;
		}
		
		return LangPack.Font12;
	}
	// 각 SpriteText 오브젝트가 필요로하는 머터리얼 정보를 돌려준다.
	public Material GetFontMat(FontSizeType type)
	{
		if (LangPack == null)
		{
			return null;
		}
		
		// Any size other than these three falls back to Mat12.
		if (type == FontSizeType.Font12)
		{
			return LangPack.Mat12;
		}
		if (type == FontSizeType.Font14)
		{
			return LangPack.Mat14;
		}
		if (type == FontSizeType.Font24)
		{
			return LangPack.Mat24;
		}
		
		return LangPack.Mat12;
	}
}

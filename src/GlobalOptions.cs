/*
 * Static access to settings kept in PlayerPrefs: language, music, sounds and push. Each setter
 * writes its key and saves at once. The on/off options are stored as the strings "true" or
 * "false", and a missing key reads as true. SelectedLanguage returns Korean whenever CURRENCY is
 * "KRW". Otherwise it uses the stored choice, then the device language, then English.
 */
using UnityEngine;

// global 옵션을 처리한다.
public static class GlobalOptions 
{
	/// <summary>
	/// Unknown doubles as "not read yet", so a device that reports Unknown is queried again on each
	/// read.
	/// </summary>
	static SystemLanguage systemLanguage_ = SystemLanguage.Unknown;
	static SystemLanguage defaultLanguage
	{
		get
		{
			if (systemLanguage_ == SystemLanguage.Unknown)
			{
				systemLanguage_ = Application.systemLanguage;
			}
			return systemLanguage_;
		}
	}

	// 기본 체크
	public static LanguageType SelectedLanguage						
	{ 
		get 
		{
			// Checked before the stored key, so Select_Language has no effect on the result while
			// CURRENCY is "KRW".
			if (DRATADEXHubAndroid.CURRENCY == "KRW")
			{
				return LanguageType.Korean;	
			}
			
			if (PlayerPrefs.HasKey("OPT_Language") == false)
			{
				// The device language Chinese maps to Chinese_h; Chinese_s is reached only through
				// a stored value.
				if (defaultLanguage == SystemLanguage.Chinese)
				{
					return LanguageType.Chinese_h;
				}
				if (defaultLanguage == SystemLanguage.English)
				{
					return LanguageType.English;
				}
				if (defaultLanguage == SystemLanguage.French)
				{
					return LanguageType.French;
				}
				if (defaultLanguage == SystemLanguage.German)
				{
					return LanguageType.German;
				}
				if (defaultLanguage == SystemLanguage.Japanese)
				{
					return LanguageType.Japanese;
				}
				if (defaultLanguage == SystemLanguage.Korean)
				{
					return LanguageType.Korean;
				}
				
				return LanguageType.English;
			}
			
			// The stored int is cast back as is.
			return (LanguageType)PlayerPrefs.GetInt("OPT_Language"); 
		} 
	}
	
	public static string SelectedLanguageCode
	{
		get
		{
			// Chinese_s (simplified) maps to zh-CN and Chinese_h (traditional) maps to zh-TW; keep
			// this in step with the pack suffixes in FontAssetLoader.
			if (SelectedLanguage == LanguageType.Chinese_s)
				return "zh-CN";
			if (SelectedLanguage == LanguageType.Chinese_h)
				return "zh-TW";
			if (SelectedLanguage == LanguageType.English)
				return "en";
			if (SelectedLanguage == LanguageType.French)
				return "fr";
			if (SelectedLanguage == LanguageType.German)
				return "de";
			if (SelectedLanguage == LanguageType.Japanese)
				return "ja";
			if (SelectedLanguage == LanguageType.Korean)
				return "ko";
			// Reached for any value not matched above.
			return "EN";
		}
	}

	// 언어
	public static void Select_Language (LanguageType type) 
	{
		Debug.Log("!!!!Select Language");
		PlayerPrefs.SetInt("OPT_Language", (int)type);
		PlayerPrefs.Save();
	}
	
	// 음악
	public static bool MusicOption 
	{
		get
		{
			if (PlayerPrefs.HasKey("OPT_MusicOption") == false)
				return true;
			
			// Any stored string other than "true" reads as false.
			return PlayerPrefs.GetString("OPT_MusicOption") == "true" ? true : false;
		}
	}
	public static void SetMusicOption (bool b) 
	{
		PlayerPrefs.SetString("OPT_MusicOption", b ? "true" : "false");
		PlayerPrefs.Save();
	}

	// 효과음
	public static bool SoundsOption 
	{
		get
		{
			if (PlayerPrefs.HasKey("OPT_SoundsOption") == false)
				return true;
			
			return PlayerPrefs.GetString("OPT_SoundsOption") == "true" ? true : false;
		}
	}
	public static void SetSoundsOption (bool b) 
	{
		PlayerPrefs.SetString("OPT_SoundsOption", b ? "true" : "false");
		PlayerPrefs.Save();
	}

	// 푸시
	public static bool PushOption 
	{
		get
		{
			if (PlayerPrefs.HasKey("OPT_PushOption") == false)
				return true;
			
			return PlayerPrefs.GetString("OPT_PushOption") == "true" ? true : false;
		}
	}
	public static void SetPushOption (bool b) 
	{
		PlayerPrefs.SetString("OPT_PushOption", b ? "true" : "false");
		PlayerPrefs.Save();
	}
}

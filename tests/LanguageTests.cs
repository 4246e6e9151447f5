/*
 * Checks that FontAssetLoader loads a language pack over several frames, publishes it as
 * LanguagePack.Lang, hands its fonts and materials to SpriteText labels, and writes the exit
 * dialog text onto the device profile. It also checks the pack's text lookups by id, what they
 * give for unknown ids or after Release, and how GlobalOptions picks the language from the stored
 * choice, the device language and the hub currency.
 */
using UnityEngine;
using com.galrarex.magictree;
using Xunit;

public class LanguageTests : GameTest
{
	FontAssetLoader loader;
	SpriteText label;

	// The scene as the game has it, then the game's loading code starts the load.
	void LoadLanguagePack()
	{
		new GameObject("AssetBundleManager").AddComponent<AssetBundleManager>();
		loader = new GameObject("FontAssetLoader").AddComponent<FontAssetLoader>();
		// A Font14 label made before loading receives the matching font and material once the pack
		// arrives.
		label = new GameObject("Label").AddComponent<SpriteText>();
		label.fontSize = FontSizeType.Font14;
		Frame();
		// Loading finishes over several frames, so frames are pumped until Initialized, at most
		// ten, so that a load that never completes fails the asserts instead of hanging.
		loader.Initialize();
		for (int i = 0; i < 10 && !loader.Initialized; i++)
			Frame();
	}

	[Fact]
	public void LoadGivesTheSelectedPackFontsAndExitDialog()
	{
		LoadLanguagePack();

		Assert.True(loader.Initialized);
		Assert.Same(loader.LangPack, LanguagePack.Lang);
		Assert.Equal("Exit", LanguagePack.Lang.MsgString(49));
		Assert.Same(loader.LangPack.Font14, label.font);
		Assert.Same(loader.LangPack.Mat14, label.material);
		Assert.Equal("Exit", MainActivity.profile.exitDialogTitle);
		Assert.Equal("Do you want to quit the game?", MainActivity.profile.exitDialogMsg);

		LanguagePack pack = loader.LangPack;
		// FontSizeType.None falls back to the 12 size font and material.
		Assert.Equal(new[] { pack.Font12, pack.Font14, pack.Font24, pack.Font12 }, new[] { loader.GetFontAsset(FontSizeType.Font12), loader.GetFontAsset(FontSizeType.Font14), loader.GetFontAsset(FontSizeType.Font24), loader.GetFontAsset(FontSizeType.None) });
		Assert.Equal(new[] { pack.Mat12, pack.Mat14, pack.Mat24, pack.Mat12 }, new[] { loader.GetFontMat(FontSizeType.Font12), loader.GetFontMat(FontSizeType.Font14), loader.GetFontMat(FontSizeType.Font24), loader.GetFontMat(FontSizeType.None) });
		Assert.NotSame(pack.Font12, pack.Font14);

		// Release clears the static Lang as well as the loader's fonts and materials.
		loader.Release();
		Assert.False(loader.Initialized);
		Assert.Null(LanguagePack.Lang);
		Assert.Null(loader.GetFontAsset(FontSizeType.Font12));
		Assert.Null(loader.GetFontMat(FontSizeType.Font12));
	}

	[Fact]
	public void KoreanMarketLoadsKoreanAndSetsNoExitDialog()
	{
		// The Korean-market package sets the currency to KRW, which makes the Korean pack load;
		// that pack leaves the exit dialog title unset.
		MainActivity.profile.packageName = "com.galrarex.magictree.tstore";
		StartHub();

		LoadLanguagePack();

		Assert.Equal("종료", LanguagePack.Lang.MsgString(49));
		Assert.Null(MainActivity.profile.exitDialogTitle);
	}

	[Fact]
	public void SelectingAnotherPackReplacesTheLoadedOne()
	{
		LoadLanguagePack();

		// Selecting another pack completes over frames like the first load, and it leaves a single
		// LanguagePack in the scene because the old one is gone.
		loader.SelectLanguagePack(LanguageType.Chinese_s);
		for (int i = 0; i < 10 && !loader.SelectCompleted; i++)
			Frame();

		Assert.Equal("确定要退出游戏吗？", LanguagePack.Lang.MsgString(173));
		Assert.Equal("退出", MainActivity.profile.exitDialogTitle);
		Assert.Single(Object.FindSceneObjectsOfType(typeof(LanguagePack)));
	}

	[Fact]
	public void LookupsGiveEachColumnsText()
	{
		LoadLanguagePack();
		LanguagePack lang = LanguagePack.Lang;

		Assert.Equal("Seed", lang.Item_Name(1));
		Assert.Equal("Plant it to grow a tree.", lang.Item_Desc(1));
		Assert.Equal("First Harvest", lang.Todo_MissionTitle(1));
		Assert.Equal("Plant a seed.", lang.Todo_StartExplain(1));
		Assert.Equal("Water it until it grows.", lang.Todo_StartExplain2(1));
		Assert.Equal("Well done!", lang.Todo_FinishMessage(1));
		Assert.Equal("Tools", lang.Todo_SubTitle(1, 3));
		Assert.Equal("Do you want to quit the game?", lang.MsgString(UIStringTypes.MsgType.MSG_173));
		// PushString takes either the enum or its id: CropHarvest and 1 give the same text.
		Assert.Equal("Your crops are ready to harvest!", lang.PushString(UIStringTypes.PushType.CropHarvest));
		Assert.Equal("Your crops are ready to harvest!", lang.PushString(1));
		// PubString returns the row as four strings, with title and description first, matching
		// Publish_Title and Publish_Description for id 1.
		Assert.Equal(new[] { "Level Up!", "I reached a new level.", "More", "Play now" }, lang.PubString(UIStringTypes.PubType.LevelUp));
		Assert.Equal("Level Up!", lang.Publish_Title(1));
		Assert.Equal("I reached a new level.", lang.Publish_Description(1));
		Assert.Equal("Play with me", lang.Publish_InfoText(1));
		Assert.Equal("Play", lang.Publish_ActionlinksText(1));
	}

	[Fact]
	public void LookupsOfAnIdWithNoRowGiveEmptyText()
	{
		LoadLanguagePack();
		LanguagePack lang = LanguagePack.Lang;

		// An id with no row gives empty text from the string lookups here, but PubString gives
		// null.
		Assert.Equal("", lang.Item_Name(999));
		Assert.Equal("", lang.Todo_SubTitle(2, 1));
		Assert.Equal("", lang.MsgString(50));
		Assert.Equal("", lang.PushString(UIStringTypes.PushType.GetHelp));
		Assert.Equal("", lang.Publish_Title(2));
		Assert.Null(lang.PubString(UIStringTypes.PubType.Wow));
	}

	[Fact]
	public void LookupsWithNoLoadedPackGiveNothing()
	{
		LoadLanguagePack();
		LanguagePack pack = loader.LangPack;
		loader.Release();

		// After Release, the item and message lookups still give empty text, while PubString and
		// Publish_Title give null.
		Assert.Equal("", pack.Item_Name(1));
		Assert.Equal("", pack.MsgString(49));
		Assert.Null(pack.PubString(UIStringTypes.PubType.LevelUp));
		Assert.Null(pack.Publish_Title(1));
	}

	[Theory]
	[InlineData(SystemLanguage.Chinese, LanguageType.Chinese_h)]
	[InlineData(SystemLanguage.English, LanguageType.English)]
	[InlineData(SystemLanguage.French, LanguageType.French)]
	[InlineData(SystemLanguage.German, LanguageType.German)]
	[InlineData(SystemLanguage.Japanese, LanguageType.Japanese)]
	[InlineData(SystemLanguage.Korean, LanguageType.Korean)]
	[InlineData(SystemLanguage.Spanish, LanguageType.English)]
	public void WithNoStoredChoiceTheDeviceLanguageIsSelected(SystemLanguage device, LanguageType selected)
	{
		// With PlayerPrefs emptied there is no stored choice, so the device language decides;
		// Chinese maps to Chinese_h, and a language with no pack, such as Spanish, maps to
		// English.
		Application.systemLanguage = device;

		Assert.Equal(selected, GlobalOptions.SelectedLanguage);
	}

	[Fact]
	public void StoredChoiceIsSelectedUnlessTheCurrencyIsKRW()
	{
		Application.systemLanguage = SystemLanguage.Japanese;
		GlobalOptions.Select_Language(LanguageType.German);
		Assert.Equal(LanguageType.German, GlobalOptions.SelectedLanguage);

		// KRW outranks the stored German choice, and the language code follows the forced
		// language.
		DRATADEXHubAndroid.CURRENCY = "KRW";
		Assert.Equal(LanguageType.Korean, GlobalOptions.SelectedLanguage);
		Assert.Equal("ko", GlobalOptions.SelectedLanguageCode);
	}

	[Theory]
	[InlineData(LanguageType.Chinese_s, "zh-CN")]
	[InlineData(LanguageType.Chinese_h, "zh-TW")]
	[InlineData(LanguageType.English, "en")]
	[InlineData(LanguageType.French, "fr")]
	[InlineData(LanguageType.German, "de")]
	[InlineData(LanguageType.Japanese, "ja")]
	[InlineData(LanguageType.Korean, "ko")]
	[InlineData(LanguageType.Num_Of_LangType, "EN")]
	public void LanguageCodeOfTheSelectedLanguage(LanguageType type, string code)
	{
		// Num_Of_LangType lies past the real languages and gets upper-case EN, unlike English's
		// en.
		GlobalOptions.Select_Language(type);

		Assert.Equal(code, GlobalOptions.SelectedLanguageCode);
	}

	[Fact]
	public void SoundAndPushOptionsAreOnUntilSet()
	{
		// All three options read on while PlayerPrefs is empty, and each setter changes only its
		// own option.
		Assert.True(GlobalOptions.MusicOption && GlobalOptions.SoundsOption && GlobalOptions.PushOption);

		GlobalOptions.SetMusicOption(false);
		GlobalOptions.SetSoundsOption(false);
		GlobalOptions.SetPushOption(false);
		Assert.False(GlobalOptions.MusicOption || GlobalOptions.SoundsOption || GlobalOptions.PushOption);

		GlobalOptions.SetSoundsOption(true);
		Assert.True(GlobalOptions.SoundsOption);
		Assert.False(GlobalOptions.MusicOption);
	}
}

/*
 * Checks DRATADEXHubAndroid against a recording HubUnityController: each wrapper call appends an
 * object array to Hub.calls holding the native method name and its arguments, and property reads
 * are answered from Hub.properties. The constructor names a default callback object and a default
 * method per call, then clears the list so the Initialize recorded while GameTest started the hub
 * is not counted. Calls that take a callback pass the target object's name and method, falling
 * back to the defaults when either is null. Other tests cover the market chosen from the package
 * name, the friend cursors and the session properties.
 */
using System;
using System.Collections;
using UnityEngine;
using com.galrarex.magictree;
using Xunit;

public class HubTests : GameTest
{
	/// <summary>
	/// Its name, Title, is what recorded calls carry in place of the default HubCallback.
	/// </summary>
	GameObject target = new GameObject("Title");

	public HubTests()
	{
		DRATADEXHubAndroid.goAndroidHubCallback = new GameObject("HubCallback");
		DRATADEXHubAndroid.strLoginCallback = "OnLogin";
		DRATADEXHubAndroid.strAutoLoginCallback = "OnAutoLogin";
		DRATADEXHubAndroid.strGuestLoginCallback = "OnGuestLogin";
		DRATADEXHubAndroid.strLogoutCallback = "OnLogout";
		DRATADEXHubAndroid.strGetLastLoginInformationCallback = "OnLastLogin";
		DRATADEXHubAndroid.strGetPlayerInfoCallback = "OnPlayerInfo";
		DRATADEXHubAndroid.strGetFriendListCallback = "OnFriendList";
		DRATADEXHubAndroid.strGetUserBasicProfilesCallback = "OnProfiles";
		DRATADEXHubAndroid.strMessageWriteCallback = "OnMessage";
		DRATADEXHubAndroid.strModifyGenderCallback = "OnGender";
		Hub.calls.Clear();
	}

	object[] LastCall()
	{
		return Hub.calls[Hub.calls.Count - 1];
	}

	[Fact]
	public void FirstUseChoosesTheMarketAndInitializesTheHub()
	{
		// Clearing first and then starting again leaves exactly one recorded call, which
		// Assert.Single requires; its first argument is the game index that GAME_INDEX also holds.
		Hub.calls.Clear();
		StartHub();

		Assert.Equal("com.galrarex.magictree.google.global", DRATADEXHubAndroid.APP_ID);
		Assert.Equal("google.global", DRATADEXHubAndroid.MARKET_NAME);
		Assert.Equal("USD", DRATADEXHubAndroid.CURRENCY);
		Assert.Equal(20028, DRATADEXHubAndroid.AUTOFOCUS_IID);
		Assert.Equal(new object[] { "Initialize", "2236", "hub_unity_android_test_app", false }, Assert.Single(Hub.calls));
	}

	[Theory]
	[InlineData("com.galrarex.magictree.tstore", "tstore", "2106", "KRW", 20007)]
	[InlineData("com.galrarex.magictree.olleh", "olleh", "2107", "KRW", 20014)]
	[InlineData("com.galrarex.magictree.oz", "oz", "2108", "KRW", 20021)]
	[InlineData("com.galrarex.magictree.google.global", "google.global", "2236", "USD", 20028)]
	[InlineData("com.galrarex.magictree.china", "google.cn", "2237", "LB", 20035)]
	public void MarketComesFromThePackageName(string package, string market, string gameIndex, string currency, int autofocus)
	{
		// The package name must be set before StartHub, because the rerun initializer reads it to
		// fill the market fields.
		MainActivity.profile.packageName = package;
		StartHub();

		Assert.Equal(market, DRATADEXHubAndroid.MARKET_NAME);
		Assert.Equal(gameIndex, DRATADEXHubAndroid.GAME_INDEX);
		Assert.Equal(currency, DRATADEXHubAndroid.CURRENCY);
		Assert.Equal(autofocus, DRATADEXHubAndroid.AUTOFOCUS_IID);
		// Index 1 of the Initialize call is the game index, so each market registers under its own
		// index.
		Assert.Equal(gameIndex, LastCall()[1]);
	}

	[Fact]
	public void SignInCallsGoToTheTargetOrTheDefaultCallback()
	{
		// SendUserData keeps the credentials that StartLogin then passes to Login with the default
		// callback, and the hub is left connecting but not yet logged in.
		DRATADEXHubAndroid.SendUserData("player@mail", "secret");
		DRATADEXHubAndroid.StartLogin();
		Assert.Equal(new object[] { "Login", "HubCallback", "OnLogin", "player@mail", "secret" }, LastCall());
		Assert.True(DRATADEXHubAndroid.isHubConnecting);
		Assert.False(DRATADEXHubAndroid.isHubLogedined);

		DRATADEXHubAndroid.Login(target, "OnTitleLogin", "a", "b");
		Assert.Equal(new object[] { "Login", "Title", "OnTitleLogin", "a", "b" }, LastCall());

		DRATADEXHubAndroid.AutoLogin(target, "OnAuto");
		Assert.Equal(new object[] { "AutoLogin", "Title", "OnAuto" }, LastCall());
		// A null target replaces the method too: OnAuto is dropped in favour of the default
		// OnAutoLogin.
		DRATADEXHubAndroid.AutoLogin(null, "OnAuto");
		Assert.Equal(new object[] { "AutoLogin", "HubCallback", "OnAutoLogin" }, LastCall());

		// Likewise, a null method with a real target falls back to both defaults, so the target
		// and method are taken as a pair or not at all.
		DRATADEXHubAndroid.GuestLogin(target, null);
		Assert.Equal(new object[] { "GuestLogin", "HubCallback", "OnGuestLogin" }, LastCall());
		DRATADEXHubAndroid.GuestLogin(target, "OnGuest");
		Assert.Equal(new object[] { "GuestLogin", "Title", "OnGuest" }, LastCall());

		DRATADEXHubAndroid.Logout(null, null);
		Assert.Equal(new object[] { "Logout", "HubCallback", "OnLogout" }, LastCall());
		DRATADEXHubAndroid.Logout(target, "OnOut");
		Assert.Equal(new object[] { "Logout", "Title", "OnOut" }, LastCall());

		DRATADEXHubAndroid.GetLastLoginInformation(null, "OnLast");
		Assert.Equal(new object[] { "GetLastLoginInformation", "HubCallback", "OnLastLogin" }, LastCall());
		DRATADEXHubAndroid.GetLastLoginInformation(target, "OnLast");
		Assert.Equal(new object[] { "GetLastLoginInformation", "Title", "OnLast" }, LastCall());
	}

	[Fact]
	public void DashboardAndEventCalls()
	{
		// Calls are recorded in order; the native names are spelled differently from the wrapper
		// names, and unsetting sends the setter's native call with both names cleared.
		DRATADEXHubAndroid.DashboardOpen();
		DRATADEXHubAndroid.DashboardOpenForMoreGames();
		DRATADEXHubAndroid.DashBoardOpenForJoin();
		DRATADEXHubAndroid.DashBoardOpenForJoinAsGuestTrans();
		DRATADEXHubAndroid.SetEventCallbackFunction(target, "OnHubEvent");
		DRATADEXHubAndroid.UnsetEventCallbackFunction();

		Assert.Equal(new object[][]
		{
			new object[] { "DashBoardOpen" },
			new object[] { "DashBoardOpenForMoreGames" },
			new object[] { "DashBoardOpenForJoin" },
			new object[] { "DashBoardOpenForJoinAsGuestTrans" },
			new object[] { "SetEventCBFunction", "Title", "OnHubEvent" },
			new object[] { "SetEventCBFunction", "", "" },
		}, Hub.calls);
	}

	[Fact]
	public void FriendAndMessageCalls()
	{
		DRATADEXHubAndroid.GetPlayerInfo(null, null);
		Assert.Equal(new object[] { "GetPlayerInfo", "HubCallback", "OnPlayerInfo" }, LastCall());
		DRATADEXHubAndroid.GetPlayerInfo(target, "OnInfo");
		Assert.Equal(new object[] { "GetPlayerInfo", "Title", "OnInfo" }, LastCall());

		// SearchFriend asks for the friend list with the fixed arguments 20 and 0, while
		// GetFriendList passes its own pair through.
		DRATADEXHubAndroid.SearchFriend(null, null);
		Assert.Equal(new object[] { "GetFriendList", "HubCallback", "OnFriendList", 20, 0 }, LastCall());
		DRATADEXHubAndroid.SearchFriend(target, "OnSearch");
		Assert.Equal(new object[] { "GetFriendList", "Title", "OnSearch", 20, 0 }, LastCall());
		DRATADEXHubAndroid.GetFriendList(target, "OnPage", 10, 30);
		Assert.Equal(new object[] { "GetFriendList", "Title", "OnPage", 10, 30 }, LastCall());
		DRATADEXHubAndroid.GetFriendProfile(target, "OnFriend", "77");
		Assert.Equal(new object[] { "GetFriendProfile", "Title", "OnFriend", "77" }, LastCall());

		DRATADEXHubAndroid.GetUserBasicProfiles(null, null, new long[] { 5, 6 });
		Assert.Equal(new object[] { "GetUserBasicProfiles", "HubCallback", "OnProfiles", new long[] { 5, 6 } }, LastCall());
		DRATADEXHubAndroid.GetUserBasicProfiles(target, "OnBasic", new long[] { 7 });
		Assert.Equal(new object[] { "GetUserBasicProfiles", "Title", "OnBasic", new long[] { 7 } }, LastCall());

		DRATADEXHubAndroid.MessageWrite(null, null, "77", "hello");
		Assert.Equal(new object[] { "MessageWrite", "HubCallback", "OnMessage", "77", "hello" }, LastCall());
		DRATADEXHubAndroid.MessageWrite(target, "OnSent", "77", "hi");
		Assert.Equal(new object[] { "MessageWrite", "Title", "OnSent", "77", "hi" }, LastCall());

		// The gender constants reach the native call as F and M, under the native name
		// ModifiyGender.
		DRATADEXHubAndroid.ModifyGender(null, null, DRATADEXHubAndroid.GENDER_FEMALE);
		Assert.Equal(new object[] { "ModifiyGender", "HubCallback", "OnGender", "F" }, LastCall());
		DRATADEXHubAndroid.ModifyGender(target, "OnSex", DRATADEXHubAndroid.GENDER_MALE);
		Assert.Equal(new object[] { "ModifiyGender", "Title", "OnSex", "M" }, LastCall());
	}

	[Fact]
	public void NullUidsAreAnErrorAndNoCall()
	{
		// With a null uid array nothing is recorded, yet both connecting flags read true
		// afterwards.
		DRATADEXHubAndroid.GetUserBasicProfiles(target, "OnBasic", null);

		Assert.Empty(Hub.calls);
		Assert.True(DRATADEXHubAndroid.isHubConnecting);
		Assert.True(DRATADEXHubAndroid.isHubFriendListConnecting);
	}

	static HubUserInfo Friend(string uid)
	{
		HubUserInfo info = new HubUserInfo();
		info.uid = uid;
		info.avatar_url = "http://avatar/" + uid;
		return info;
	}

	[Fact]
	public void FriendCursorsStartAtTheSecondFriendAndWrap()
	{
		// Each cursor starts at index 1 and wraps, so the UDID reads give 22, 33, then 11 and 22,
		// each uid parsed to a number. The avatar cursor moves on its own and also starts at the
		// second friend. With one friend, both reads land on 44 whatever position the cursor had
		// reached.
		DRATADEXHubAndroid.friends = new ArrayList { Friend("11"), Friend("22"), Friend("33") };

		Assert.Equal(new[] { 22, 33, 11, 22 }, new[] { DRATADEXHubAndroid.GetFriendsUDID(), DRATADEXHubAndroid.GetFriendsUDID(), DRATADEXHubAndroid.GetFriendsUDID(), DRATADEXHubAndroid.GetFriendsUDID() });
		Assert.Equal("http://avatar/22", DRATADEXHubAndroid.GetFriendsAvatarURL());
		Assert.Equal("http://avatar/33", DRATADEXHubAndroid.GetFriendsAvatarURL());

		DRATADEXHubAndroid.friends = new ArrayList { Friend("44") };
		Assert.Equal(44, DRATADEXHubAndroid.GetFriendsUDID());
		Assert.Equal(44, DRATADEXHubAndroid.GetFriendsUDID());
	}

	[Fact]
	public void GameDataCalls()
	{
		DRATADEXHubAndroid.GameDataCheck(target, "OnCheck");
		// The upload flag and the JSON text pass through unchanged as the fourth and fifth
		// entries.
		DRATADEXHubAndroid.GameDataUpload(target, "OnUpload", true, "{\"level\":3}");
		DRATADEXHubAndroid.GameDataDownload(target, "OnDownload");
		DRATADEXHubAndroid.GameDataDownloadComplete(target, "OnComplete");

		Assert.Equal(new object[][]
		{
			new object[] { "GameDataCheck", "Title", "OnCheck" },
			new object[] { "GameDataUpload", "Title", "OnUpload", true, "{\"level\":3}" },
			new object[] { "GameDataDownload", "Title", "OnDownload" },
			new object[] { "GameDataDownloadComplete", "Title", "OnComplete" },
		}, Hub.calls);
	}

	[Fact]
	public void SessionPropertiesComeFromTheHub()
	{
		// GetUDID parses the stored text into a number and GetSessionKey returns its text as
		// stored, while a key that was never set gives null.
		Hub.properties[DRATADEXHubAndroid.PROPERTY_UDID] = "1234567";
		Hub.properties[DRATADEXHubAndroid.PROPERTY_SESSION_KEY] = "key-42";

		Assert.Equal(1234567, DRATADEXHubAndroid.GetUDID());
		Assert.Equal("key-42", DRATADEXHubAndroid.GetSessionKey());
		Assert.Null(DRATADEXHubAndroid.GetProperty(DRATADEXHubAndroid.PROPERTY_APPID));
		Assert.Equal("com.galrarex.magictree.google.global", DRATADEXHubAndroid.GetPackageName());
		// The last entry is still the APPID lookup, so GetPackageName answered without recording a
		// call of its own.
		Assert.Equal(new object[] { "GetProperty", "property_appid" }, LastCall());
	}

	[Fact]
	public void NonNumericUdidThrows()
	{
		// A stored UDID that is not all digits fails in the parse with FormatException instead of
		// giving a default.
		Hub.properties[DRATADEXHubAndroid.PROPERTY_UDID] = "guest";

		Assert.Throws<FormatException>(() => DRATADEXHubAndroid.GetUDID());
	}
}

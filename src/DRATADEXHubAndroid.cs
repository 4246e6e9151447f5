/*
 * Wraps a native hub controller object, taken from a static field of the main activity, and
 * forwards login, friend, messaging, game data and property requests to it by method name. The
 * static constructor runs before first use: it fetches the controller, picks the market settings
 * from a substring of the package name, and calls Initialize. Most request methods send a receiver
 * object name and a callback name; when either argument is null, they use the shared defaults in
 * goAndroidHubCallback and the matching str...Callback field. Results come back asynchronously to
 * that receiver, except for GetProperty, which reads a field straight back from the controller.
 * Two index cursors step through the friends list, which is filled outside the methods shown here.
 */
using System;
using System.Collections;
using UnityEngine;

public class DRATADEXHubAndroid
{
	/// <summary>
	/// Native activity class; its static field holds the hub controller and its static method gives
	/// the package name.
	/// </summary>
	private const string MAIN_ACTIVITY = "com.galrarex.magictree.MainActivity";
		
	/// <summary>
	/// The market fields below stay null or 0 until the static constructor fills them from the
	/// package name.
	/// </summary>
	public static string APP_ID = null;
	public static string GAME_INDEX = null;
	public static string MARKET_NAME = null;
	public static string CURRENCY = null;
	public static int AUTOFOCUS_IID = 0;
	/// <summary>
	/// Native controller that every request goes through. It is assigned once in the static
	/// constructor.
	/// </summary>
	private static AndroidJavaObject hub = null;
	private static bool USE_TEST_SERVER = false;                 

	/// <summary>
	/// Game data identifier passed to Initialize.
	/// </summary>
	public static string GAME_DATA_ID = "hub_unity_android_test_app";
	
	/// <summary>
	/// Key and value strings for hub results, properties and gender. None of them is read by the
	/// methods in this class.
	/// </summary>
	public static string RET_RESULT = "result";
	public static string RET_RESULT_SUCCESS = "success";
	public static string RET_RESULT_FAILED = "failed";
	public static string RET_FRIENDS = "friend_array";
	public static string RET_PROFILES = "profiles";


	public static string RET_MESSAGE = "message";
	public static string RET_MESSAGE_EVENT_DASHBOARD_LOGIN = "dashboard_login";
	public static string RET_MESSAGE_EVENT_DASHBOARD_LOGOUT = "dashboard_logout";
	public static string RET_MESSAGE_EVENT_JOIN_AS_GUEST = "join_as_guest";

	public static string RET_USER_INFO_UID = "uid";
	public static string RET_USER_INFO_EMAIL = "email";
	public static string RET_USER_INFO_USER_NAME = "username";
	public static string RET_USER_INFO_PHONE_NUMBER = "phone_number";
	public static string RET_USER_INFO_COUNTRY_CODE = "country_code";
	public static string RET_USER_INFO_COUNTRY_NAME = "country_name";
	public static string RET_USER_INFO_AVATAR_URL = "avatar_url";
	public static string RET_USER_INFO_COMMENT = "comment";
	public static string RET_USER_INFO_BIRTHDAY = "birthday";
	public static string RET_USER_INFO_GENDER = "gender";
	public static string RET_USER_INFO_BLOOD_TYPE = "blood_type";
	public static string RET_USER_INFO_FRIEND_TYPE = "friend_type";
	public static string RET_USER_INFO_FRIEND_COUNT = "friend_count";

	public static string RET_GAMEDATA_CHECK = "gamedata_check";
	public static string RET_GAMEDATA_CHECK_EXIST = "exist";
	public static string RET_GAMEDATA_CHECK_NO_EXIST = "not exist";
	public static string RET_GAMEDATA_DOWNLOAD_DATA = "gamedata_data";

	public static string RET_LAST_LOGIN_INFO_EMAIL = "email";
	public static string RET_LAST_LOGIN_INFO_USERNAME = "username";


	public static string PROPERTY_UID = "property_uid";
	public static string PROPERTY_UDID = "property_udid";
	public static string PROPERTY_SESSION_KEY = "property_session_key";
	public static string PROPERTY_APPID = "property_appid";
	public static string PROPERTY_FIND_PASSWORD_URL = "property_find_password_url";
	public static string PROPERTY_SESSION_INFO_JSON = "property_session_info_json";
	public static string SESSION_INFO_UID = "uid";
	public static string SESSION_INFO_DID = "did";
	public static string SESSION_INFO_SESSIONKEY = "sessionkey";
	
	public static string GENDER_MALE = "M";
	public static string GENDER_FEMALE = "F";

	/// <summary>
	/// Default receiver, used whenever a caller passes a null gameObject or callback. It must be
	/// assigned before such a call, or reading its name throws a NullReferenceException.
	/// </summary>
	public static GameObject goAndroidHubCallback = null;
	public static string strGetLastLoginInformationCallback = null;
	public static string strGetUserBasicProfilesCallback = null;
	public static string strLoginCallback = null;
	public static string strLogoutCallback = null;
	public static string strAutoLoginCallback = null;
	public static string strGuestLoginCallback = null;
	public static string strGetPlayerInfoCallback = null;
	public static string strGetFriendListCallback = null;
	public static string strGetFriendProfileCallback = null;
	public static string strMessageWriteCallback = null;
	public static string strModifyGenderCallback = null;
	/// <summary>
	/// Credentials held by SendUserData for a later StartLogin.
	/// </summary>
	private static string _id = null;
	private static string _pw = null;			
			
	/// <summary>
	/// Request methods set these to true before calling the hub. Nothing in this class sets them
	/// back to false.
	/// </summary>
	public static bool isHubConnecting = false;
	public static bool isHubLogedined = false;
	public static bool isHubFriendListConnecting = false;
	/// <summary>
	/// Page size that SearchFriend requests, always at offset 0.
	/// </summary>
	private static int MAX_SEARCH_FRIEND = 20;
	
	/// <summary>
	/// Not filled by any method here; friends must be set before the two friend cursor methods are
	/// used.
	/// </summary>
	public static HubUserInfo currentUser = new HubUserInfo();
	public static ArrayList friends = null;	
	
	static public void SendUserData(string id, string pw)
	{
		_id = id;
		_pw = pw;
	}

	/// <summary>
	/// Uses the default receiver, since Login gets a null gameObject and callback. SendUserData
	/// must run first, otherwise null credentials are sent.
	/// </summary>
	public static void StartLogin()
	{
		isHubLogedined = false;
		Login(null, null, _id, _pw);
	}

	public static void GetLastLoginInformation(GameObject gameObject, string callback)
	{
		isHubConnecting = true;
		// If either argument is null, both defaults are used, so a callback name passed with a
		// null object is ignored. The same fallback rule appears in the other request methods
		// below.
		if(gameObject == null || callback == null)
		{
			hub.Call ("GetLastLoginInformation",
				goAndroidHubCallback.name, strGetLastLoginInformationCallback);
		}
		else
		{
			hub.Call ("GetLastLoginInformation", gameObject.name, callback);
		}
	}
			

	//AndroidHub Login	
	public static void Login(GameObject gameObject, string callback,
		string strUserName, string strPassword)
	{
		isHubConnecting = true;
		if(gameObject == null || callback == null)
		{
			hub.Call ("Login",
				goAndroidHubCallback.name, strLoginCallback,
				strUserName, strPassword);
		}
		else
		{
			hub.Call ("Login",
				gameObject.name, callback,
				strUserName, strPassword);
		}
	}

	//AndroidHub AutoLogin 	
	public static void AutoLogin(GameObject gameObject, string callback)
	{
		isHubConnecting = true;
		if(gameObject == null || callback == null)
		{
			hub.Call ("AutoLogin",
				goAndroidHubCallback.name, strAutoLoginCallback);
		}
		else
		{
			hub.Call ("AutoLogin", gameObject.name, callback);
		}
	}

	//AndroidHub GuestLogin 	
	public static void GuestLogin(GameObject gameObject, string callback)
	{
		isHubConnecting = true;
		if(gameObject == null || callback == null)
		{
			hub.Call ("GuestLogin", goAndroidHubCallback.name, strGuestLoginCallback);
		}
		else
		{
			hub.Call ("GuestLogin", gameObject.name, callback);
		}
	}

	//AndroidHub Logout 	
	public static void Logout(GameObject gameObject, string callback)
	{
		isHubConnecting = true;
		if(gameObject == null || callback == null)
		{
			hub.Call ("Logout", goAndroidHubCallback.name, strLogoutCallback);
		}
		else
		{
			hub.Call ("Logout", gameObject.name, callback);
		}
	}

	// AndroidHub Dashboard    
	public static void DashboardOpen()
	{
		Debug.Log("DRATADEXHubAndroid_DashboardOpen()");
		isHubConnecting = true;
		// Unlike DashboardOpenForMoreGames, this sets isHubConnecting.
		hub.Call("DashBoardOpen");
	}

	public static void DashboardOpenForMoreGames()
	{
		Debug.Log("DRATADEXHubAndroid_DashBoardOpenForMoreGames()");
		hub.Call("DashBoardOpenForMoreGames");	
	}

	public static void DashBoardOpenForJoin()
	{
		Debug.Log("DRATADEXHubAndroid_DashBoardOpenForJoin()");
		isHubConnecting = true;
		hub.Call("DashBoardOpenForJoin");	
	}

	public static void DashBoardOpenForJoinAsGuestTrans()
	{
		Debug.Log("DRATADEXHubAndroid_DashBoardOpenForJoinAsGuestTrans()");
		isHubConnecting = true;
		hub.Call("DashBoardOpenForJoinAsGuestTrans");
	}

	public static void SetEventCallbackFunction(GameObject gameObject, string callback)
	{
		// Registers the receiver for hub events. gameObject must not be null, as there is no
		// default fallback here.
		hub.Call("SetEventCBFunction", gameObject.name, callback);
	}

	public static void UnsetEventCallbackFunction()
	{
		// Empty receiver and callback names clear the registration through the same native method.
		hub.Call("SetEventCBFunction", string.Empty , string.Empty);
	}

	public static void GetPlayerInfo(GameObject gameObject, string callback)
	{
		isHubConnecting = true;
		if(gameObject == null || callback == null)
		{
			hub.Call ("GetPlayerInfo", goAndroidHubCallback.name, strGetPlayerInfoCallback);
		}
		else
		{
			hub.Call ("GetPlayerInfo", gameObject.name, callback);
		}
	}

	public static void SearchFriend(GameObject gameObject, string callback)
	{
		isHubConnecting = true;
		if( gameObject == null || callback == null )
		{
			// Requests the first page of friends: MAX_SEARCH_FRIEND entries starting at offset 0.
			hub.Call ("GetFriendList", goAndroidHubCallback.name,
				strGetFriendListCallback, MAX_SEARCH_FRIEND, 0);
		}
		else
		{
			hub.Call ("GetFriendList", gameObject.name, callback, MAX_SEARCH_FRIEND, 0);
		}
	}

	public static void GetUserBasicProfiles(GameObject gameObject, string callback, long[] uids)
	{
		isHubConnecting = true;
		isHubFriendListConnecting = true;

		// A null uids array is only logged, but both connecting flags above have already been set
		// to true.
		if( uids == null )
		{
			Debug.LogError("AndroidHubCallback_GetUSerBasicProfiles_uids == null");
		}
		else
		{
			if( gameObject == null || callback == null )
			{
				hub.Call ("GetUserBasicProfiles", goAndroidHubCallback.name,
					strGetUserBasicProfilesCallback, uids);
			}
			else
			{
				hub.Call ("GetUserBasicProfiles", gameObject.name, callback, uids);
			}
		}
	}

	private static int iUIDCount = 0;
	private static int iAvatarCount = 0;
	
	/// <summary>
	/// Rotating cursor over friends: it advances first and wraps to 0 after the last entry. With 3
	/// friends, calls return indexes 1, 2, 0, 1 and so on, and with one friend always 0. An empty
	/// or null list makes the indexing throw.
	/// </summary>
	public static int GetFriendsUDID()
	{
		if(iUIDCount < DRATADEXHubAndroid.friends.Count-1)
		{
			iUIDCount ++;
		}
		else
		{
			iUIDCount = 0;
		}
		
		HubUserInfo infoTemp = DRATADEXHubAndroid.friends[iUIDCount] as HubUserInfo;
		// int.Parse throws a FormatException if the uid is not a plain integer, and an
		// OverflowException if it is too large for int.
		return int.Parse(infoTemp.uid);
	}

	/// <summary>
	/// Same rotation as GetFriendsUDID, but with its own cursor, so the two do not stay in step.
	/// </summary>
	public static string GetFriendsAvatarURL()
	{
		if(iAvatarCount < DRATADEXHubAndroid.friends.Count-1)
		{
			iAvatarCount ++;
		}
		else
		{
			iAvatarCount = 0;
		}
		
		HubUserInfo infoTemp = DRATADEXHubAndroid.friends[iAvatarCount] as HubUserInfo;
		return infoTemp.avatar_url;
	}

	public static int GetUDID()
	{
		string udid = GetProperty(PROPERTY_UDID);

		// The uid string is parsed both for the log and for the return value; a non-numeric
		// property throws here, before the return.
		Debug.Log("AndroidDevice GetUDID : str = " + udid + " int = " + int.Parse(udid));

		return int.Parse(udid);
	}	
	
	public static string GetSessionKey()
	{
		return GetProperty(PROPERTY_SESSION_KEY);
	}

	public static void GetFriendList(GameObject gameObject, string callback, int count, int offset)
	{
		isHubConnecting = true;
		// No default fallback; gameObject must not be null.
		hub.Call("GetFriendList", gameObject.name, callback, count,offset);
	}

	public static void GetFriendProfile(GameObject gameObject, string callback, string strFriendUID)
	{
		isHubConnecting = true;
		hub.Call("GetFriendProfile", gameObject.name, callback, strFriendUID);
	}			

	// AndroidHub Game Data Check
	public static void GameDataCheck(GameObject gameObject, string callback)
	{
		// The game data calls need a non-null gameObject and do not set isHubConnecting.
		hub.Call("GameDataCheck", gameObject.name, callback);
	}

	// AndroidHub Game Data Upload	
	public static void GameDataUpload(GameObject gameObject, string callback, bool overwrite, string data)
	{
		hub.Call("GameDataUpload", gameObject.name, callback, overwrite, data);
	}

	//AndroidHub Game Data Download
	public static void GameDataDownload(GameObject gameObject, string callback)
	{
		hub.Call("GameDataDownload", gameObject.name, callback);
	}
	
	//AndroidHub Game Data Download Comple
	public static void GameDataDownloadComplete(GameObject gameObject, string callback)
	{
		hub.Call("GameDataDownloadComplete", gameObject.name, callback);
	}

	// AndroidHub Get Property
	public static string GetProperty(string key)
	{
		// Two steps in order: the call makes the controller store the value, and the Get reads its
		// "property" field. Calls from more than one thread could interleave between the two.
		hub.Call ("GetProperty", key);
		return hub.Get<string>("property");
	}

	public static void MessageWrite(GameObject gameObject, string callback, string uidOpponent, string message)
	{
		isHubConnecting = true;
		if(gameObject == null || callback == null)
		{
			hub.Call ("MessageWrite", goAndroidHubCallback.name,
				strMessageWriteCallback, uidOpponent, message);
		}
		else
		{
			hub.Call ("MessageWrite", gameObject.name, callback, uidOpponent, message);
		}
		
	}
						
	//	AndroidHub Modify Gender	
	public static void ModifyGender(
		GameObject gameObject, string callback, string genderValue)
	{
		isHubConnecting = true;
		if(gameObject == null || callback == null)
		{
			// The native method name string must match the controller's name exactly as spelled
			// here.
			hub.Call ("ModifiyGender", goAndroidHubCallback.name,
				strModifyGenderCallback, genderValue);
		}
		else
		{
			hub.Call ("ModifiyGender", gameObject.name, callback, genderValue);
		}
	}
		
	private static string packageName = null;
	public static string GetPackageName()
	{
		// Cached after the first native call, so the static constructor and later callers share
		// one lookup.
		if (packageName == null)
		{
			using (AndroidJavaClass jClass = new AndroidJavaClass(MAIN_ACTIVITY))
		    {
		        packageName = jClass.CallStatic<string>("getStaticPackageName");
		        UnityEngine.Debug.Log("GetPackageName() : " + packageName);
		    }
		}
	    return packageName;
	}
	
	/// <summary>
	/// Runs once, before the first access to any static member of this class, so hub is set before
	/// any request method uses it.
	/// </summary>
	static DRATADEXHubAndroid() 
	{
		Debug.Log ("DRATADEXHubAndroid Init");
		
		AndroidJavaClass jclass = new AndroidJavaClass(MAIN_ACTIVITY);
		hub = jclass.GetStatic<AndroidJavaObject>("mHubUnityController");
		jclass.Dispose();

		APP_ID = GetPackageName ();
		// Substrings are tested in this order, and the first match wins. A package name that
		// matches none of them falls through to the last branch.
		if(APP_ID.Contains("tstore") == true)
		{
			MARKET_NAME = "tstore";
			GAME_INDEX = "2106";
			CURRENCY = "KRW";
			AUTOFOCUS_IID = 20007;
		}
		else if(APP_ID.Contains("olleh") == true)
		{
			MARKET_NAME = "olleh";
			GAME_INDEX = "2107";
			CURRENCY = "KRW";
			AUTOFOCUS_IID = 20014;
		}
		else if(APP_ID.Contains("oz") == true)
		{
			MARKET_NAME = "oz";
			GAME_INDEX = "2108";
			CURRENCY = "KRW";
			AUTOFOCUS_IID = 20021;
		}
		else if(APP_ID.Contains("google.global") == true)
		{
			MARKET_NAME = "google.global";
			GAME_INDEX = "2236";
			CURRENCY = "USD";
			AUTOFOCUS_IID = 20028;
		}
		else
		{
			MARKET_NAME = "google.cn";
			GAME_INDEX = "2237";
			CURRENCY = "LB";
			AUTOFOCUS_IID = 20035;
		}

		// Sends the chosen game index, the game data id and the test server flag, which is false.
		hub.Call ("Initialize",
			GAME_INDEX,
			 GAME_DATA_ID,
			 USE_TEST_SERVER);
		Debug.Log ("DRATADEXHub Initialized");		
	}
}

/// <summary>
/// Plain data holder for one hub user. Its fields start as empty strings rather than null.
/// </summary>
public class HubUserInfo
{
	public string uid = string.Empty;
	public string user_name = string.Empty;
	public string phone_number = string.Empty;
	public string country_code = string.Empty;
	public string country_name = string.Empty;
	public string avatar_url = string.Empty;
	public string comment = string.Empty;
	public string gender = string.Empty;
	public string blood_type = string.Empty;
	public string friend_type = string.Empty;
}

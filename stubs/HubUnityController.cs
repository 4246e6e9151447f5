// Stand-in for the hub's sign-in and social service controller, its Java side (not rebuilt): each
// call is recorded as its name followed by its arguments; nothing is sent anywhere.
using System.Collections.Generic;

public class HubUnityController
{
	public List<object[]> calls = new List<object[]>();
	// The values that GetProperty hands back, by key.
	public Dictionary<string, string> properties = new Dictionary<string, string>();
	public string property = null;

	void Record(params object[] call) { calls.Add(call); }

	public void Initialize(string gameIndex, string gameDataId, bool useTestServer) { Record("Initialize", gameIndex, gameDataId, useTestServer); }
	public void Login(string target, string callback, string userName, string password) { Record("Login", target, callback, userName, password); }
	public void AutoLogin(string target, string callback) { Record("AutoLogin", target, callback); }
	public void GuestLogin(string target, string callback) { Record("GuestLogin", target, callback); }
	public void Logout(string target, string callback) { Record("Logout", target, callback); }
	public void GetLastLoginInformation(string target, string callback) { Record("GetLastLoginInformation", target, callback); }
	public void DashBoardOpen() { Record("DashBoardOpen"); }
	public void DashBoardOpenForMoreGames() { Record("DashBoardOpenForMoreGames"); }
	public void DashBoardOpenForJoin() { Record("DashBoardOpenForJoin"); }
	public void DashBoardOpenForJoinAsGuestTrans() { Record("DashBoardOpenForJoinAsGuestTrans"); }
	public void SetEventCBFunction(string target, string callback) { Record("SetEventCBFunction", target, callback); }
	public void GetPlayerInfo(string target, string callback) { Record("GetPlayerInfo", target, callback); }
	public void GetFriendList(string target, string callback, int count, int offset) { Record("GetFriendList", target, callback, count, offset); }
	public void GetUserBasicProfiles(string target, string callback, long[] uids) { Record("GetUserBasicProfiles", target, callback, uids); }
	public void GetFriendProfile(string target, string callback, string friendUid) { Record("GetFriendProfile", target, callback, friendUid); }
	public void GameDataCheck(string target, string callback) { Record("GameDataCheck", target, callback); }
	public void GameDataUpload(string target, string callback, bool overwrite, string data) { Record("GameDataUpload", target, callback, overwrite, data); }
	public void GameDataDownload(string target, string callback) { Record("GameDataDownload", target, callback); }
	public void GameDataDownloadComplete(string target, string callback) { Record("GameDataDownloadComplete", target, callback); }
	public void MessageWrite(string target, string callback, string uidOpponent, string message) { Record("MessageWrite", target, callback, uidOpponent, message); }
	public void ModifiyGender(string target, string callback, string gender) { Record("ModifiyGender", target, callback, gender); }

	public void GetProperty(string key)
	{
		Record("GetProperty", key);
		properties.TryGetValue(key, out property);
	}
}

// Stand-in for the game's Android activity on the device, its Java side (not rebuilt): the static
// members that src/ calls through the Java bridge. Its answers come from a device profile.
namespace com.galrarex.magictree
{
	/// <summary>
	/// The device: by default one plain phone with the game from the google.global market.
	/// </summary>
	public class DeviceProfile
	{
		public double inches = 5.5;
		public string macaddress = "02:00:00:00:00:00";
		public string country = "US";
		public string language = "en";
		public string os = "4.4.2";
		public string appVersion = "1.0.0";
		public string deviceName = "Android Phone";
		public string phoneNumber = "";
		public string androidID = "3f2a9c41b07d8e65";
		public string packageName = "com.galrarex.magictree.google.global";
		public int batteryLevel = 80;
		public int batteryScale = 100;
		// What the game last set for the dialog shown when the player leaves.
		public string exitDialogTitle = null;
		public string exitDialogMsg = null;
	}

	public class MainActivity
	{
		public static DeviceProfile profile = new DeviceProfile();
		public static HubUnityController mHubUnityController = new HubUnityController();

		public static double getScreenSizeInInches() { return profile.inches; }
		public static string getMacaddress() { return profile.macaddress; }
		public static string GetDeviceCountry() { return profile.country; }
		public static string GetDeviceLanguage() { return profile.language; }
		public static string GetDeviceOS() { return profile.os; }
		public static string GetAppVersionName() { return profile.appVersion; }
		public static string GetDeviceName() { return profile.deviceName; }
		public static string GetDevicePhoneNumber() { return profile.phoneNumber; }
		public static string GetDeviceAndroidID() { return profile.androidID; }
		public static string getStaticPackageName() { return profile.packageName; }
		public static float getBatteryRatio() { return (float)profile.batteryLevel / profile.batteryScale; }

		public static void SetExitDialogTitleandMsg(string title, string msg)
		{
			profile.exitDialogTitle = title;
			profile.exitDialogMsg = msg;
		}
	}
}

/*
 * Checks the screen figures, device details and battery ratio that AndroidDevice and BatteryLevel
 * read from Screen and MainActivity.profile. GameTest has just rerun the static initializers, so
 * each test sets the screen and profile first and only then reads, letting the first read compute
 * the cached figures from those values.
 */
using UnityEngine;
using com.galrarex.magictree;
using Xunit;

public class DeviceTests : GameTest
{
	[Fact]
	public void PhoneScreenMetricsAndBannerPositions()
	{
		Assert.Equal(1920, AndroidDevice.ScreenWidth);
		Assert.Equal(1080, AndroidDevice.ScreenHeight);
		// On the default 1920 by 1080 screen, the ratio is 16/9, 1.6875 matches 1080/640, and
		// 44.444 is half of 150/1.6875.
		Assert.Equal(16f / 9f, AndroidDevice.ScreenRatio, 4);
		Assert.False(AndroidDevice.IsPad);
		Assert.Equal(1.6875f, AndroidDevice.Scale);
		Assert.Equal(44.444f, AndroidDevice.SpaceWidth, 2);
		Assert.Equal(-44.444f, AndroidDevice.SpaceWidthn, 2);
		Assert.Equal(150, AndroidDevice.SpaceWidthWithPixel);
		Assert.Equal(1.1852f, AndroidDevice.StrechRatio, 3);
		Assert.Equal(1.2137f, AndroidDevice.StrechRatioWithTab, 3);
		Assert.Equal(717, AndroidDevice.MopubPosition.InMarket.X);
		Assert.Equal(985, AndroidDevice.MopubPosition.InMarket.Y);
		Assert.Equal(980, AndroidDevice.MopubPosition.InFriendVillage.X);
		Assert.Equal(978, AndroidDevice.MopubPosition.InFriendVillage.Y);
	}

	[Fact]
	public void ScreenFirstReadInPortraitGivesTheSameFigures()
	{
		// Width and height are swapped here, yet ScreenWidth still reads 1920, so the longer side
		// is taken as the width in either orientation.
		Screen.width = 1080;
		Screen.height = 1920;

		Assert.Equal(1920, AndroidDevice.ScreenWidth);
		Assert.Equal(1.6875f, AndroidDevice.Scale);
		Assert.Equal(717, AndroidDevice.MopubPosition.InMarket.X);
	}

	[Fact]
	public void PadScreenMetricsAndBannerPositions()
	{
		Screen.width = 2048;
		Screen.height = 1536;
		// A 4:3 screen at 9.7 inches reads as a pad, where the side spaces drop to zero and both
		// stretch ratios to one.
		MainActivity.profile.inches = 9.7;

		Assert.True(AndroidDevice.IsPad);
		Assert.Equal(2f, AndroidDevice.Scale);
		Assert.Equal(0f, AndroidDevice.SpaceWidth, 3);
		Assert.Equal(0, AndroidDevice.SpaceWidthWithPixel);
		Assert.Equal(1f, AndroidDevice.StrechRatio, 4);
		Assert.Equal(1f, AndroidDevice.StrechRatioWithTab, 4);
		Assert.Equal(840, AndroidDevice.MopubPosition.InMarket.X);
		Assert.Equal(1140, AndroidDevice.MopubPosition.InMarket.Y);
		Assert.Equal(1024, AndroidDevice.MopubPosition.InFriendVillage.X);
		Assert.Equal(1426, AndroidDevice.MopubPosition.InFriendVillage.Y);
	}

	[Fact]
	public void LargeScreenUnderNineInchesStaysAPhone()
	{
		Screen.width = 2560;
		Screen.height = 1600;
		// Screen size alone does not make a pad: at 8 inches this screen stays a phone, and 2.5
		// matches 1600/640 just as 1.6875 matched 1080/640.
		MainActivity.profile.inches = 8;

		Assert.False(AndroidDevice.IsPad);
		Assert.Equal(2.5f, AndroidDevice.Scale);
	}

	[Fact]
	public void DeviceDetailsComeFromTheDevice()
	{
		MainActivity.profile.country = "KR";
		MainActivity.profile.language = "ko";

		// Unset fields come from the fresh DeviceProfile that GameTest made, while country and
		// language follow what this test put on the profile.
		Assert.Equal(5.5, AndroidDevice.Inches);
		Assert.Equal("02:00:00:00:00:00", AndroidDevice.Macaddress);
		Assert.Equal("KR", AndroidDevice.CountryCode);
		Assert.Equal("ko", AndroidDevice.LanguageCode);
		Assert.Equal("4.4.2", AndroidDevice.OsVersion);
		Assert.Equal("1.0.0", AndroidDevice.AppVersion);
		Assert.Equal("Android Phone", AndroidDevice.DeviceName);
		Assert.Equal("", AndroidDevice.PhoneNumber);
		Assert.Equal("3f2a9c41b07d8e65", AndroidDevice.AndroidID);
	}

	[Fact]
	public void DeviceDetailIsAskedAgainWhileTheDeviceAnswersNull()
	{
		// A null answer is not kept, so the next read asks again; the first non-null answer is
		// kept, so the later change to Other goes unseen.
		MainActivity.profile.deviceName = null;
		Assert.Null(AndroidDevice.DeviceName);

		MainActivity.profile.deviceName = "Tab";
		Assert.Equal("Tab", AndroidDevice.DeviceName);

		MainActivity.profile.deviceName = "Other";
		Assert.Equal("Tab", AndroidDevice.DeviceName);
	}

	[Fact]
	public void BatteryLevelIsTheDevicesRatio()
	{
		// 30 out of a scale of 200 gives 0.15.
		MainActivity.profile.batteryLevel = 30;
		MainActivity.profile.batteryScale = 200;

		Assert.Equal(0.15f, BatteryLevel.GetBatteryLevel(), 4);
	}
}

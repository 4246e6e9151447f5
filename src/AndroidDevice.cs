/*
 * Gathers screen geometry and device details for an Android build and caches each value in a
 * static field the first time it is read. Screen width and height are taken as the longer and
 * shorter sides, so orientation does not matter. The pad-or-phone decision feeds most of the
 * others: it picks the design height for Scale, the design aspect ratio for the side margins and
 * stretch ratios, and the base coordinates in MopubPosition. Device strings and the physical
 * screen size come from static methods on the native main activity class. Every value is fixed at
 * its first read, so a later change in screen size or device state is not picked up.
 */
using UnityEngine;

public class AndroidDevice {
	
    /// <summary>
    /// Fixed pixel positions for two screens. Each is a design coordinate times Scale, and X also
    /// adds the side margin, so the point stays in place when the screen is wider than the design
    /// aspect.
    /// </summary>
    public class MopubPosition
    {
		public class InMarket
		{
			/// <summary>
			/// -1 marks a coordinate not yet computed; it is filled on first read and never reset.
			/// </summary>
			private static int x = -1;
			private static int y = -1;

			public static int X
			{
				get
				{
					if (x == -1)
					{
                        // Example on a 1920x1080 phone (Scale 1.6875, margin 150): 336*1.6875 =
                        // 567, plus 150 gives 717.
                        x = AndroidDevice.IsPad ? (int)(420 * AndroidDevice.Scale + AndroidDevice.SpaceWidthWithPixel) : (int)(336 * AndroidDevice.Scale + AndroidDevice.SpaceWidthWithPixel);
                        Debug.Log("AndroidDevice.MopubPosition.InMarket.X : " + x);
					}
					return x;
				}
			}

			public static int Y
			{
				get
				{
					if (y == -1)
					{
                        // Y has no margin term, since only the width is padded. Example at Scale
                        // 1.6875: 584*1.6875 = 985.5, truncated to 985.
                        y = AndroidDevice.IsPad ? (int)(570 * AndroidDevice.Scale) : (int)(584 * AndroidDevice.Scale);		
                        Debug.Log("AndroidDevice.MopubPosition.InMarket.Y : " + y);
					}
					return y;
				}
			}
		}

		public class InFriendVillage
		{
			private static int x = -1;
			private static int y = -1;

			public static int X
			{
				get
				{
					if (x == -1)
					{
                        // Example on a 1920x1080 phone: 492*1.6875 = 830.25, plus 150 gives
                        // 980.25, which the cast truncates to 980.
                        x = AndroidDevice.IsPad ? (int)(512 * AndroidDevice.Scale + AndroidDevice.SpaceWidthWithPixel) : (int)(492 * AndroidDevice.Scale + AndroidDevice.SpaceWidthWithPixel);
                        Debug.Log("AndroidDevice.MopubPosition.InFriendVillage.X : " + x);
					}
					return x;
				}
			}

			public static int Y
			{
				get
				{
					if (y == -1)
					{
                        // Example at Scale 1.6875: 580*1.6875 = 978.75, truncated to 978.
                        y = AndroidDevice.IsPad ? (int)(713 * AndroidDevice.Scale) : (int)(580 * AndroidDevice.Scale);
                        Debug.Log("AndroidDevice.MopubPosition.InFriendVillage.Y : " + y);
					}
					return y;
				}
			}
		}
    }

    /// <summary>
    /// A bool has no spare value to mark "not computed", so this separate flag guards isPad.
    /// </summary>
    private static bool isInitPad = false;
    private static bool isPad = false;
    /// <summary>
    /// Numeric caches start at -1 and string caches at null; each getter computes its value while
    /// the field still holds that marker.
    /// </summary>
    private static float scale = -1f;
    private static int screenWidth = -1;
    private static int screenHeight = -1;
    private static float spaceWidth = -1f;
    private static float spaceWidthn = -1f;
    private static int spaceWidthWithPixel = -1;
    private static float screenRatio = -1f;
    private static double inches = -1;
    private static float strechRatio = -1f;
    private static float strechRatioWithTab = -1f;
    private static string macaddress = null;
    private static string countryCode = null;
    private static string languageCode = null;
    private static string osVersion = null;
    private static string appVersion = null;
    private static string deviceName = null;
    private static string phoneNumber = null;
    private static string androidID = null;

    public static float Scale
    {
        get
        {
            // The normalized ScreenHeight is read, whatever the orientation at first read. Design
            // height is 768 on a pad and 640 on a phone. Example: 1080/640 = 1.6875.
            if (AndroidDevice.scale == -1f)
            {
                AndroidDevice.scale = AndroidDevice.IsPad ? ((float)AndroidDevice.ScreenHeight / 768) : ((float)AndroidDevice.ScreenHeight / 640);
                Debug.Log("AndroidDevice.scale : " + AndroidDevice.scale);
            }
            return AndroidDevice.scale;
        }
    }
    
    public static int ScreenWidth
    {
        get
        {
            if (AndroidDevice.screenWidth == -1)
            {
                // Takes the longer side whatever the current orientation, so a portrait first read
                // gives the same value as a landscape one.
                AndroidDevice.screenWidth = Screen.width > Screen.height ? Screen.width : Screen.height;
                Debug.Log("AndroidDevice.screenWidth : " + AndroidDevice.screenWidth);
            }
            return AndroidDevice.screenWidth;
        }
    }
    
    public static int ScreenHeight
    {
        get
        {
            if (AndroidDevice.screenHeight == -1)
            {
                // Takes the shorter side, the counterpart of ScreenWidth.
                AndroidDevice.screenHeight = Screen.width > Screen.height ? Screen.height : Screen.width;
                Debug.Log("AndroidDevice.screenHeight : " + AndroidDevice.screenHeight);
            }
            return AndroidDevice.screenHeight;
        }
    }
    
    public static float SpaceWidth
    {
        get
        {
            if (AndroidDevice.spaceWidth == -1f)
            {
                // Margin in design units; it is zero when the screen matches 3:2 on a phone or 4:3
                // on a pad. Example: a 1920x1080 phone has ratio 1.7778, so (3.5556 - 3) * 80 =
                // 44.44. A 2048x1536 pad has ratio 1.3333, so (4 - 4) * 128 = 0.
                AndroidDevice.spaceWidth = AndroidDevice.IsPad ? ((3 * AndroidDevice.ScreenRatio) - 4) * (512f / 4) : ((2 * AndroidDevice.ScreenRatio) - 3) * (480f / 6);
                Debug.Log("AndroidDevice.spaceWidth : " + AndroidDevice.spaceWidth);
                
            }
            return AndroidDevice.spaceWidth;
        }
    }
    
    public static float SpaceWidthn
    {
        get
        {
            if (AndroidDevice.spaceWidthn == -1f)
            {
                // Negated copy of SpaceWidth, e.g. -44.44 for the 1920x1080 phone.
                AndroidDevice.spaceWidthn = AndroidDevice.SpaceWidth * -1f;
                Debug.Log("AndroidDevice.spaceWidthn : " + AndroidDevice.spaceWidthn);
            }
            return AndroidDevice.spaceWidthn;
        }
    }
    
    public static int SpaceWidthWithPixel
    {
        get
        {
            if (AndroidDevice.spaceWidthWithPixel == -1)
            {
                // Width left over beyond the design aspect at the real height. Example for a
                // 1920x1080 phone: 1920 - 1080*1.5 = 300, and halving gives 150 pixels per side.
                float f = AndroidDevice.IsPad ? ((float)AndroidDevice.ScreenWidth - ((float)AndroidDevice.ScreenHeight * (4f / 3f))) : ((float)AndroidDevice.ScreenWidth - ((float)AndroidDevice.ScreenHeight * (3f / 2f)));
                f /= 2;
                // The cast truncates toward zero. A screen narrower than the design aspect gives a
                // negative margin, e.g. a 1024x768 phone: (1024 - 1152) / 2 = -64.
                AndroidDevice.spaceWidthWithPixel = (int)f;
                Debug.Log("AndroidDevice.spaceWidthWithPixel : " + AndroidDevice.spaceWidthWithPixel);
            }
            return AndroidDevice.spaceWidthWithPixel;
        }
    }
    
    public static float ScreenRatio
    {
        get
        {
            if (AndroidDevice.screenRatio == -1f)
            {
                // Always at least 1, because ScreenWidth is the longer side. Example: 1920/1080 =
                // 1.7778.
                AndroidDevice.screenRatio = (float)AndroidDevice.ScreenWidth / (float)AndroidDevice.ScreenHeight;
                Debug.Log("AndroidDevice.screenRatio : " + AndroidDevice.screenRatio);
            }
            return AndroidDevice.screenRatio;
        }
    }

    public static double Inches
    {
        get
        {
            if (AndroidDevice.inches == -1)
            {
                // Calls a static method on the native activity class. The class handle is disposed
                // by the using block once the value is read.
                using (AndroidJavaClass jClass = new AndroidJavaClass("com.galrarex.magictree.MainActivity"))
                {
                    AndroidDevice.inches = jClass.CallStatic<double>("getScreenSizeInInches");
                }
                Debug.Log("AndroidDevice.inches : " + AndroidDevice.inches);
            }
            return AndroidDevice.inches;
        }
    }

    public static bool IsPad
    {
        get
        {
            if (!AndroidDevice.isInitPad)
            {
                // The && short-circuits, so Inches (a native call) is queried only when both pixel
                // checks pass. A 1920x1080 device passes both, so its physical size decides: at
                // 5.5 inches it is a phone, while 2048x1536 at 9.7 inches is a pad.
                if (AndroidDevice.ScreenWidth > 1023 && AndroidDevice.ScreenHeight > 750 && AndroidDevice.Inches > 9)
                {
                    AndroidDevice.isPad = true;
                }
                else
                {
                    AndroidDevice.isPad = false;
                }
                // Set after isPad is assigned, so the checks and the native call run once.
                AndroidDevice.isInitPad = true;
                Debug.Log("AndroidDevice.isPad : " + AndroidDevice.isPad);
            }
            return AndroidDevice.isPad;
        }
    }
    
    public static float StrechRatio
    {
        get
        {
            if (AndroidDevice.strechRatio == -1f)
            {
                // Screen ratio relative to the design aspect. Example: a 1920x1080 phone gives
                // 1.7778 * 2/3 = 1.185, and a 4:3 pad gives 1.
                AndroidDevice.strechRatio = AndroidDevice.IsPad ? (AndroidDevice.ScreenRatio * 3f / 4f) : (AndroidDevice.ScreenRatio * 2f / 3f);
                Debug.Log("AndroidDevice.strechRatio : " + AndroidDevice.strechRatio);
            }
            return AndroidDevice.strechRatio;
        }
    }
    
    public static float StrechRatioWithTab
    {
        get
        {
            if (AndroidDevice.strechRatioWithTab == -1f)
            {
                // Pads reuse the StrechRatio formula; phones use a different one. Example: a
                // 1920x1080 phone gives (3.5556 - 0.4) / 2.6 = 1.214.
                AndroidDevice.strechRatioWithTab = AndroidDevice.IsPad ? (AndroidDevice.ScreenRatio * 3f / 4f) : ((AndroidDevice.ScreenRatio * 2f - 0.4f) / 2.6f);
                Debug.Log("AndroidDevice.strechRatioWithTab : " + AndroidDevice.strechRatioWithTab);
            }
            return AndroidDevice.strechRatioWithTab;
        }
    }
    
    public static string Macaddress
    {
        get
        {
            // Each string getter below follows one pattern: a static call on the native activity
            // class, a cached result and a log line. If the native side returns null, the cache
            // stays null and the call repeats on the next read.
            if (AndroidDevice.macaddress == null)
            {
                using (AndroidJavaClass jClass = new AndroidJavaClass("com.galrarex.magictree.MainActivity"))
                {
                    AndroidDevice.macaddress = jClass.CallStatic<string>("getMacaddress");
                }
                Debug.Log("AndroidDevice.macaddress : " + AndroidDevice.macaddress);
            }
            return AndroidDevice.macaddress;
        }
    }
    
    public static string CountryCode
    {
        get
        {
            if (AndroidDevice.countryCode == null)
            {
                using (AndroidJavaClass jClass = new AndroidJavaClass("com.galrarex.magictree.MainActivity"))
                {
                    // Same lazy native lookup as Macaddress, with its own cache field.
                    AndroidDevice.countryCode = jClass.CallStatic<string>("GetDeviceCountry");
                }
                Debug.Log("AndroidDevice.countryCode : " + AndroidDevice.countryCode);
            }
            return AndroidDevice.countryCode;
        }
    }
    
    public static string LanguageCode
    {
        get
        {
            if (AndroidDevice.languageCode == null)
            {
                using (AndroidJavaClass jClass = new AndroidJavaClass("com.galrarex.magictree.MainActivity"))
                {
                    AndroidDevice.languageCode = jClass.CallStatic<string>("GetDeviceLanguage");
                }
                Debug.Log("AndroidDevice.languageCode : " + AndroidDevice.languageCode);
            }
            return AndroidDevice.languageCode;
        }
    }
    
    public static string OsVersion
    {
        get
        {
            if (AndroidDevice.osVersion == null)
            {
                using (AndroidJavaClass jClass = new AndroidJavaClass("com.galrarex.magictree.MainActivity"))
                {
                    AndroidDevice.osVersion = jClass.CallStatic<string>("GetDeviceOS");
                }
                Debug.Log("AndroidDevice.osVersion : " + AndroidDevice.osVersion);
            }
            return AndroidDevice.osVersion;
        }
    }
    
    public static string AppVersion
    {
        get
        {
            if (AndroidDevice.appVersion == null)
            {
                using (AndroidJavaClass jClass = new AndroidJavaClass("com.galrarex.magictree.MainActivity"))
                {
                    AndroidDevice.appVersion = jClass.CallStatic<string>("GetAppVersionName");
                }
                Debug.Log("AndroidDevice.appVersion : " + AndroidDevice.appVersion);
            }
            return AndroidDevice.appVersion;
        }
    }
    
    public static string DeviceName
    {
        get
        {
            if (AndroidDevice.deviceName == null)
            {
                using (AndroidJavaClass jClass = new AndroidJavaClass("com.galrarex.magictree.MainActivity"))
                {
                    AndroidDevice.deviceName = jClass.CallStatic<string>("GetDeviceName");
                }
                Debug.Log("AndroidDevice.deviceName : " + AndroidDevice.deviceName);
            }
            return AndroidDevice.deviceName;
        }
    }
    
    public static string PhoneNumber
    {
        get
        {
            if (AndroidDevice.phoneNumber == null)
            {
                using (AndroidJavaClass jClass = new AndroidJavaClass("com.galrarex.magictree.MainActivity"))
                {
                    AndroidDevice.phoneNumber = jClass.CallStatic<string>("GetDevicePhoneNumber");
                }
                Debug.Log("AndroidDevice.phoneNumber : " + AndroidDevice.phoneNumber);
            }
            return AndroidDevice.phoneNumber;
        }
    }

    public static string AndroidID
    {
        get
        {
            if (AndroidDevice.androidID == null)
            {
                using (AndroidJavaClass jClass = new AndroidJavaClass("com.galrarex.magictree.MainActivity"))
                {
                    AndroidDevice.androidID = jClass.CallStatic<string>("GetDeviceAndroidID");
                }
                Debug.Log("AndroidDevice.androidID : " + AndroidDevice.androidID);
            }
            return AndroidDevice.androidID;
        }
    }
}

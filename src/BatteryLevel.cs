using UnityEngine;

public class BatteryLevel {

    public static float GetBatteryLevel() {
#if(UNITY_EDITOR)
		return 1f;
#elif(UNITY_ANDROID)
        using(AndroidJavaClass jClass = new AndroidJavaClass("com.galrarex.magictree.MainActivity"))
        {
                return jClass.CallStatic<float>("getBatteryRatio");
        }
#else
        return -1.0f;
#endif
    }
}

/*
 * Sends the exit dialog text across the Java bridge as one static call on the activity class.
 */
using UnityEngine;

public class GalrarexHub
{
	// 종료 다이얼로그의 타이틀과 메시지를 MainActivity에 넘긴다.
	public static void SetExitDialogTitleandMsg(string title, string msg)
	{
		using (AndroidJavaClass jClass = new AndroidJavaClass("com.galrarex.magictree.MainActivity"))
		{
			// The bridge matches by name and two arguments; otherwise it throws
			// AndroidJavaException.
			jClass.CallStatic("SetExitDialogTitleandMsg", title, msg);
		}
	}
}

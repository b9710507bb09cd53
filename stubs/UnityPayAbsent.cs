// Stand-in for the Android pay SDK: every charge answers not paid, unless a test sets paid.
using com.unity3d.player;
using UnityEngine;

namespace pay.unity
{
	public class UnityPayAbsent
	{
		public static bool paid;
		private static string handleName;

		public static void onCreate(AndroidJavaObject activity)
		{
		}

		public static void setHandleName(string name)
		{
			handleName = name;
		}

		public static void doCharge(int payid)
		{
			doCharge(payid, "");
		}

		public static void doCharge(int payid, string payStr)
		{
			Debug.Log("UnityPayAbsent doCharge: " + payid + " " + payStr);
			UnityPlayer.UnitySendMessage(handleName, "handleResult", (paid ? "1," : "0,") + payid + "," + payStr);
		}
	}
}

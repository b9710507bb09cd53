// Stand-in for the Android ad SDK: prints what it would show; a video plays to its end and answers "1".
using com.unity3d.player;
using UnityEngine;

namespace com.sdkUnity
{
	public class UnityApiAbsent
	{
		private static string handleName;
		private static string iconPosition;
		private static int[] iconArea;

		private static void Show(string what, params object[] args)
		{
			Debug.Log("UnityApiAbsent " + what + ": " + string.Join(" ", args));
		}

		public static void init(AndroidJavaObject activity)
		{
			Show("init");
		}

		public static void setHandleName(AndroidJavaObject activity, string name)
		{
			handleName = name;
			Show("setHandleName", name);
		}

		public static void showFullAd(AndroidJavaObject activity, string type)
		{
			Show("showFullAd", type);
		}

		public static void showVideo(AndroidJavaObject activity, string type)
		{
			Show("showVideo", type);
			UnityPlayer.UnitySendMessage(handleName, "handleResult", "1");
		}

		public static void showExitDialog(AndroidJavaObject activity, string msg)
		{
			Show("showExitDialog", msg);
		}

		public static void showAlertDialog(string msg)
		{
			Show("showAlertDialog", msg);
		}

		public static void shareFb(AndroidJavaObject activity)
		{
			Show("shareFb");
		}

		public static void showVideoIcon(string imgName, string position, int x, int y, int w, int h, bool animation)
		{
			Show("showVideoIcon", imgName, position, x, y, w, h, animation);
			iconPosition = position;
			iconArea = new int[] { x, y, w, h };
		}

		public static void hiddenVideoIcon()
		{
			Show("hiddenVideoIcon");
			iconArea = null;
		}

		public static bool checkVideoIconClick(float x, float y)
		{
			bool inside = iconArea != null && x >= iconArea[0] && x <= iconArea[0] + iconArea[2] && y >= iconArea[1] && y <= iconArea[1] + iconArea[3];
			if (inside)
			{
				showVideo(UnityPlayer.currentActivity, iconPosition);
			}
			return inside;
		}

		public static void showLargeIcon(string imgName, string position, int x, int y, int w, int h)
		{
			Show("showLargeIcon", imgName, position, x, y, w, h);
		}

		public static void hiddenLargeIcon()
		{
			Show("hiddenLargeIcon");
		}
	}
}

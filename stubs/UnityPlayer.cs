// Stand-in for the Unity Android activity: the current activity and UnitySendMessage, delivered to the named GameObject.
using UnityEngine;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static AndroidJavaObject currentActivity = new AndroidJavaObject();

		public static void UnitySendMessage(string gameObjectName, string methodName, string message)
		{
			GameObject.Find(gameObjectName).SendMessage(methodName, message);
		}
	}
}

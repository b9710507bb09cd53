// Stand-in for Unity's Java bridge: a Java class name finds the C# stand-in of that full name, whose static members it calls.
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		private readonly System.Type type;

		public AndroidJavaClass(string className)
		{
			type = typeof(AndroidJavaClass).Assembly.GetType(className, true);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			CallStatic<object>(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)type.InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, args);
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)type.GetField(fieldName).GetValue(null);
		}
	}
}

/*
 * Replays each command-line argument as one frame: "touch x y" holds a began touch, and any other
 * line calls Type.Method on that type's Instance with the remaining words converted to the
 * parameter types.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

_ = Adunion4Unity.Instance;
foreach (string line in args)
{
	string[] words = line.Split(' ');
	if (words[0] == "touch")
	{
		Input.Hold(new Touch { position = new Vector2(float.Parse(words[1]), float.Parse(words[2])), phase = TouchPhase.Began });
	}
	else
	{
		string[] call = words[0].Split('.');
		Type type = typeof(Adunion4Unity).Assembly.GetType(call[0]);
		// Overloads are told apart only by name and argument count.
		MethodInfo method = type.GetMethods().First(m => m.Name == call[1] && m.GetParameters().Length == words.Length - 1);
		object[] values = method.GetParameters().Select((p, i) => p.ParameterType == typeof(GameObject) ? GameObject.Find(words[i + 1])
			: p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, words[i + 1]) : Convert.ChangeType(words[i + 1], p.ParameterType)).ToArray();
		object result = method.Invoke(type.GetProperty("Instance").GetValue(null), values);
		if (method.ReturnType != typeof(void))
		{
			Debug.Log(result);
		}
	}
	GameObject.RunFrame();
}

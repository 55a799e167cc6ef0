// Stand-in for Unity's Android bridge (UnityEngine.AndroidJavaClass, AndroidJavaObject) on the
// device stand-in: an object keeps the calls made on it, and startActivity prints the intent's.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string name;
		readonly List<string> calls = new List<string>();

		public AndroidJavaObject(string className)
		{
			name = className;
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return default(T);
		}

		public void Call(string methodName, params object[] args)
		{
			calls.Add(methodName + "(" + string.Join(", ", args) + ")");
			if (methodName == "startActivity")
			{
				Console.WriteLine(name + " starts " + args[0] + ": " + string.Join("; ", ((AndroidJavaObject)args[0]).calls));
			}
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		// A string field gives its own name; any other field is an object of that name.
		public T GetStatic<T>(string fieldName)
		{
			return (T)(typeof(T) == typeof(string) ? fieldName : (object)new AndroidJavaObject(name + "." + fieldName));
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)(object)new AndroidJavaObject(name + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}

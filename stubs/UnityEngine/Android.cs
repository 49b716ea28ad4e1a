// Stand-in for Unity's Android bridge: a Java class name resolves to the C# class of the same full name
// among the stand-ins, calls go to it by reflection, and each call is printed.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal readonly Type type;
		internal readonly object target;

		internal AndroidJavaObject(Type type, object target) { this.type = type; this.target = target; }

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }

		public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }

		object Invoke(string methodName, object[] args)
		{
			MethodInfo m = type.GetMethods().First(mi => mi.Name == methodName && mi.GetParameters().Length == args.Length);
			object result = m.Invoke(target, args);
			World.Print("android " + methodName + "(" + string.Join(", ", args) + ")" + (m.ReturnType == typeof(void) ? "" : " -> " + result));
			return result;
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(typeof(AndroidJavaClass).Assembly.GetType(className, true), null) { }

		public T GetStatic<T>(string fieldName)
		{
			object value = type.GetField(fieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			return (T)(typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject(value.GetType(), value) : value);
		}
	}
}

// Stand-in for the Unity engine's Java bridge (not rebuilt): a Java class is the C# class of the same
// full name (see stubs/MainActivity.cs); members are called by name and argument count.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}

	public class AndroidJavaObject : IDisposable
	{
		protected Type type;
		protected object instance = null;

		protected AndroidJavaObject()
		{
		}

		internal AndroidJavaObject(object instance)
		{
			this.instance = instance;
			type = instance.GetType();
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(instance, methodName, args);
		}

		public T Get<T>(string fieldName)
		{
			return (T)type.GetField(fieldName).GetValue(instance);
		}

		public void Dispose()
		{
		}

		protected object Invoke(object target, string methodName, object[] args)
		{
			foreach (MethodInfo method in type.GetMethods())
			{
				if (method.Name == methodName && method.IsStatic == (target == null) && method.GetParameters().Length == args.Length)
					return method.Invoke(target, args);
			}
			throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			type = Object.FindType(className);
			if (type == null)
				throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Invoke(null, methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)Invoke(null, methodName, args);
		}

		// A Java object comes back wrapped in an AndroidJavaObject.
		public T GetStatic<T>(string fieldName)
		{
			object value = type.GetField(fieldName).GetValue(null);
			if (typeof(T) == typeof(AndroidJavaObject))
				value = new AndroidJavaObject(value);
			return (T)value;
		}
	}
}

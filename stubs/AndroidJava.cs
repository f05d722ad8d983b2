// Stand-in for the Unity engine's Java bridge on Android (AndroidJavaClass, AndroidJavaObject): it
// records the calls made on each object, and startActivity prints the intent it was handed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public readonly List<string> calls = new List<string> ();

		public AndroidJavaObject (string className)
		{
		}

		/// <summary>
		/// The Java builders called here (Intent's setters) answer the object itself.
		/// </summary>
		public T Call<T> (string methodName, params object[] args)
		{
			Call (methodName, args);
			return (T)(object)this;
		}

		public void Call (string methodName, params object[] args)
		{
			calls.Add (methodName + " (" + string.Join (", ", args) + ")");
			if (methodName == "startActivity")
			{
				Console.WriteLine ("startActivity: " + string.Join ("; ", ((AndroidJavaObject)args [0]).calls));
			}
		}

		/// <summary>
		/// A string constant of Intent holds its name's value (ACTION_SEND is android.intent.action.SEND);
		/// any other field is an object of that name.
		/// </summary>
		public T GetStatic<T> (string fieldName)
		{
			string[] part = fieldName.Split ('_', 2);
			object value = typeof (T) == typeof (string) ? "android.intent." + part [0].ToLower () + "." + part [1] : new AndroidJavaObject (fieldName);
			return (T)value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}
	}
}

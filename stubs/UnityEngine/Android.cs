// Stand-in for the Unity engine, which is not rebuilt here: its Android bridge, standing in for the
// native side of the ad and analytics service. Each Call prints its method and arguments and answers
// nothing; the service's answers are messages that the host sends to the object named ZenvirixCMS.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal AndroidJavaObject() { }

		public void Call(string methodName, params object[] args)
		{
			Engine.Print("native: " + methodName + "(" + string.Join(", ", args) + ")");
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject { return (T)new AndroidJavaObject(); }
	}
}

// Stand-in for the native Android side of the ad and analytics service, which can't be had here:
// each Call prints its method and arguments and answers nothing. The service's answers come back as
// messages that the host sends to the object named ZenvirixCMS.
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

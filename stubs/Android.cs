// Stand-in for the bridge to a device's Java plug-in (not the bridge itself): there is no device here, so a
// call is only reported to the log. The scripts reach it only when the platform is Android.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) { Debug.Log("Android: " + className + "." + methodName); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		/// <summary>Reports the call; the object it hands back stands for the plug-in's instance.</summary>
		public T CallStatic<T>(string methodName, params object[] args) where T : AndroidJavaObject
		{
			Debug.Log("Android: " + className + "." + methodName);
			return (T)new AndroidJavaObject(className);
		}
	}
}

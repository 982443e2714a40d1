// Stand-ins for the native and service plug-ins, which are not rebuilt: Boo.Lang's runtime (not served on
// NuGet), the Flurry analytics service, the Tapjoy offer wall and the native AppControllerBinding. The
// services print what they are asked, which the engine stand-in's Debug.lines records.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType) { return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture); }
	}
}

namespace Analytics
{
	public enum LogLevel { All }

	public interface IAnalytics
	{
		void SetLogLevel(LogLevel level);
		void StartSession(string iosApiKey, string androidApiKey);
		void LogEvent(string eventName);
		void LogEvent(string eventName, Dictionary<string, string> parameters);
	}

	public class MonoSingleton<T> where T : new()
	{
		public static T Instance { get; } = new T();
	}

	public class Flurry : IAnalytics
	{
		public void SetLogLevel(LogLevel level) { }

		public void StartSession(string iosApiKey, string androidApiKey)
		{
			Debug.Log("Flurry session started with " + (Application.platform == RuntimePlatform.Android ? androidApiKey : iosApiKey));
		}

		public void LogEvent(string eventName) { Debug.Log("Flurry event " + eventName); }

		public void LogEvent(string eventName, Dictionary<string, string> parameters)
		{
			Debug.Log("Flurry event " + eventName + " " + string.Join(", ", parameters));
		}
	}
}

public class TapjoySample : MonoBehaviour
{
	public void CallOffers() { Debug.Log("Tapjoy offer wall shown"); }

	public void PayPerActionComplete(string key) { Debug.Log("Tapjoy pay-per-action " + key + " complete"); }
}

public static class AppControllerBinding
{
	public static string GetSystemLanguage() { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName; }

	public static string GetSystemLanguageAndroid() { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName; }
}

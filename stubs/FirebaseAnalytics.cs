// Stand-in for Firebase Analytics: no analytics service here; each event is printed on one line.
using System;
using System.Linq;

namespace Firebase.Analytics
{
	/// <summary>
	/// Holds only long values; Firebase's Parameter also has string and double constructors.
	/// </summary>
	public class Parameter
	{
		public readonly string Name;
		public readonly long Value;
		public Parameter(string name, long value) { Name = name; Value = value; }
	}

	public static class FirebaseAnalytics
	{
		public const string EventLogin = "login";

		public static void LogEvent(string name, string parameterName, string value) { Console.WriteLine("[analytics] " + name + " " + parameterName + "=" + value); }
		public static void LogEvent(string name, string parameterName, long value) { Console.WriteLine("[analytics] " + name + " " + parameterName + "=" + value); }
		public static void LogEvent(string name, params Parameter[] parameters) { Console.WriteLine("[analytics] " + name + string.Concat(parameters.Select(p => " " + p.Name + "=" + p.Value))); }
		public static void SetUserId(string id) { Console.WriteLine("[analytics] user id " + id); }
	}
}

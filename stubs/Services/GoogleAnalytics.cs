// Stand-in for the analytics plug-in: it prints what the analytics service would receive.
using System;

public static class GoogleAnalytics
{
	public static void LogScreenView (string screenName)
	{
		Console.WriteLine ("[Analytics] screen " + screenName);
	}

	public static void LogEvent (string category, string action, string label, long value)
	{
		Console.WriteLine ("[Analytics] event " + category + " / " + action + " / " + label + " / " + value);
	}
}

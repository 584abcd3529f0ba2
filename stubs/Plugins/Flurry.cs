// Stand-in for the Flurry analytics plug-in: each event becomes a log line.
using UnityEngine;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool initializeInUnity, bool useHttps)
	{
		Engine.Log("Flurry: session started");
	}

	public static void logEvent(string eventName, bool isTimed)
	{
		Engine.Log("Flurry: " + eventName);
	}
}

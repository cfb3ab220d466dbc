// Stand-in for the Google Analytics plug-in: no analytics service here, it prints the screen it
// would log.
using UnityEngine;

public class GoogleAnalyticsV4
{
	static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

	public static GoogleAnalyticsV4 getInstance() { return instance; }

	public void LogScreen(string title) { Debug.Log("GoogleAnalyticsV4: would log the screen \"" + title + "\""); }
}

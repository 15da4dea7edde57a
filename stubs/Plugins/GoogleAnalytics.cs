// Stand-in for the GoogleAnalytics plug-in: prints the screens it is told; nothing is sent.
using UnityEngine;

public class GoogleAnalytics
{
	public static readonly GoogleAnalytics instance = new GoogleAnalytics();

	public static implicit operator bool(GoogleAnalytics analytics) { return analytics != null; }

	public void LogScreen(string title) { Debug.Log("analytics: screen " + title); }
}

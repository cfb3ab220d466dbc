// Stand-in for the publisher's utility plug-in: no store or mail app here, each call prints what
// the real one would open.
using UnityEngine;

public static class AGameUtils
{
	public static void moreAppsLink() { Debug.Log("AGameUtils: would open the publisher's page in the app store"); }
	public static void SendFeedbackMail() { Debug.Log("AGameUtils: would open a feedback mail"); }
}

// Stand-in for the native popup bridges (MNAndroidNative, MNIOSNative). No device shows the
// popup: it is printed, and the device's answer is a message the player sends to the popup's
// object (send AndroidPopUp onPopUpCallBack 0).
using UnityEngine;

public static class MNAndroidNative
{
	public static void showMessage(string title, string message, string ok)
	{
		Debug.Log("popup (Android): " + title + ": " + message + " [" + ok + "]");
	}
}

public static class MNIOSNative
{
	public static void showMessage(string title, string message, string ok)
	{
		Debug.Log("popup (iOS): " + title + ": " + message + " [" + ok + "]");
	}
}

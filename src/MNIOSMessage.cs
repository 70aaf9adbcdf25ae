/*
 * iOS counterpart of the Android message. Create stores the texts, using the button label "Ok" by
 * default, and shows the alert through MNIOSNative. The callback reports YES regardless of
 * buttonIndex and then destroys the host object.
 */
using UnityEngine;

public class MNIOSMessage : MNPopup {

	public string ok;

	public static MNIOSMessage Create(string title, string message) {
		return Create(title, message, "Ok");
	}

	public static MNIOSMessage Create(string title, string message, string ok) {

		MNIOSMessage msg = new GameObject("IOSPopUp").AddComponent<MNIOSMessage>();

		msg.title 		= title;
		msg.message 	= message;
		msg.ok    		= ok;
		msg.init();

		return msg;

	}


	public void init() {

		MNIOSNative.showMessage(title, message, ok);

	}

	public void onPopUpCallBack(string buttonIndex) {

		OnComplete(MNDialogResult.YES);
		GameObject.Destroy(gameObject);
	}
	
}

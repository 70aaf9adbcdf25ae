/*
 * Shows a native Android alert through MNAndroidNative as soon as Create has spawned the host
 * object. When the native side calls onPopUpCallBack, it reports YES whatever button index arrives
 * and then destroys its own GameObject.
 */
using UnityEngine;

public class MNAndroidMessage : MNPopup {

	public string ok;
	
	public static MNAndroidMessage Create(string title, string message) {
		return Create(title, message, "Ok");
	}


	public static MNAndroidMessage Create(string title, string message, string ok) {
		
		MNAndroidMessage msg = new GameObject("AndroidPopUp").AddComponent<MNAndroidMessage>();
		
		msg.title 		= title;
		msg.message 	= message;
		msg.ok    		= ok;
		msg.init();
		
		return msg;
		
	}
	
	
	public void init() {
		
		MNAndroidNative.showMessage(title, message, ok);
		
	}


	public void onPopUpCallBack(string buttonIndex) {

		OnComplete(MNDialogResult.YES);
		GameObject.Destroy(gameObject);
	}
		
}

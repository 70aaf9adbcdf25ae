/*
 * Holds two WP8 popup components and a plain holder for a title and message. Each Create spawns
 * its own host GameObject and stores the texts. Because init has an empty body, Create shows
 * nothing by itself. The dialog reports YES from OnOkDel and NO from OnCancelDel, the message
 * reports YES from its callback, and each destroys its host after reporting.
 */
using UnityEngine;


public class MNWP8Dialog : MNPopup {
	
	
	public static MNWP8Dialog Create(string title, string message) {

		MNWP8Dialog msg = new GameObject("WP8Dialog").AddComponent<MNWP8Dialog>();

		msg.title 		= title;
		msg.message 	= message;
		msg.init();

		
		return msg;
		
	}


	public void init() {}

	public void OnOkDel() {
		OnComplete(MNDialogResult.YES);

		GameObject.Destroy(gameObject);
	}

	public void OnCancelDel() {
		OnComplete(MNDialogResult.NO);

		GameObject.Destroy(gameObject);
	}

	
}


public class MNWP8Message : MNPopup {
	
	
	public static MNWP8Message Create(string title, string message) {
		
		MNWP8Message msg = new GameObject("WP8Message").AddComponent<MNWP8Message>();
		
		msg.title 		= title;
		msg.message 	= message;
		msg.init();
		return msg;
		
	}
	
	
	public void init() {

	}
	
	
	public void onPopUpCallBack() {

		OnComplete(MNDialogResult.YES);

		GameObject.Destroy(gameObject);
	}

}

public class BaseWP8Popup : MonoBehaviour {
	
	public string title;
	public string message;
	
	
}

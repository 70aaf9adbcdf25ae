/*
 * Downloads an image in a coroutine and reports the result through OnLoad: the texture on success
 * and null when WWW reports an error. Create makes a host object, and LoadTexture stores the url
 * and starts the download.
 */
using UnityEngine;
using System.Collections;
using System;

public class WWWTextureLoader : MonoBehaviour {

	/// <summary>
	/// The empty default handler lets OnLoad be invoked with no subscribers.
	/// </summary>
	public event Action<Texture2D> OnLoad = (a) => {};
	private string _url;

	public static WWWTextureLoader Create() {
		return new GameObject("WWWTextureLoader").AddComponent<WWWTextureLoader>();
	}

	public void LoadTexture(string url) {
		_url = url;
		StartCoroutine(LoadCoroutin());
	}


	private IEnumerator LoadCoroutin() {



		WWW www = new WWW(_url);

		yield return www;  
		

		if(www.error == null) {
			OnLoad(www.texture); 
		} else {
			OnLoad(null);	
		}


	}



}

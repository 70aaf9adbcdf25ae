/*
 * Plays one of five button clips on this object's AudioSource, chosen by a 1-based index.
 */
using UnityEngine;
using System;

public class SoundManager : MonoBehaviour {
	
	public AudioClip[] aClip;

	private static SoundManager _instance = null;
	public static SoundManager SharedInstance
	{
		get
		{
			if(_instance ==null)
			{
				_instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;
			}
			return _instance;
		}
	}
	
	public void playButtonSound(float  playIndex)
	{
		// Convert.ToInt16 rounds to nearest with ties to even (2.5 gives 2); values other than 1
		// to 5 keep the current clip and replay it.
		int index = Convert.ToInt16(playIndex);
		
		switch(index)
		{
		case 1:
			{	audio.clip = aClip[0]; }
			break;
		case 2:
			{	audio.clip = aClip[1]; }
			break;
		case 3:
			{	audio.clip = aClip[2]; }
			break;
		case 4:
			{	audio.clip = aClip[3]; }
			break;
		case 5:
			{	audio.clip = aClip[4]; }
			break;
		}
		audio.Play();
	}
}

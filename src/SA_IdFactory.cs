/*
 * Produces persistent increasing integer ids and random eight-character strings.
 */
using UnityEngine;
using System.Linq;

public class SA_IdFactory  {
	private const string PP_ID_KEY = "SA_IdFactory_Key";
	
	public static int NextId {
		get {
			// The first call returns 1 and each later call returns the stored value plus one, so
			// the ids run 1, 2, 3 and continue across sessions.
			int lastId = 1;
			
			if(PlayerPrefs.HasKey(PP_ID_KEY)) {
				lastId = PlayerPrefs.GetInt(PP_ID_KEY);
				lastId++;
			} 
			
			
			PlayerPrefs.SetInt(PP_ID_KEY, lastId);
			return lastId;
		}
	}


	public static string RandomString {
		get  {
			string availableChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
			// Each access creates a new generator and draws 8 characters from the uppercase
			// letters and digits.
			var random = new System.Random();
			char[] chars = Enumerable.Repeat(availableChars, 8).Select(s => s[random.Next(s.Length)]).ToArray();
			
			string randStr = new string(chars);
			
			return randStr;
		}
	}
	
}

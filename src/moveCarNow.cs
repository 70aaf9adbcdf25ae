/*
 * Trigger volumes that, when the object named COLLIDER enters, set the static startnow flag
 * matching their own object name and then deactivate themselves.
 */
using UnityEngine;
using System.Collections.Generic;
public class moveCarNow : MonoBehaviour {
	public static bool startnow1=false;
	public static bool startnow2=false;
	public static bool startnow3=false;
	public static bool startnow4=false;
	public static bool startnow5=false;
	public static bool startnow6=false;
	static Dictionary <string, int> vehiclesIncluded;
	/// <summary>
	/// Static flags outlive a scene reload, so each instance clears them when it starts.
	/// </summary>
	void Start () {
		startnow1=false;
		startnow2=false;
		startnow3=false;
		startnow4=false;
		startnow5=false;
		startnow6=false;
	}
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.name =="COLLIDER"){//collider of the player
			switch(gameObject.name){
				case "trigger1":
					break;
				case "trigger2":
					startnow2=true;
					break;
				case "trigger3":
					startnow3=true;
					break;
				case "trigger4":
					startnow4=true;
					break;
				case "trigger5":
					startnow5=true;
					break;
				case "trigger6":
					startnow6=true;
					break;
			}
			// Runs for any trigger name once the player enters, so each trigger fires once.
			this.gameObject.SetActive(false);
		}
			
	}
}

/*
 * Bit flags for wheel sets: Front is 1, Back is 2, and All is their union, 3.
 */
using UnityEngine;

public enum JWheelType{
	
	
	 Front = 1, 
	 Back = 2, 
	 All =  Front|Back
	
	
}

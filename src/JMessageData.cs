/*
 * Holds a message string with the start and end times of its display.
 */
using UnityEngine;

public class JMessageData
{
	public string str;
	public float startTime;
	public float endTime;
}

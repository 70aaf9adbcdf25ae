/*
 * Moves an object along a chain of waypoint transforms at a fixed speed. It moves only after a
 * coroutine sets isstart and once the moveCarNow flag matching its object name is set. It plays
 * its audio when the controlled car comes within 50 units. A lazily found shared instance and the
 * static tyrestop flag expose its state; every instance writes tyrestop each frame, so the last
 * one updated decides its value.
 */
using System.Collections;
using UnityEngine;

public class wpobstacle : MonoBehaviour
{
	private static wpobstacle _instance = null;
		
	public static wpobstacle SharedInstance
		{
			get
			{
				if (_instance == null)
				{
					// FindObjectOfType returns whichever instance it finds first; the result is
					// cached in the static field until it compares equal to null.
					_instance = FindObjectOfType(typeof(wpobstacle)) as wpobstacle;
				}

				return _instance;
			}
		}
	
	public Transform[] waypoints;

	public float waypointRadius = 1f;
	public float speed = 2f;

	public bool loop;
	public bool isAudioMode;

	private Vector3 currentHeading;
	private Vector3 targetHeading;

	private int targetwaypoint;

	private Transform _transform;
	private bool isstart;
	public static bool tyrestop;
	void Start ()
	{

	StartCoroutine(wait());
		_transform = transform;
		targetwaypoint = 0;
		tyrestop = false;
		isstart = false;
	}

	void Update()
	{

		//for local blocks movements only
		if (isstart && moveCarNow.startnow1 && gameObject.transform.name == "straightMovingCars1" ||
			isstart && moveCarNow.startnow2 && gameObject.transform.name == "straightMovingCars2" ||
			isstart && moveCarNow.startnow3 && gameObject.transform.name == "straightMovingCars3" ||
			isstart && moveCarNow.startnow4 && gameObject.transform.name == "straightMovingCars4" ||
			isstart && moveCarNow.startnow5 && gameObject.transform.name == "straightMovingCars5" ||
			isstart && moveCarNow.startnow6 && gameObject.transform.name == "straightMovingCars6")

	{
		if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
		{
			// Past the last waypoint the index wraps to 0; without loop the component disables
			// itself, though the MoveTowards below still runs once this frame toward waypoint 0.
			targetwaypoint++;

			if (targetwaypoint >= waypoints.Length)
			{
				targetwaypoint = 0;
				
				if (!loop)
				{
					if(isAudioMode)
					{
						audio.Stop();
					}
					enabled = false;
				}
			}
		}
		// MoveTowards never overshoots its target: at speed 2 and 60 frames per second each step
		// is about 0.033 units.
		_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);
	 }
		
		float tempDis = Vector3.Distance(JControlledCar.mee.transform.position, _transform.position);
		
		if (!JControlledCar.levelfail)
		{
			if (isAudioMode)
			{
				if (!audio.isPlaying && tempDis < 50)
				{
				audio.Play();
				}
			}
		}
		
		
		if (isAudioMode)
		{
			if (JControlledCar.levelfail)
			{
				transform.GetComponent<AudioSource>().enabled = false;
			}
		}
		
		// True while this object heads for the second waypoint, index 1.
		if (targetwaypoint == 1)
		{
			tyrestop = true;
		}
		else
		{
			tyrestop = false;
		}
	}

	void OnDrawGizmos()
	{
		if (waypoints == null)
		{
			return;
		}

		for (int i = 0; i < waypoints.Length; i++)
		{
			Gizmos.color = new Color(0.9f, 0, 0, 0.3f);
			Gizmos.color = Color.red;
			Vector3 position = waypoints[i].position;
			
			if (i > 0)
			{
				Vector3 previous = waypoints[i - 1].position;
			}
		}
	}
	
	 IEnumerator wait() {
		 yield return new WaitForSeconds(0.0f);
		 isstart = true;
	 }
}

/*
 * Turns a single touch dragged around an on-screen wheel into a steering angle that is clamped and
 * readable through the static wheelAngle or GetAngle. Update follows one finger by its fingerId
 * while the wheel is held and adds up how far its direction from the centre turns each frame. Once
 * released, the angle eases back to zero. OnGUI draws the wheel texture rotated by that angle.
 */
using UnityEngine;

public class steerworking : MonoBehaviour {



public Texture2D wheelTexture;

public static float wheelAngle;

private bool wheelBeingHeld;

public Rect wheelPosition;

public Vector2 wheelCenter;

private float wheelTempAngle;

/// <summary>
/// Limits wheelAngle to the range -400 to 400 degrees.
/// </summary>
private float maximumAngle = 400;

public Vector2 deltaPivot = Vector2.zero;

public GUITexture dSteer;
	Vector2 touchPosition;
	private float wheelFreeSpeed = 220;
	private int touchId=-1;
private void SetToScaleController(GUITexture guiObject)
{
	guiObject.pixelInset = ScaleController.scaledRect(0,0,guiObject.gameObject.guiTexture.pixelInset.width,guiObject.gameObject.guiTexture.pixelInset.height);

	}



private void Start () {
	dSteer = GameObject.Find("SterDummy").guiTexture;
	SetToScaleController(dSteer);
	wheelBeingHeld = false;

wheelPosition = new Rect (Screen.width / 33, Screen.height / 1.95f, Screen.width / 3.5f, Screen.width / 3.5f);
	// wheelPosition uses GUI coordinates with y measured down, and touches use screen coordinates
	// with y measured up, so the centre's y is flipped here.
	wheelCenter = new Vector2 (wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);

		wheelAngle = 0;

}
public float GetAngle()
{
return  wheelAngle;
}
private void Update () {

	if (Input.GetMouseButtonDown(0)) {
		InputHandler(Input.mousePosition);
	}
	// Nothing is held or eased back until the stored Tcount reaches 2.
	if(PlayerPrefs.GetInt("Tcount")<2)
		return;
Input.multiTouchEnabled=true;
	if (wheelBeingHeld) {
		
		////Checck currrent finger is touching wheel
		foreach (Touch touch in Input.touches) {
			if(touch.fingerId==touchId)
			{
				touchPosition=touch.position;
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					wheelBeingHeld=false;
				}
			}
			
		}

		// The angle from straight up has no sign, so the side of the centre decides the direction:
		// a finger right of centre moving from 10 to 30 degrees lowers wheelAngle by 20.
		float currentAngle = Vector2.Angle (Vector2.up, touchPosition - wheelCenter);
			if(Vector2.Distance(touchPosition,wheelCenter)>20)
			{
		if (touchPosition.x > wheelCenter.x)
				{ 
			
			
			wheelAngle -= currentAngle - wheelTempAngle;
			}
			else
			{
				wheelAngle += currentAngle - wheelTempAngle;
			}
			}
		if (wheelAngle > maximumAngle)
				wheelAngle = maximumAngle;
			else if (wheelAngle < -maximumAngle)
				wheelAngle = -maximumAngle;
		// Updated even within 20 pixels of the centre, so the next delta starts from here.
		wheelTempAngle = currentAngle;
	}
	else
	{
		
		////Loop through all fingers and select new one which is touching in steer controller
		foreach (Touch touch in Input.touches) {

			if(touch.phase==TouchPhase.Began)
			{
			// The touch y is flipped to match wheelPosition's GUI coordinates.
			if (wheelPosition.Contains (new Vector2( touch.position.x,Screen.height - touch.position.y))  ) {

							if(JControlledCar.mee.IsTutorialComplete()  || PlayerPrefs.GetInt("Tcount")>=2)
							{
					wheelBeingHeld = true;
				
					wheelTempAngle = Vector2.Angle (Vector2.up, touch.position - wheelCenter);
					touchId=touch.fingerId;
					JControlledCar.mee.tCount = 4;
					JControlledCar.mee.SetToAnimation(JControlledCar.mee.tCount);
					PlayerPrefs.SetInt("Tcount",3);
				}
			}
			}
			
		}
				
		if(!Mathf.Approximately(0.0f, wheelAngle))
		{
		
				// At 220 degrees per second and a deltaTime of 0.02, this gives 4.4 degrees a
				// frame, and a remaining angle of 3 snaps to zero.
				float wheelFreeAngle = wheelFreeSpeed * Time.deltaTime;

				if (Mathf.Abs (wheelFreeAngle) > Mathf.Abs (wheelAngle)) {

						wheelAngle = 0;
						return;
				}

				if (wheelAngle > 0)
						wheelAngle -= wheelFreeAngle;
				else
						wheelAngle += wheelFreeAngle;
		}
	
	}
}
void InputHandler (Vector3 pos){
}

private void OnGUI () {

		if(multitouch.controls.activeInHierarchy)
		{
	Matrix4x4 storeRotateMatrix = GUI.matrix;
	// Rotates by the negative angle, so a positive wheelAngle turns the drawing anticlockwise.
	GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
	
	if (multitouch.isSteeringControl)
	{
		
		GUI.DrawTexture (wheelPosition, wheelTexture);
	
	}
	
	// Restores the matrix so later GUI drawing is not rotated.
	GUI.matrix = storeRotateMatrix;
}
}

}

/*
 * Draws a steering-wheel texture with IMGUI and lets a mouse drag rotate it about its centre. The
 * rotation is published in degrees through the static angle, which is reset to 0.1 whenever the
 * button is released.
 */
using UnityEngine;
public class steering : MonoBehaviour {
public Vector2 size = new Vector2(128,128);
public Texture2D texture;
 Vector2 pos = new Vector2(0,0);
private Rect rect;
private Vector2 pivot;
private bool rotating ;
private float initialMouseAngle;
private bool nowLerp;
public static float angle=0;
void Start () {
UpdateSettings();
}
void UpdateSettings() {
		// The rect is centred on the local position, read as GUI pixels; position (200,300) with
		// size 128 gives a rect starting at (136,236).
		pos = new Vector2(transform.localPosition.x,transform.localPosition.y);
		rect = new Rect(pos.x - size.x*0.5f, pos.y - size.y*0.5f, size.x, size.y);
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
}
 
void OnGUI() {

		if (Application.isEditor) {
			UpdateSettings();
		}
 
		//handling input
		Vector2 mousePos = Input.mousePosition;
		// Input measures y from the bottom of the screen, while GUI measures it from the top.
		mousePos.y = Screen.height - mousePos.y;
		if (Input.GetMouseButtonDown(0) && rect.Contains(mousePos)) {
			//checking if we rotating
			Vector2 distance = mousePos - pivot;
			// Subtracting the current wheel angle lets the drag continue from the present rotation
			// without a jump.
			initialMouseAngle = Mathf.Atan2(distance.y, distance.x) - angle * Mathf.Deg2Rad;
			rotating = true;
		} else if (Input.GetMouseButton(0) && rotating) {
			Vector2 distance = mousePos - pivot;
			angle = (Mathf.Atan2(distance.y, distance.x) - initialMouseAngle) * Mathf.Rad2Deg;
			print("value of angle"+angle);
		} else if (Input.GetMouseButtonUp(0)) {
			angle=0.1f;
			rotating = false;
		}
		Matrix4x4 oldMatrix = GUI.matrix;
		//rotating
		GUIUtility.RotateAroundPivot(angle, pivot);
		//actual draw	
		GUI.DrawTexture(rect, texture);
		//recovering old matrix
		GUI.matrix = oldMatrix;
}
 void Update(){
 
 }
 
	
}

/*
 * Moves a gear GUITexture to one of four spots after a drag of over 80 pixels on this object; the
 * mouse handlers record start and end points, and Update reapplies the chosen spot every frame.
 */
using UnityEngine;
public class swipe : MonoBehaviour
{
    public GUITexture gear;
    private bool isclicked;
    private Vector2 pos1;
    private Vector2 pos2;
    
    private bool isdown, isright, isup;
    void Awake()
    {
		gear.pixelInset = new Rect(0,-gear.pixelInset.height+0.1f,Screen.width/10,Screen.width/10);
    }
    void Update()
	{
		
		// A pos1 minus pos2 above 80 means the drag ended over 80 pixels left of its start; isup
		// blocks sideways moves, and isright blocks vertical ones.
		if (pos1.x - pos2.x > 80 && !isup)
        {
        	print("left swipe");
			gear.pixelInset = new Rect(-(gear.pixelInset.height/18),-gear.pixelInset.height/1.5f,Screen.width/10,Screen.width/10);
			isright=false;
        }
		if (pos1.x - pos2.x < -80 && !isup)
        {
        	print("right");
			gear.pixelInset = new Rect((gear.pixelInset.height/1),-gear.pixelInset.height/1.5f,Screen.width/10,Screen.width/10);
			isright=true;
        }
		if (pos1.y - pos2.y > 80 && !isright) 
        {
        	print("down swipe");
			gear.pixelInset = new Rect(0,-gear.pixelInset.height/1.5f,Screen.width/10,Screen.width/10);
			isdown=true;
			isup=false;
        }
		if (pos1.y - pos2.y < -80 && !isright) 
        {
        	print("up");
			gear.pixelInset = new Rect(0,(gear.pixelInset.height/1),Screen.width/10,Screen.width/10);
			isup=true;
			isdown=false;
        }
		print(" isdown "+isdown +" isup "+ isup+" isright "+ isright);
	}
    
    /// <summary>
    /// Both points start equal, so every difference is zero and Update changes nothing until the
    /// button is released.
    /// </summary>
    void OnMouseDown()     
    {
        isclicked=true;
        pos1 = Input.mousePosition;
        pos2 = Input.mousePosition;
    }
    void OnMouseUp() 
    {
        isclicked = false;
        pos2 = Input.mousePosition;
    }
}

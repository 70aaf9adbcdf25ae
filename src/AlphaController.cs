using UnityEngine;

public class AlphaController : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
		// Alpha cycles between 0 and 0.7, taking 1.4 seconds per round trip.
		float r = Mathf.PingPong(Time.time * 1f, 0.7f);
       
		transform.GetComponent<GUITexture>().color = new Color(1, 1, 1,r);
		
	}
}

/*
 * Gives each wall a sequential id from a static counter; while an airborne player stays inside,
 * starts a wall run tagged with that id, and leaving clears runOnWall.
 */
using UnityEngine;

public class Wall_Run : MonoBehaviour {
	
	static int counter = 0;
	int id = 0;
	
	// Use this for initialization
	void Start () {
		counter++;
		id = counter;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay(Collider c) { 
		// A matching id blocks re-running this wall until landing resets runOnWallID.
		if ( c.transform.gameObject.GetComponent<Player_Controller>().runOnWallID != id && !c.transform.gameObject.GetComponent<Player_Controller>().isGrounded ) {
			c.transform.gameObject.GetComponent<Player_Controller>().runOnWall = true;
			c.transform.gameObject.GetComponent<Player_Controller>().runOnWallID = id;
		}
	}

	void OnTriggerExit(Collider c) { 
		c.transform.gameObject.GetComponent<Player_Controller>().runOnWall = false;
	}
}

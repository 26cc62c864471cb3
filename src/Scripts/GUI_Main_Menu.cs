/*
 * Main menu that shows the two saved best times and loads either level or the backstory scene, or
 * quits.
 */
using UnityEngine;

public class GUI_Main_Menu : MonoBehaviour {

	private float highscore1;
	private float highscore2;

	// Use this for initialization
	void Start () {
		// Read once on load, so a level never finished shows 0.
		highscore1 = PlayerPrefs.GetFloat ("High Score 1");
		highscore2 = PlayerPrefs.GetFloat ("High Score 2");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI () {
		GUI.Label (new Rect(20f, Screen.height - 80f, Screen.width - 20f, 80f),"A Canadian cross-country first-person stealth platformer runner double-crossing heist caper adventure about a penny. \nV0.01, Created by Jordan Pike, April 17, 2014, \nfor 03-60-477-01, Winter 2014, Dr. Casey Morrow, University of Northfield");
		// Scene names pair with GUI_Game's keys: Level01.03 with High Score 1, and Level01.04 with
		// High Score 2.
		if (GUI.Button (new Rect(Screen.width - 200, Screen.height * 0.1f, 200, 50),"Play Level (Tutorial) \nHigh Score: " + highscore1)) {
			Application.LoadLevel ("Level01.03");
		}
		if (GUI.Button (new Rect(Screen.width - 200, Screen.height * 0.1f + 50, 200, 50),"Play Level (Sample Demo) \nHigh Score: " + highscore2)) {
			Application.LoadLevel ("Level01.04");
		}
		if (GUI.Button (new Rect(Screen.width - 200, Screen.height * 0.1f + 100, 200, 50),"Backstory")) {
			Application.LoadLevel ("About");
		}
		if (GUI.Button (new Rect(Screen.width - 200, Screen.height * 0.1f + 150, 200, 50),"Quit")) {
			Application.Quit();
		}
	}
}

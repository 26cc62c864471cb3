/*
 * Keeps the level clock, the pause state and the end-of-level sequence. It also publishes timerOn,
 * a speed multiplier that Enemy_AI reads: 1 normally, 0 when paused or finished, 0.2 after losing.
 * Enemy_AI sets lostLevel and MissionControler sets endOfLevel, and Update reacts to both each
 * frame.
 */
using UnityEngine;

public class GUI_Game : MonoBehaviour {

	public float timerOn = 1;
	private float timer = 0;
	private float totalPoints = 0;
	public bool endOfLevel = false;
	private float endOfLevelTimer = 0;
	private int endOfLevelCounter = 0;
	private string endOfLevelString = string.Empty;
	public bool lostLevel = false;

	private bool pause = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKey (KeyCode.Escape)) {
			pause = true;
			timerOn = 0;
		}

		if (!pause) {

			if (lostLevel) {
				endOfLevelString = "YOU LOST. TIME TO REPEAT!";
				timerOn = 0.2f;
			}

		
			if (!endOfLevel)
				timer += Time.deltaTime;
			else {
				timerOn = 0;
				endOfLevelTimer += Time.deltaTime;
				// Each 2 s adds one step: the time is shown, then a message, then the score is
				// saved and the menu loads.
				if (endOfLevelTimer >= 2.0f) {
					endOfLevelTimer = 0;
					endOfLevelCounter ++;
					if (endOfLevelCounter == 1) {
						endOfLevelString += "\n Total time points: " + timer;
					}
					else if (endOfLevelCounter == 2) {
						endOfLevelString += "\n Well done!";
					}
					else if (endOfLevelCounter == 3) {

						if (Application.loadedLevelName == "Level01.03") {
							float currentLevelScore = PlayerPrefs.GetFloat("High Score 1");
							// GetFloat gives 0 for an unsaved key, so 0 means no score yet. The
							// lower time wins, so 45.3 replaces 50.
							if (currentLevelScore == 0 || timer < currentLevelScore)
								PlayerPrefs.SetFloat("High Score 1", timer);
							Application.LoadLevel ("MainMenu");
						}
						else if (Application.loadedLevelName == "Level01.04") {
							float currentLevelScore = PlayerPrefs.GetFloat("High Score 2");
							if (currentLevelScore == 0 || timer < currentLevelScore)
								PlayerPrefs.SetFloat("High Score 2", timer);
							Application.LoadLevel ("MainMenu");
						}
					}
				}
			}
		
		}
	
	}

	void OnGUI () {
		GUI.Label (new Rect(0, 0, 100, 400), "Time: " + timer.ToString("F2") + endOfLevelString);

		if (pause) {
			if (GUI.Button(new Rect(Screen.width * 0.5f, 0, 100, 20), "PLAY")) {
				pause = false;
				timerOn = 1.0f;
			}
			if (GUI.Button(new Rect(Screen.width * 0.5f, 20, 100, 20), "MAIN MENU")) {
				Application.LoadLevel ("MainMenu");
			}
		}
	}
}

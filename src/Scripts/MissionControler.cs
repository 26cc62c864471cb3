/*
 * Shows one mission trigger at a time. Each UpdateTrigger call hides every child, activates the
 * next activeTrigger entry and sets the matching guiText material.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionControler : MonoBehaviour {

	public List<GameObject> activeTrigger = new List<GameObject>();
	public List<Material> guiText = new List<Material>();
	public GameObject cameraText;
	private int counter;
	public GUI_Game g;
	
	// Use this for initialization
	void Start () {
		foreach (Transform m in transform) {
			m.gameObject.SetActive(false);
		}
		activeTrigger[counter].SetActive(true);
		if (cameraText != null) {
			cameraText.renderer.sharedMaterial = guiText[counter];
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void UpdateTrigger () {
		counter ++;
		foreach (Transform m in transform) {
			m.gameObject.SetActive(false);
		}
		activeTrigger[counter].SetActive(true);




		if (cameraText != null) {
			cameraText.renderer.sharedMaterial = guiText[counter];
		}




		//End of level

		if (counter >= activeTrigger.Count - 1) {
			g.endOfLevel = true;

		}

	}
}

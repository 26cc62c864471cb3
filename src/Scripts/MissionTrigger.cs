using UnityEngine;

public class MissionTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider c)
	{
		// Only the Player tag advances the mission, and the parent must carry MissionControler.
		if (c.tag == "Player") {
			transform.parent.GetComponent<MissionControler>().UpdateTrigger();
		}
	}
}

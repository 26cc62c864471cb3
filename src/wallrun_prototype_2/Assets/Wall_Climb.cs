using UnityEngine;

public class Wall_Climb : MonoBehaviour {

	/// <summary>
	/// World y the player is lerped up to.
	/// </summary>
	public float y = 4.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider c) {
		if ( c.transform.gameObject.GetComponent<Player_Controller>() != null ) {
			// Only while rising from a jump.
			if ( c.transform.gameObject.GetComponent<Player_Controller>().jumpVelocity > 0f ) {
				c.transform.gameObject.GetComponent<Player_Controller>().ChangeGoToPosition(y);
			}
		}
	}
}

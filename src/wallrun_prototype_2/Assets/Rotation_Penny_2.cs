using UnityEngine;

public class Rotation_Penny_2 : MonoBehaviour {

	private float counter = 0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		counter += Time.deltaTime;
		// A fixed 0.1 degrees per frame, so spin speed follows frame rate.
		transform.Rotate( new Vector3(0.1f,0,0) );
	}
}

using UnityEngine;

/// <summary>
/// Mouse look: pitch goes on the main camera and yaw on player.
/// </summary>
public class First_Person_Camera : MonoBehaviour {

	public Transform player;

	private Vector3 lastMousePosition = Vector3.zero;

	private Vector3 cameraPosition = Vector3.zero;

	/// <summary>
	/// Euler X is read in the range 0..360. Values between 60 and 300 are past the allowed pitch.
	/// Example: 70 snaps to 60 and 290 snaps to 300.
	/// </summary>
	private float upperLimit = 300.0f;
	private float lowerLimit = 60.0f;
	private float differenceMin = 0.1f; //Threshold before camera recognizes movement


	private float rotationSpeed = 200.0f;




	// Use this for initialization
	void Start () {
		lastMousePosition = Input.mousePosition;
		Camera.main.transform.localRotation = Quaternion.Euler (0, 0, 0);
		cameraPosition = transform.localPosition;
	}

	// Update is called once per frame
	void Update () {
		MouseCameraInput();
	}

	void MouseCameraInput () {
		//Only rotates if there is an obvious difference in mouse position
		if (Mathf.Abs(Input.GetAxis("Mouse X")) > differenceMin || Mathf.Abs(Input.GetAxis("Mouse Y")) > differenceMin) {
			RotateCameraInput(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
		}
	}

	void RotateCameraInput (float x, float y) {


		// Rotating about Vector3.left makes positive Mouse Y pitch the view upward.
		Camera.main.transform.Rotate(Vector3.left, y * rotationSpeed * Time.deltaTime);


		//Threshold for rotation (60 degrees down, 60 degrees up)
		if (Camera.main.transform.rotation.eulerAngles.x > lowerLimit && Camera.main.transform.rotation.eulerAngles.x < upperLimit) {
			if (Mathf.Abs(Camera.main.transform.rotation.eulerAngles.x - lowerLimit) < Mathf.Abs(Camera.main.transform.rotation.eulerAngles.x - upperLimit)) {
				Camera.main.transform.localRotation = Quaternion.Euler(lowerLimit, 0, 0); //If Left X-Axis is closer
			}
			else {
				Camera.main.transform.localRotation = Quaternion.Euler(upperLimit, 0, 0); //Right X-Axis is closer
			}
		}

		if (player != null) {
			player.transform.Rotate(player.transform.up, x * rotationSpeed * Time.deltaTime);
		}

		// Restores the local position and zeroes local yaw, so horizontal turning comes only from
		// player.
		transform.localPosition = cameraPosition;
		transform.localRotation = Quaternion.Euler(transform.localRotation.eulerAngles.x, 0, transform.localRotation.eulerAngles.z);
	}




}

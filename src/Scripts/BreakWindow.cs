using UnityEngine;

/// <summary>
/// Plays the attached Break animation when something enters this object's trigger.
/// </summary>
public class BreakWindow : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any collider entering the trigger plays "Break", because no tag is checked.
	/// </summary>
	void OnTriggerEnter(Collider c)
	{
		animation.Play("Break");
	}
}
